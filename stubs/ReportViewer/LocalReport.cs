// Stand-in for Microsoft.Reporting.WebForms.LocalReport (the RDLC renderer, not served here): Render("pdf", ...)
// reads the report file at ReportPath for its title and data set names, and writes a plain PDF (Helvetica text)
// listing each row of the data sources: every property (or DataTable column) with its value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Reporting.WebForms
{
    /// <summary>
    /// Renders any report as a plain PDF listing of its data rows, one field and value per line
    /// under a title taken from the first literal text box value; the real LocalReport lays out the
    /// RDLC's tables, charts and expressions, so this stub's output shows none of the report
    /// design.
    /// </summary>
    public class LocalReport
    {
        private const int LinesPerPage = 52;
        private const int CharsPerLine = 90;

        public LocalReport()
        {
            DataSources = new List<ReportDataSource>();
        }

        public string ReportPath { get; set; }

        public IList<ReportDataSource> DataSources { get; private set; }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            // Any format other than PDF throws, while the real renderer also accepts Excel, Word
            // and Image; deviceInfo is ignored, so page settings passed in it have no effect.
            if (!string.Equals(format, "pdf", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Only the PDF format is supported: " + format);
            if (string.IsNullOrEmpty(ReportPath))
                throw new InvalidOperationException("The report definition for report 'Report' has not been specified.");

            string path = ReportPath.Replace('\\', Path.DirectorySeparatorChar);
            XDocument report = XDocument.Load(path);

            foreach (XElement dataSet in report.Descendants().Where(e => e.Name.LocalName == "DataSet"))
            {
                string name = (string)dataSet.Attribute("Name");
                if (!DataSources.Any(d => d.Name == name))
                    throw new InvalidOperationException("A data source instance has not been supplied for the data source '" + name + "'.");
            }

            string title = report.Descendants().Where(e => e.Name.LocalName == "Textbox")
                .SelectMany(t => t.Descendants().Where(e => e.Name.LocalName == "Value"))
                .Select(e => e.Value.Trim()).FirstOrDefault(v => v.Length > 0 && !v.StartsWith("="))
                ?? Path.GetFileNameWithoutExtension(path);

            var lines = new List<string>();
            foreach (ReportDataSource source in DataSources)
            {
                int count = 0;
                foreach (IList<KeyValuePair<string, object>> row in Rows(source.Value))
                {
                    foreach (KeyValuePair<string, object> field in row)
                        lines.AddRange(Wrap(field.Key + ": " + Convert.ToString(field.Value)));
                    lines.Add("");
                    count++;
                }
                if (count == 0)
                    lines.Add("(no rows)");
            }

            mimeType = "application/pdf";
            encoding = null;
            fileNameExtension = "pdf";
            streams = new string[0];
            warnings = new Warning[0];
            return Pdf(title, lines);
        }

        private static IEnumerable<IList<KeyValuePair<string, object>>> Rows(object value)
        {
            var table = value as DataTable;
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                    yield return table.Columns.Cast<DataColumn>()
                        .Select(c => new KeyValuePair<string, object>(c.ColumnName, row[c])).ToList();
                yield break;
            }
            var items = value as IEnumerable;
            if (items == null)
                yield break;
            foreach (object item in items)
            {
                if (item == null)
                    continue;
                yield return item.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0)
                    .Select(p => new KeyValuePair<string, object>(p.Name, p.GetValue(item, null))).ToList();
            }
        }

        private static IEnumerable<string> Wrap(string line)
        {
            for (int i = 0; i < line.Length; i += CharsPerLine)
                yield return line.Substring(i, Math.Min(CharsPerLine, line.Length - i));
        }

        // A PDF 1.4 file: catalog, page tree, the Helvetica font, then a page and its content stream per page.
        private static byte[] Pdf(string title, List<string> lines)
        {
            var pages = new List<List<string>>();
            for (int i = 0; i < lines.Count || pages.Count == 0; i += LinesPerPage)
                pages.Add(lines.Skip(i).Take(LinesPerPage).ToList());

            var objects = new List<string>();
            string kids = string.Join(" ", pages.Select((p, i) => (4 + 2 * i) + " 0 R"));
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            for (int i = 0; i < pages.Count; i++)
            {
                var content = new StringBuilder();
                content.Append("BT\n/F1 16 Tf\n50 790 Td\n(" + Escape(title) + ") Tj\n/F1 10 Tf\n14 TL\nT*\nT*\n");
                foreach (string line in pages[i])
                    content.Append("(" + Escape(line) + ") Tj\nT*\n");
                content.Append("ET\n");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents "
                    + (5 + 2 * i) + " 0 R >>");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "endstream");
            }

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append(offset.ToString("D10") + " 00000 n \n");
            pdf.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return pdf.ToString().Select(c => (byte)c).ToArray();
        }

        // One byte per character (Latin-1), so string lengths are byte offsets.
        private static string Escape(string text)
        {
            var escaped = new StringBuilder();
            foreach (char c in text)
            {
                char b = c > 255 ? '?' : c < 32 ? ' ' : c;
                if (b == '(' || b == ')' || b == '\\')
                    escaped.Append('\\');
                escaped.Append(b);
            }
            return escaped.ToString();
        }
    }
}
