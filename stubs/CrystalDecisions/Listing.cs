// STAND-IN for the SAP Crystal Reports runtime's renderer: with no .rpt layout to draw, a report is shown as a plain
// listing (its name, the texts set on its text objects, the rows of each data source set on it, then the same for
// each subreport), written as a plain PDF (A4, Helvetica, as many pages as it takes).
namespace CrystalDecisions.CrystalReports.Engine
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Text;

    internal static class Listing
    {
        internal struct Line
        {
            public string Text;
            public float Indent;
            public bool Bold;
            public float Size;

            public Line(string text, float indent, bool bold, float size)
            {
                Text = text;
                Indent = indent;
                Bold = bold;
                Size = size;
            }
        }

        internal static List<Line> Lines(ReportDocument report)
        {
            List<Line> lines = new List<Line>();
            lines.Add(new Line(report.Name, 0, true, 14));
            ReportClass rc = report as ReportClass;
            if (rc != null) lines.Add(new Line("Layout: " + (rc.FullResourceName ?? rc.ResourceName), 0, false, 8));
            Describe(report, 0, lines);
            return lines;
        }

        private static void Describe(ReportDocument report, float indent, List<Line> lines)
        {
            foreach (Section section in report.ReportDefinition.Sections.All)
            {
                foreach (TextObject text in section.ReportObjects.All)
                {
                    // A text object whose Text was never set is left out here, whereas the Crystal
                    // runtime prints the text stored in the layout for that object.
                    if (text.Text == null || text.ObjectFormat.EnableSuppress) continue;
                    string[] parts = text.Text.Replace("\r\n", "\n").Split('\n');
                    lines.Add(new Line(section.Name + "." + text.Name + ": " + parts[0], indent, false, 9));
                    for (int i = 1; i < parts.Length; i++) lines.Add(new Line(parts[i], indent + 12, false, 9));
                }
            }
            foreach (DataTable table in report.DataSources)
            {
                lines.Add(new Line("", indent, false, 6));
                string name = table.TableName == "" ? "Table" : table.TableName;
                lines.Add(new Line("Data: " + name + " - " + table.Rows.Count + " row(s)", indent, true, 10));
                int r = 0;
                foreach (DataRow row in table.Rows)
                {
                    StringBuilder sb = new StringBuilder().Append(++r).Append('.');
                    for (int c = 0; c < table.Columns.Count; c++)
                        sb.Append(c == 0 ? " " : "; ").Append(table.Columns[c].ColumnName).Append(" = ").Append(Value(row[c]));
                    lines.Add(new Line(sb.ToString(), indent + 8, false, 9));
                }
            }
            for (int i = 0; i < report.Subreports.Count; i++)
            {
                ReportDocument sub = report.Subreports[i];
                lines.Add(new Line("", indent, false, 6));
                lines.Add(new Line("Subreport: " + sub.Name, indent, true, 11));
                Describe(sub, indent + 12, lines);
            }
        }

        /// <summary>
        /// Dates print as yyyy-MM-dd, adding the time only when it is not midnight, and other
        /// values use the invariant culture; the Crystal runtime instead formats each field by the
        /// layout's field formatting.
        /// </summary>
        private static string Value(object v)
        {
            if (v == null || v is DBNull) return "";
            if (v is DateTime)
            {
                DateTime d = (DateTime)v;
                return d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Unlike the Crystal runtime, which places the layout's sections and fields on its pages,
        /// page breaks here come only from the listing lines, so page counts and page numbers
        /// differ from those of the real report.
        /// </summary>
        internal static byte[] Render(ReportDocument report)
        {
            const float PageW = 595, PageH = 842, Margin = 40;
            List<Line> wrapped = new List<Line>();
            foreach (Line line in Lines(report)) Wrap(line, PageW - 2 * Margin, wrapped);

            List<StringBuilder> pages = new List<StringBuilder>();
            StringBuilder page = null;
            float y = 0;
            foreach (Line line in wrapped)
            {
                float lead = line.Size * 1.3f;
                if (page == null || y - lead < Margin + 12)
                {
                    pages.Add(page = new StringBuilder());
                    y = PageH - Margin;
                }
                y -= lead;
                if (line.Text.Length > 0) page.Append(TextOp(line.Text, line.Bold, line.Size, Margin + line.Indent, y));
            }
            for (int i = 0; i < pages.Count; i++)
                pages[i].Append(TextOp(report.Name + "  -  page " + (i + 1) + " of " + pages.Count, false, 7, Margin, Margin - 14));

            List<string> objects = new List<string>();
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            StringBuilder kids = new StringBuilder();
            for (int i = 0; i < pages.Count; i++) kids.Append(5 + 2 * i).Append(" 0 R ");
            objects.Add("<< /Type /Pages /Kids [ " + kids + "] /Count " + pages.Count + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>");
            for (int i = 0; i < pages.Count; i++)
            {
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R /F2 4 0 R >> >> /Contents "
                    + (6 + 2 * i) + " 0 R >>");
                string content = pages[i].ToString();
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "endstream");
            }

            // Everything written is 7-bit ASCII, so string lengths are byte offsets.
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        private static string TextOp(string text, bool bold, float size, float x, float y)
        {
            StringBuilder sb = new StringBuilder("BT /").Append(bold ? "F2 " : "F1 ").Append(Num(size)).Append(" Tf ")
                .Append(Num(x)).Append(' ').Append(Num(y)).Append(" Td (");
            foreach (char c in text)
            {
                if (c == '(' || c == ')' || c == '\\') sb.Append('\\').Append(c);
                else if (c >= ' ' && c < 127) sb.Append(c);
                else sb.Append('\\').Append(Convert.ToString(WinAnsi(c), 8).PadLeft(3, '0'));
            }
            return sb.Append(") Tj ET\n").ToString();
        }

        private static int WinAnsi(char c)
        {
            if (c >= '\u00a0' && c <= '\u00ff') return c;
            int i = "\u20ac\u2013\u2014\u2018\u2019\u201c\u201d\u2022".IndexOf(c);
            if (i >= 0) return new[] { 0x80, 0x96, 0x97, 0x91, 0x92, 0x93, 0x94, 0x95 }[i];
            return c == '\t' ? ' ' : '?';
        }

        private static string Num(float f)
        {
            return f.ToString("0.##", CultureInfo.InvariantCulture);
        }

        /// <summary>Breaks a line at spaces to the page width, by rough Helvetica glyph widths; the rest hangs indented.</summary>
        private static void Wrap(Line line, float width, List<Line> output)
        {
            string rest = line.Text;
            float indent = line.Indent;
            while (true)
            {
                float max = width - indent, w = 0;
                int fit = 0, lastSpace = -1;
                while (fit < rest.Length)
                {
                    w += Glyph(rest[fit]) * line.Size * (line.Bold ? 1.06f : 1f);
                    if (w > max) break;
                    if (rest[fit] == ' ') lastSpace = fit;
                    fit++;
                }
                if (fit == rest.Length)
                {
                    output.Add(new Line(rest, indent, line.Bold, line.Size));
                    return;
                }
                int cut = lastSpace > 0 ? lastSpace : Math.Max(1, fit);
                output.Add(new Line(rest.Substring(0, cut), indent, line.Bold, line.Size));
                rest = rest.Substring(cut).TrimStart(' ');
                if (indent == line.Indent) indent += 16;
            }
        }

        private static float Glyph(char c)
        {
            if (c == ' ' || ".,:;'!|iljtf()[]/".IndexOf(c) >= 0) return 0.3f;
            if ("mwMW@%".IndexOf(c) >= 0) return 0.9f;
            if (char.IsUpper(c)) return 0.72f;
            return 0.56f;
        }
    }
}
