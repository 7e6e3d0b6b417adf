// Stand-in for Microsoft.Reporting.WebForms.ReportDataSource (the RDLC report viewer, not served here): the rows
// (an IEnumerable of objects or a DataTable) given to a report's data set by its name.
namespace Microsoft.Reporting.WebForms
{
    public class ReportDataSource
    {
        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }
}
