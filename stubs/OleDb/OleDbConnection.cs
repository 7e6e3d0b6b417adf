// Stand-in for System.Data.OleDb.OleDbConnection with the Jet/ACE Excel provider (Windows-only): opens the
// workbook named by the connection string's Data Source (.xls or .xlsx) through ExcelDataReader and serves
// its sheets as tables named like "Sheet1$", the first row as column names unless HDR=NO.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using ExcelDataReader;

namespace System.Data.OleDb
{
    /// <summary>
    /// Reads every sheet of the workbook named by Data Source into memory on Open, through
    /// ExcelDataReader, so only Excel workbooks work; unlike the real OleDbConnection, it ignores
    /// the Provider keyword and every extended property except HDR.
    /// </summary>
    public class OleDbConnection : IDisposable
    {
        private Dictionary<string, List<object[]>> sheets;
        private bool header;

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return sheets == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        public void Open()
        {
            if (sheets != null)
                throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");

            var builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString ?? "" };
            if (!builder.ContainsKey("Data Source") || string.IsNullOrEmpty(builder["Data Source"] as string))
                throw new InvalidOperationException("The ConnectionString property has not been initialized.");
            header = !builder.ContainsKey("Extended Properties")
                || !Convert.ToString(builder["Extended Properties"]).Replace(" ", "").ToUpperInvariant().Contains("HDR=NO");

            var read = new Dictionary<string, List<object[]>>(StringComparer.OrdinalIgnoreCase);
            using (FileStream stream = File.Open((string)builder["Data Source"], FileMode.Open, FileAccess.Read, FileShare.Read))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                            row[i] = reader.GetValue(i);
                        rows.Add(row);
                    }
                    read[reader.Name] = rows;
                }
                while (reader.NextResult());
            }
            sheets = read;
        }

        public void Close()
        {
            sheets = null;
        }

        public void Dispose()
        {
            Close();
        }

        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            // Any schema but Tables throws here and the restrictions argument is ignored, whereas
            // the real method filters by the restrictions and returns more columns, such as
            // TABLE_CATALOG and TABLE_SCHEMA.
            if (schema != OleDbSchemaGuid.Tables)
                throw new NotSupportedException("Only OleDbSchemaGuid.Tables is supported.");
            if (sheets == null)
                throw new InvalidOperationException("The connection is closed.");

            // Jet lists the sheets sorted by name, quoting names that are not plain words.
            var table = new DataTable();
            table.Columns.Add("TABLE_NAME", typeof(string));
            table.Columns.Add("TABLE_TYPE", typeof(string));
            var names = sheets.Keys
                .Select(n => n.All(c => char.IsLetterOrDigit(c) || c == '_') ? n + "$" : "'" + n + "$'")
                .OrderBy(n => n, StringComparer.OrdinalIgnoreCase);
            foreach (string name in names)
                table.Rows.Add(name, "TABLE");
            return table;
        }

        internal int FillSheet(string tableName, DataTable dataTable)
        {
            if (sheets == null)
                throw new InvalidOperationException("The connection is closed.");

            string name = tableName.Trim('\'');
            if (name.EndsWith("$"))
                name = name.Substring(0, name.Length - 1);
            List<object[]> rows;
            if (!sheets.TryGetValue(name, out rows))
                throw new InvalidOperationException("The Microsoft Jet database engine could not find the object '" + tableName + "'.");

            // Empty cells become DBNull, numbers double; wholly empty rows and columns at the edges are left out.
            rows = rows.Select(r => r.Select(v => v == null || v is DBNull || v as string == "" ? null : IsNumber(v) ? Convert.ToDouble(v) : v).ToArray())
                .Where(r => r.Any(v => v != null)).ToList();
            if (rows.Count == 0)
                return 0;
            int first = rows.Min(r => Array.FindIndex(r, v => v != null));
            int last = rows.Max(r => Array.FindLastIndex(r, v => v != null));

            List<object[]> data = header ? rows.Skip(1).ToList() : rows;

            var columns = new List<DataColumn>();
            for (int i = first; i <= last; i++)
            {
                string columnName = header ? Convert.ToString(rows[0].Length > i ? rows[0][i] : null) : "";
                if (columnName == "")
                    columnName = "F" + (i - first + 1);
                string unique = columnName;
                for (int n = 1; columns.Any(c => c.ColumnName.Equals(unique, StringComparison.OrdinalIgnoreCase)); n++)
                    unique = columnName + n;

                // A column whose cells all hold one type keeps it (double, DateTime, bool); any other is text.
                var types = data.Where(r => r.Length > i && r[i] != null).Select(r => r[i].GetType()).Distinct().ToList();
                Type type = types.Count == 1 ? types[0] : typeof(string);
                DataColumn column = dataTable.Columns.Contains(unique) ? dataTable.Columns[unique] : dataTable.Columns.Add(unique, type);
                columns.Add(column);
            }

            foreach (object[] r in data)
            {
                DataRow row = dataTable.NewRow();
                for (int i = first; i <= last; i++)
                {
                    object value = r.Length > i ? r[i] : null;
                    DataColumn column = columns[i - first];
                    if (value == null)
                        row[column] = DBNull.Value;
                    else if (column.DataType == typeof(string))
                        row[column] = Convert.ToString(value);
                    else
                        row[column] = value;
                }
                dataTable.Rows.Add(row);
            }
            // Filled rows are left Unchanged, as the real adapter's AcceptChangesDuringFill does.
            dataTable.AcceptChanges();
            return data.Count;
        }

        private static bool IsNumber(object value)
        {
            return value is double || value is int || value is long || value is float || value is decimal || value is short;
        }
    }
}
