// Stand-in for System.Data.SqlClient.SqlDataReader (no SQL Server here): reads the SQLite result row by row.
using System.Data.SQLite;

namespace System.Data.SqlClient
{
    public class SqlDataReader
    {
        private readonly SQLiteCommand command;
        private readonly SQLiteDataReader reader;

        internal SqlDataReader(SQLiteCommand command)
        {
            this.command = command;
            reader = command.ExecuteReader();
        }

        public object this[string name]
        {
            get { return reader[name]; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public void Close()
        {
            reader.Dispose();
            command.Dispose();
        }
    }
}
