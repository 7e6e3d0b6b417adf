/*
 * Entity pairing a document name with its stored path. ID is the key by convention.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;

    public partial class SampleDocument
    {
        public int ID { get; set; }
        public string DocumentName { get; set; }
        public string DocumentPath { get; set; }
    }
}
