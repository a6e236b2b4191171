// STAND-IN for the SAP Crystal Reports runtime (namespace CrystalDecisions.Windows.Forms): a viewer control that
// shows the same plain listing that ExportToDisk and PrintToPrinter write (see Engine.cs and Listing.cs).
namespace CrystalDecisions.Windows.Forms
{
    using System.Drawing;
    using System.Windows.Forms;
    using CrystalDecisions.CrystalReports.Engine;

    public class CrystalReportViewer : Control
    {
        private object reportSource;

        public object ReportSource
        {
            get { return reportSource; }
            set { reportSource = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ReportDocument report = reportSource as ReportDocument;
            if (report == null || !report.IsLoaded) return;
            float y = 4;
            foreach (Listing.Line line in Listing.Lines(report))
            {
                e.Graphics.DrawString(line.Text, Font, Brushes.Black, 4 + line.Indent, y);
                y += Font.Height;
            }
        }
    }
}
