// Stand-in for Microsoft.Reporting.WebForms.ReportViewer (the RDLC report viewer, not served here): holds the LocalReport.
namespace Microsoft.Reporting.WebForms
{
    public enum ProcessingMode
    {
        Local,
        Remote
    }

    public class ReportViewer
    {
        public ReportViewer()
        {
            LocalReport = new LocalReport();
        }

        public ProcessingMode ProcessingMode { get; set; }

        public LocalReport LocalReport { get; private set; }

        public bool SizeToReportContent { get; set; }
    }
}
