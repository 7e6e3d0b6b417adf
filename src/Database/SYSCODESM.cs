/*
 * Entity for a code group with a description and a creation stamp. SYSCODESD uses the same
 * CODEM_ID column name as the first part of its key.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class SYSCODESM
    {
        /// <summary>
        /// The caller supplies CODEM_ID, because the database does not generate it.
        /// </summary>
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int CODEM_ID { get; set; }
        public string DESCRIPTION { get; set; }
        public Nullable<int> CREATED_BY { get; set; }
        public Nullable<System.DateTime> CREATION_DATE { get; set; }
    }
}
