// Stand-in for System.Data.OleDb.OleDbSchemaGuid (Jet/ACE Excel provider, Windows-only): only Tables.
namespace System.Data.OleDb
{
    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }
}
