// Stand-in for System.Data.SqlClient.SqlConnection (no SQL Server here): a connection to the application's
// SQLite database through System.Data.SQLite; the connection string is a System.Data.SQLite one ("Data Source=...").
using System.Data.SQLite;

namespace System.Data.SqlClient
{
    public class SqlConnection
    {
        internal readonly SQLiteConnection Inner;
        internal SqlDataReader OpenReader;

        public SqlConnection(string connectionString)
        {
            Inner = new SQLiteConnection(connectionString);
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            if (OpenReader != null)
                OpenReader.Close();
            Inner.Close();
        }
    }
}
