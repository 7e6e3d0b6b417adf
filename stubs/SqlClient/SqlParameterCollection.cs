// Stand-in for System.Data.SqlClient.SqlParameterCollection (no SQL Server here): the values passed on to SQLite by name.
using System.Collections.Generic;
using System.Data.SQLite;

namespace System.Data.SqlClient
{
    public class SqlParameterCollection
    {
        internal readonly List<SQLiteParameter> Items = new List<SQLiteParameter>();

        public void AddWithValue(string parameterName, object value)
        {
            Items.Add(new SQLiteParameter(parameterName, value ?? DBNull.Value));
        }
    }
}
