// Stand-in for System.Data.SqlClient.SqlCommand (no SQL Server here): a stored procedure runs the procedure's
// file App_Data/Procedures/<name>.sql on the SQLite database, with the parameters by name.
using System.Data.SQLite;

namespace System.Data.SqlClient
{
    public class SqlCommand
    {
        public SqlCommand(string cmdText, SqlConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
            CommandType = CommandType.Text;
            Parameters = new SqlParameterCollection();
        }

        public string CommandText { get; set; }

        public SqlConnection Connection { get; set; }

        public CommandType CommandType { get; set; }

        public SqlParameterCollection Parameters { get; private set; }

        public SqlDataReader ExecuteReader()
        {
            var command = new SQLiteCommand(Connection.Inner);
            command.CommandText = CommandType == CommandType.StoredProcedure
                ? GASDatabase.Database.FSDEntities.ProcedureText(CommandText)
                : CommandText;
            foreach (SQLiteParameter parameter in Parameters.Items)
                command.Parameters.Add(parameter);
            var reader = new SqlDataReader(command);
            // Unlike SqlClient, which throws when another reader is still open on the same
            // connection, this stub just replaces the reader that the connection's Close will
            // dispose.
            Connection.OpenReader = reader;
            return reader;
        }
    }
}
