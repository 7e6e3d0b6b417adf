/*
 * A lookup row pairing DocumentTypeID, the ID that document rows carry, with a name.
 */
namespace GASDatabase.Database
{
    using System;

    public partial class DocumentType
    {
        public int DocumentTypeID { get; set; }
        public string DocumentTypeName { get; set; }
    }
}
