/*
 * Defines the Entity Framework context over an SQLite connection, plus a helper that runs SQL text
 * kept in files on disk. Procedure gets the text of the named file through ProcedureText. It then
 * turns the alternating name/value arguments into SQLiteParameters and runs the text with
 * Database.SqlQuery, which maps each row's columns onto T's properties by name.
 */
namespace GASDatabase.Database
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Data.Entity.ModelConfiguration.Conventions;
    using System.Data.SQLite;
    using System.IO;
    using System.Linq;

    public partial class FSDEntities : DbContext
    {
        static FSDEntities()
        {
            // A null initializer stops EF from creating or checking the schema on first use, so
            // the database must already exist.
            System.Data.Entity.Database.SetInitializer<FSDEntities>(null);
        }

        /// <summary>
        /// Connection settings come from the FSDEntities entry in the application config.
        /// </summary>
        public FSDEntities()
            : base("name=FSDEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Keeps table names equal to class names instead of their plural forms.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
        }

        /// <summary>The text of a procedure kept in App_Data/Procedures (SQLite has no stored procedures).</summary>
        public static string ProcedureText(string name)
        {
            return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "Procedures", name + ".sql"));
        }

        /// <summary>Runs a procedure file with its parameters given as name, value pairs.</summary>
        protected List<T> Procedure<T>(string name, params object[] nameValues)
        {
            var parameters = new List<object>();
            // nameValues must alternate a string name with its value. An odd count throws
            // IndexOutOfRangeException when reading the last value. A null value becomes
            // DBNull.Value so that SQLite binds NULL.
            for (int i = 0; i < nameValues.Length; i += 2)
                parameters.Add(new SQLiteParameter((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value));
            // ToList runs the query at once. A missing .sql file surfaces here as the exception
            // from File.ReadAllText.
            return Database.SqlQuery<T>(ProcedureText(name), parameters.ToArray()).ToList();
        }
    }
}
