using System;
using System.Data;
using System.Windows.Forms;
using PtrJob.Classes;

namespace PtrJob
{
    static class Program
    {
        /// <summary>
        /// PtrJob.exe ptype BKNo TabNo subno: the four arguments of HandelPrintingJob (K, S, CANCLEKOT, NCK print a KOT;
        /// B, BK, RB, NCB a bill). The open year and branch are read first, as the suite's other parts read them, since
        /// every printing query is filtered by them. The job's windows (viewer, prompt) are WinForms, which are set up first,
        /// as a WinForms program's start does (under Mono this opens the display). Exit code 0 when the job returns true
        /// (also for a number with no rows: nothing is printed; BK then returns false), 1 when it returns false.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: PtrJob.exe <ptype> <KOT or bill no> <table no> <sub-table no>");
                return 2;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Genfuntions Prj = new Genfuntions();
            DataTable dt = Prj.GetData("SELECT FinCode,BranchId FROM BrisaNiaCtrl.DBO.Tab_Financial_Config,BrisaNiaCtrl.DBO.Tab_Client_Master WHERE YearClose='0'");
            if (dt.Rows.Count > 0)
            {
                Glbvariables.FinCode = Convert.ToInt32(dt.Rows[0].ItemArray[0].ToString());
                Glbvariables.BrId = dt.Rows[0].ItemArray[1].ToString();
            }
            return Prj.HandelPrintingJob(args[0], args[1], args[2], args[3]) ? 0 : 1;
        }
    }
}
