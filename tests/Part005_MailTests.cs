/*
 * Runs the report mailer executable through PartRun and checks, via ReportMail, what it writes to
 * the report log and what mails it leaves in the mail folder. Each test calls Reset, which clears
 * the schedule and log and returns the current minute as HH:mm:00, then inserts schedule rows and
 * takes a snapshot of the mail files before the run starts, so MailsOf only sees mails added
 * afterwards. The run is disposed before the log and mail asserts. Rows that a test changes in
 * shared tables are put back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using Xunit;

namespace Services.Tests
{
    /// <summary>005 RPT_SYNC_POS run as a service against the stand-ins: each schedule row due this minute is mailed once as a PDF.</summary>
    public class Part005_MailTests
    {
        /// <summary>
        /// Static and shared by every test in the class; it holds nothing but the catalog name, so
        /// tests pass state through the database only.
        /// </summary>
        static readonly ReportMail Reports = new ReportMail("POSDb");

        /// <summary>
        /// Each table is emptied and given one row whose second value is the upper-cased table name
        /// plus " ONE", e.g. Tab_Caption_Master gets "TAB_CAPTION_MASTER ONE", which the caption
        /// test later finds in the PDF text.
        /// </summary>
        static void Masters(params string[] tables)
        {
            foreach (string t in tables)
            {
                Reports.Exec("DELETE FROM " + t);
                Reports.Exec("INSERT INTO " + t + " VALUES (1, @p0, @p1, @p2)", "M1", t.ToUpper() + " ONE", "01");
            }
        }

        static PartRun Start()
        {
            return new PartRun("005_RPTSYNCPOS", "RPT_SYNC_POS.exe");
        }

        [Fact]
        public void MailsTheSettlementDueNowAsPdfWithTodaysBillsAndSummaryAndLogsSent()
        {
            // The first row of the open year (YearClose = '0') supplies FinCode and BranchId, so
            // the inserted bill carries the same year and branch codes.
            DataRow client = Suite.Rows(Suite.LocalPort, "POSDb", "SELECT FinCode, BranchId FROM BrisaNiaCtrl.DBO.Tab_Financial_Config, BrisaNiaCtrl.DBO.Tab_Client_Master WHERE YearClose = '0'").Rows[0];
            // "5" plus the current HHmmss, e.g. 10:30:15 gives "5103015", so the finally block can
            // delete just this bill.
            string bill = "5" + DateTime.Now.ToString("HHmmss");
            string now = Reports.Reset();
            // @p4 is bound to both BillAmt and PaidAmt, so both hold 472.5, shown as 472.50 in the
            // PDF.
            Reports.Exec("INSERT INTO Tab_KOT_Bills (BillNo, PDate, FinCode, BranchId, BillAmt, PaidAmt, SetMode) VALUES (@p0, @p1, @p2, @p3, @p4, @p4, @p5)",
                bill, DateTime.Today, client["FinCode"], client["BranchId"], 472.5m, "CARD");
            Reports.Schedule("SETTELMENT", now);
            string[] before = Reports.Mails();
            try
            {
                using (PartRun run = Start())
                {
                    // Polls until today's log has a SETTELMENT row and reports the run's log on
                    // timeout; the 2 s sleep leaves time for a second send to show up as an extra
                    // log row or mail.
                    Assert.True(Suite.WaitFor(() => Reports.Logged("SETTELMENT").Length > 0), run.Log);
                    Thread.Sleep(2000);
                }
                Assert.Equal(new[] { "SENT" }, Reports.Logged("SETTELMENT"));
                // mail[0] is the raw .eml text and mail[1] the text decoded from its attached PDF.
                string[] mail = Assert.Single(Reports.MailsOf(before, "SETTELMENT"));
                // The recipient expected is the OTHRS value of the first client row.
                Assert.Contains("To: " + Suite.Rows(Suite.LocalPort, "BrisaNiaCtrl", "SELECT OTHRS FROM Tab_Client_Master").Rows[0][0], mail[0]);
                Assert.Contains("SETTELMENT  BETWEEN " + DateTime.Today.ToString("dd/MM/yyyy"), mail[1]);
                Assert.Contains("billno = " + bill + ";", mail[1]);
                Assert.Contains("setmode = CARD; bills = 1; billamt = 472.50", mail[1]);
            }
            finally
            {
                Reports.Exec("DELETE FROM Tab_KOT_Bills WHERE BillNo = @p0", bill);
            }
        }

        [Fact]
        public void RowsNotDueOrNotFlaggedTodayAndReportsAlreadyLoggedTodayAreNotSent()
        {
            Masters("Tab_Caption_Master", "Tab_Steward_Master", "Tab_Department_Master", "Tab_Group_Master");
            string now = Reports.Reset();
            // today: 0 clears only today's weekday flag, so STAFF is due at this minute on every
            // day but today.
            Reports.Schedule("STAFF", now, today: 0);
            // Two hours ahead, so the time never matches the current minute.
            Reports.Schedule("DEPT", DateTime.Now.AddHours(2).ToString("HH:mm:00"));
            Reports.Schedule("GROUPS", now);
            // A SENT row already logged today; the later Assert.Single shows no second row was
            // added.
            Reports.Exec("INSERT INTO Tab_Report_Log VALUES (@p0, @p1, @p2, @p3)", DateTime.Today, "GROUPS", "SENT", "00:00:01");
            Reports.Schedule("CAPTION", now);
            string[] before = Reports.Mails();
            using (PartRun run = Start())
            {
                // CAPTION, being due, signals that the schedule has been scanned; the 3 s sleep
                // gives the other rows time to show up if they were sent.
                Assert.True(Suite.WaitFor(() => Reports.Logged("CAPTION").Length > 0), run.Log);
                Thread.Sleep(3000);
            }
            Assert.Equal(new[] { "SENT" }, Reports.Logged("CAPTION"));
            Assert.Contains("name = TAB_CAPTION_MASTER ONE", Assert.Single(Reports.MailsOf(before, "CAPTION"))[1]);
            Assert.Empty(Reports.Logged("STAFF"));
            Assert.Empty(Reports.Logged("DEPT"));
            Assert.Single(Reports.Logged("GROUPS"));
            Assert.Empty(Reports.MailsOf(before, "STAFF").Concat(Reports.MailsOf(before, "DEPT")).Concat(Reports.MailsOf(before, "GROUPS")));
        }

        [Fact]
        public void AMailThatFailsIsLoggedSentFailAndNotTriedAgainThatDay()
        {
            Masters("Tab_Caption_Master");
            string now = Reports.Reset();
            Reports.Schedule("CAPTION", now);
            // The original sender port is saved so the finally block can restore it even if an
            // assert fails.
            string port = Suite.Rows(Suite.OnlinePort, "BrisaNiaCtrl", "SELECT SenderPort FROM Tab_Service_Ac").Rows[0][0].ToString();
            // Port 1 on the online server makes the mail send fail.
            Suite.Exec(Suite.OnlinePort, "BrisaNiaCtrl", "UPDATE Tab_Service_Ac SET SenderPort = @p0", "1");
            string[] before = Reports.Mails();
            try
            {
                using (PartRun run = Start())
                {
                    Assert.True(Suite.WaitFor(() => Reports.Logged("CAPTION").Length > 0), run.Log);
                    Thread.Sleep(3000);
                    // Checked while the run is alive, since run.Log is read from the live run.
                    Assert.Contains("CAPTION GenerateExtract Push Mail Error", run.Log);
                }
            }
            finally
            {
                Suite.Exec(Suite.OnlinePort, "BrisaNiaCtrl", "UPDATE Tab_Service_Ac SET SenderPort = @p0", port);
            }
            // A single SENT-FAIL row after the wait shows the failed report is not retried within
            // the day.
            Assert.Equal(new[] { "SENT-FAIL" }, Reports.Logged("CAPTION"));
            Assert.Empty(Reports.MailsOf(before, "CAPTION"));
        }

        [Fact]
        public void AnEmptyKeyTablePointsTheConnectionStringsAtThisMachineWithTheLoginTheyHeld()
        {
            // All columns are saved so the finally block can reinsert the rows unchanged.
            DataTable keys = Suite.Rows(Suite.LocalPort, "BrisaNiaCtrl", "SELECT SlNo, CKey, CValue, Module, Remarks FROM Tab_Keys");
            Suite.Exec(Suite.LocalPort, "BrisaNiaCtrl", "DELETE FROM Tab_Keys");
            try
            {
                string login = "Data Source=127.0.0.1,1433;Initial Catalog=POSDb;User ID=rptpos;Password=pos-7;Connect Timeout=30";
                // Both connection strings start with the same login pointing at POSDb on
                // 127.0.0.1.
                using (PartRun run = new PartRun("005_RPTSYNCPOS", "RPT_SYNC_POS.exe", new Dictionary<string, string> { { "SHM", login }, { "POS", login } }))
                {
                    string config = Path.Combine(run.Folder, "RPT_SYNC_POS.exe.config");
                    // Polls the run folder's config file until a data source naming this machine
                    // has been written.
                    Assert.True(Suite.WaitFor(() => File.ReadAllText(config).Contains("Source=" + Environment.MachineName + ";")), run.Log);
                    XmlDocument doc = new XmlDocument();
                    doc.Load(config);
                    foreach (string name in new[] { "SHM", "POS" })
                    {
                        SqlConnectionStringBuilder cs = new SqlConnectionStringBuilder(((XmlElement)doc.SelectSingleNode("/configuration/connectionStrings/add[@name='" + name + "']")).GetAttribute("connectionString"));
                        // Server and catalog change but user and password stay; SHM is moved to
                        // HotelDb although it started on POSDb.
                        Assert.Equal(new[] { Environment.MachineName, name == "SHM" ? "HotelDb" : "POSDb", "rptpos", "pos-7" }, new[] { cs.DataSource, cs.InitialCatalog, cs.UserID, cs.Password });
                    }
                }
            }
            finally
            {
                // ItemArray follows the selected column order SlNo, CKey, CValue, Module, Remarks,
                // matching the insert list.
                foreach (DataRow key in keys.Rows) Suite.Exec(Suite.LocalPort, "BrisaNiaCtrl", "INSERT INTO Tab_Keys (SlNo, CKey, CValue, Module, Remarks) VALUES (@p0, @p1, @p2, @p3, @p4)", key.ItemArray);
            }
        }
    }
}
