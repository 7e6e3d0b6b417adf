// Stand-in for Microsoft.Reporting.WebForms.Warning (the RDLC report viewer, not served here): Render reports none.
namespace Microsoft.Reporting.WebForms
{
    public class Warning
    {
    }
}
