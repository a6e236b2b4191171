namespace PtrJob.Rpts
{
    using System.Windows.Forms;
    using CrystalDecisions.Windows.Forms;

    /// <summary>
    /// The report viewer window: the printing job puts each report in crv, and shows the window when printing is
    /// not direct (PK/PB other than D).
    /// </summary>
    public class rptviewr : Form
    {
        public CrystalReportViewer crv;

        public rptviewr()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.crv = new CrystalReportViewer();
            this.SuspendLayout();
            this.crv.Dock = DockStyle.Fill;
            this.crv.Name = "crv";
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.crv);
            this.Name = "rptviewr";
            this.Text = "Report Viewer";
            this.ResumeLayout(false);
        }
    }
}
