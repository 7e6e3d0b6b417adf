// Stand-in for System.Data.OleDb.OleDbDataAdapter (Jet/ACE Excel provider, Windows-only): Fill(DataTable)
// for "SELECT * FROM [Sheet$]", reading the sheet through OleDbConnection.
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    /// <summary>
    /// Accepts only SELECT * FROM [name] command text, unlike the real adapter, which passes any
    /// query to the provider.
    /// </summary>
    public class OleDbDataAdapter : IDisposable
    {
        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataTable dataTable)
        {
            if (SelectCommand == null || SelectCommand.Connection == null)
                throw new InvalidOperationException("Fill: SelectCommand.Connection property has not been initialized.");

            Match m = Regex.Match(SelectCommand.CommandText ?? "", @"^\s*SELECT\s+\*\s+FROM\s+\[(.+)\]\s*;?\s*$", RegexOptions.IgnoreCase);
            if (!m.Success)
                throw new NotSupportedException("Only SELECT * FROM [Sheet$] is supported: " + SelectCommand.CommandText);

            OleDbConnection connection = SelectCommand.Connection;
            bool wasClosed = connection.State != ConnectionState.Open;
            if (wasClosed)
                connection.Open();
            try
            {
                return connection.FillSheet(m.Groups[1].Value, dataTable);
            }
            finally
            {
                if (wasClosed)
                    connection.Close();
            }
        }

        public void Dispose()
        {
        }
    }
}
