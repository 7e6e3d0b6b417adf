// Stand-in for System.Data.OleDb.OleDbCommand (Jet/ACE Excel provider, Windows-only): holds the
// "SELECT * FROM [Sheet$]" text that OleDbDataAdapter.Fill runs.
namespace System.Data.OleDb
{
    public class OleDbCommand : IDisposable
    {
        public OleDbConnection Connection { get; set; }

        public string CommandText { get; set; }

        public void Dispose()
        {
        }
    }
}
