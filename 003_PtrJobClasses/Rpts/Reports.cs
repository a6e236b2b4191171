// STAND-IN for the printing program's report layouts (kots.rpt, printbill.rpt, ...), which are not in the repository:
// typed wrappers in the generated pattern, with the sections the printing job reads. The bill layouts read their rows
// from the POS database themselves (see PtrBillReport).
namespace PtrJob.Rpts
{
    using System.ComponentModel;
    using System.Data;
    using CrystalDecisions.CrystalReports.Engine;
    using PtrJob.Classes;

    /// <summary>
    /// A printing layout's wrapper: sections by fixed index, Section1 (report header, the letter head) to Section5.
    /// </summary>
    public abstract class PtrReport : ReportClass
    {
        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "PtrJob.Rpts." + ResourceName; }
            set { }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get { return this.ReportDefinition.Sections[0]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get { return this.ReportDefinition.Sections[1]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get { return this.ReportDefinition.Sections[3]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get { return this.ReportDefinition.Sections[4]; }
        }
    }

    /// <summary>
    /// A bill layout: it reads the bill's items from Tmp_Bills and its taxes from Tmp_Tax, which the printing job fills
    /// just before it prints, and is given no data source. With no layout here to read them, Refresh does.
    /// </summary>
    public abstract class PtrBillReport : PtrReport
    {
        public new void Refresh()
        {
            base.Refresh();
            Genfuntions Prj = new Genfuntions();
            DataSet ds = new DataSet();
            ds.Tables.Add(Prj.GetData("SELECT * FROM Tmp_Bills"));
            ds.Tables[0].TableName = "Tmp_Bills";
            ds.Tables.Add(Prj.GetData("SELECT * FROM Tmp_Tax"));
            ds.Tables[1].TableName = "Tmp_Tax";
            SetDataSource(ds);
        }
    }

    public class kots : PtrReport
    {
        public override string ResourceName
        {
            get { return "kots.rpt"; }
            set { }
        }
    }

    public class NCkots : PtrReport
    {
        public override string ResourceName
        {
            get { return "NCkots.rpt"; }
            set { }
        }
    }

    public class Cprintbill : PtrBillReport
    {
        public override string ResourceName
        {
            get { return "Cprintbill.rpt"; }
            set { }
        }
    }

    public class Cprintbillwt : PtrBillReport
    {
        public override string ResourceName
        {
            get { return "Cprintbillwt.rpt"; }
            set { }
        }
    }

    public class printbill : PtrBillReport
    {
        public override string ResourceName
        {
            get { return "printbill.rpt"; }
            set { }
        }
    }

    public class printbill_room : PtrBillReport
    {
        public override string ResourceName
        {
            get { return "printbill_room.rpt"; }
            set { }
        }
    }

    public class printbill_normal : PtrBillReport
    {
        public override string ResourceName
        {
            get { return "printbill_normal.rpt"; }
            set { }
        }
    }

    public class printbillwt : PtrBillReport
    {
        public override string ResourceName
        {
            get { return "printbillwt.rpt"; }
            set { }
        }
    }

    public class printbillOM : PtrBillReport
    {
        public override string ResourceName
        {
            get { return "printbillOM.rpt"; }
            set { }
        }
    }

    public class printbill_NC : PtrBillReport
    {
        public override string ResourceName
        {
            get { return "printbill_NC.rpt"; }
            set { }
        }
    }
}
