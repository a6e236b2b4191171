/*
 * Runs RPT_SYNC_FOM as a service and checks what its scheduled reports do: which ones are mailed,
 * what each mail holds and which status each report name is logged with. Each test takes a due
 * time from Reports.Reset, adds the rows a report needs and its schedule rows, snapshots the mails
 * with Reports.Mails and calls Run, which waits for one report's log row; Clean then deletes the
 * rows numbered 94…. Log statuses are compared as whole arrays, so a report logged twice fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Services.Tests
{
    /// <summary>004 RPT_SYNC_FOM run as a service against the stand-ins: each schedule row due this minute is mailed once as a PDF.</summary>
    public class Part004_MailTests
    {
        /// <summary>
        /// Built for HotelDb; the tests use it for statements, schedule rows, log lookups and mail
        /// snapshots.
        /// </summary>
        static readonly ReportMail Reports = new ReportMail("HotelDb");
        /// <summary>
        /// The open year's FinCode and BranchId, which the seeded rows use, and OTHRS, expected on
        /// each mail's To line. It is read once per class through three-part names into
        /// BrisaNiaCtrl.
        /// </summary>
        static readonly DataRow Client = Suite.Rows(Suite.LocalPort, "HotelDb",
            "SELECT FinCode, BranchId, OTHRS FROM BrisaNiaCtrl.DBO.Tab_Financial_Config, BrisaNiaCtrl.DBO.Tab_Client_Master WHERE YearClose = '0'").Rows[0];

        /// <summary>A check-in of the year and branch with the tax flag, and its check-out of today.</summary>
        static void Checkout(string chk, string guest, DateTime arrival)
        {
            // The bill number is the check-in number itself, since @p2 is passed twice.
            Reports.Exec("INSERT INTO FIND_CHECK_TYPE (FinCode, BranchId, CheckInNo, TxAPP) VALUES (@p0, @p1, @p2, '1')", Client["FinCode"], Client["BranchId"], chk);
            Reports.Exec("INSERT INTO VIEW_Checkout_Day (FinCode, BranchId, CheckInNo, BillNo, PDate, Arrival, GName) VALUES (@p0, @p1, @p2, @p2, @p3, @p4, @p5)",
                Client["FinCode"], Client["BranchId"], chk, DateTime.Today, arrival, guest);
        }

        /// <summary>Removes the rows the tests add (their numbers start with 94).</summary>
        static void Clean()
        {
            // Every row the tests add has a number starting with 94 (9401 to 9406), so the LIKE
            // '94%' filters remove only those rows.
            Reports.Exec("DELETE FROM FIND_CHECK_TYPE WHERE CheckInNo LIKE '94%'");
            Reports.Exec("DELETE FROM VIEW_Checkout_Day WHERE CheckInNo LIKE '94%'");
            Reports.Exec("DELETE FROM VIEW_MAIN_F2 WHERE CHKNO LIKE '94%'");
            Reports.Exec("DELETE FROM VIEW_GUEST_IN_HOUSE WHERE NEXT2 LIKE '94%'");
            Reports.Exec("DELETE FROM Tab_Room_Log WHERE RoomNo LIKE '94%'");
            Reports.Exec("DELETE FROM Tab_Guest_CheckOuts WHERE BillNo LIKE '94%'");
            Reports.Exec("DELETE FROM Tab_Refund_Bills WHERE BillNo LIKE '94%'");
        }

        /// <summary>Starts 004, waits until the last report name has its log row and a few ticks more, stops it.</summary>
        static string Run(string last, IDictionary<string, string> settings = null)
        {
            using (PartRun run = new PartRun("004_RPTSYNCFOM", "RPT_SYNC_FOM.exe", settings))
            {
                // Waits up to 60 seconds for the named report's first log row; the part's log is
                // the failure message.
                Assert.True(Suite.WaitFor(() => Reports.Logged(last).Length > 0), run.Log);
                // Three more seconds let further ticks run, so a repeated mail or a second log row
                // would show in the assertions.
                Thread.Sleep(3000);
                return run.Log;
            }
        }

        [Fact]
        public void MailsTheCheckoutsOfTheDayDueNowAsPdfToTheClientAndLogsSent()
        {
            string now = Reports.Reset();
            Checkout("9401", "GuestNineFourOne", DateTime.Today.AddDays(-2));
            Reports.Schedule("Checkout Of Day", now);
            string[] before = Reports.Mails();
            // Clean runs even if the wait fails; the log and mail are checked after the rows are
            // gone.
            try { Run("Checkout Of Day"); } finally { Clean(); }
            Assert.Equal(new[] { "SENT" }, Reports.Logged("Checkout Of Day"));
            // Mails are compared against the snapshot taken before the run and filtered by the
            // report's file prefix.
            string[] mail = Assert.Single(Reports.MailsOf(before, "CHECKOUT_OF_THE_DAY_REPORT_"));
            // mail[0] is checked for the recipient, and mail[1] for the title with today's date as
            // dd/MM/yyyy and for the guest.
            Assert.Contains("To: " + Client["OTHRS"], mail[0]);
            Assert.Contains("CHECKOUT OF THE DAY REPORT  :  BETWEEN   " + DateTime.Today.ToString("dd/MM/yyyy"), mail[1]);
            Assert.Contains("GuestNineFourOne", mail[1]);
        }

        [Fact]
        public void RowsNotDueOrNotFlaggedTodayOrAlreadyLoggedAreSkippedAndAReportWithoutRowsIsLoggedNoData()
        {
            string now = Reports.Reset();
            // Expense Report has no rows for today, so it is expected to be logged
            // NO-DATA-IN-REPORT.
            Reports.Exec("DELETE FROM VIEW_EXPENSE WHERE PDate = @p0", DateTime.Today);
            // today: 0 leaves the row unflagged for today, so it is expected to be skipped with no
            // log row.
            Reports.Schedule("Checkout Of Day", now, today: 0);
            // Due two hours from now, written as HH:mm:00, so it is not due during the run.
            Reports.Schedule("PaidOuts", DateTime.Now.AddHours(2).ToString("HH:mm:00"));
            Reports.Schedule("Banquet Bill", now);
            // A SENT row already logged today for Banquet Bill must stay the only one.
            Reports.Exec("INSERT INTO Tab_Report_Log VALUES (@p0, @p1, @p2, @p3)", DateTime.Today, "Banquet Bill", "SENT", "00:00:01");
            Reports.Schedule("Expense Report", now);
            string[] before = Reports.Mails();
            // Only Expense Report is awaited; the skipped names are judged after the extra ticks.
            Run("Expense Report");
            Assert.Equal(new[] { "NO-DATA-IN-REPORT" }, Reports.Logged("Expense Report"));
            Assert.Empty(Reports.Logged("Checkout Of Day"));
            Assert.Empty(Reports.Logged("PaidOuts"));
            Assert.Single(Reports.Logged("Banquet Bill"));
            // No mail added during the run may contain _FOM_.
            Assert.Empty(Reports.Mails().Except(before).Where(f => File.ReadAllText(f).Contains("_FOM_")));
        }

        [Fact]
        public void AMailThatFailsIsLoggedSentFailAndNotTriedAgainThatDay()
        {
            string now = Reports.Reset();
            Checkout("9402", "GuestNineFourTwo", DateTime.Today.AddDays(-1));
            Reports.Schedule("Checkout Of Day", now);
            // The current sender port is kept as text so the finally block can restore it.
            string port = Suite.Rows(Suite.OnlinePort, "BrisaNiaCtrl", "SELECT SenderPort FROM Tab_Service_Ac").Rows[0][0].ToString();
            // With the port at 1, the test expects sending to fail.
            Suite.Exec(Suite.OnlinePort, "BrisaNiaCtrl", "UPDATE Tab_Service_Ac SET SenderPort = @p0", "1");
            string[] before = Reports.Mails();
            // The error line starts with the report's file prefix.
            try { Assert.Contains("CHECKOUT_OF_THE_DAY_REPORT_ GenerateExtract Push Mail Error", Run("Checkout Of Day")); }
            finally
            {
                Suite.Exec(Suite.OnlinePort, "BrisaNiaCtrl", "UPDATE Tab_Service_Ac SET SenderPort = @p0", port);
                Clean();
            }
            // One SENT-FAIL row and no further attempt, even across the extra ticks.
            Assert.Equal(new[] { "SENT-FAIL" }, Reports.Logged("Checkout Of Day"));
            Assert.Empty(Reports.MailsOf(before, "CHECKOUT_OF_THE_DAY_REPORT_"));
        }

        [Fact]
        public void SettelmentSummaryGivesARefundBillTheReferenceOfItsOwnYearsCheckoutOnly()
        {
            string now = Reports.Reset();
            int fin = Convert.ToInt32(Client["FinCode"]);
            // The same bill and check-in 9406 exist in two years, OWN in the open year and OTHER
            // in FinCode + 1; for example, open year 5 gives rows for 5 and 6.
            Reports.Exec("INSERT INTO Tab_Guest_CheckOuts (PDate, BranchId, FinCode, BillNo, CheckInNo, RefNo) VALUES (@p0, @p1, @p2, '9406', '9406', 'OWN'), (@p0, @p1, @p3, '9406', '9406', 'OTHER')",
                DateTime.Today, Client["BranchId"], fin, fin + 1);
            // The refund bill of the open year starts with RefNo OWN.
            Reports.Exec("INSERT INTO Tab_Refund_Bills (CheckInNo, BillNo, FinCode, BranchId, RefNo) VALUES ('9406', '9406', @p0, @p1, 'OWN')", fin, Client["BranchId"]);
            Reports.Schedule("Settelment Summary", now);
            try
            {
                Run("Settelment Summary");
                // After the run it must still read OWN, not the other year's OTHER.
                Assert.Equal("OWN", Suite.Rows(Suite.LocalPort, "HotelDb", "SELECT RefNo FROM Tab_Refund_Bills WHERE BillNo = '9406'").Rows[0][0]);
            }
            finally { Clean(); }
        }

        [Fact]
        public void AReportThatFailsToLoadOnA12NoonSettingThatIsNotANumberIsLogged()
        {
            string now = Reports.Reset();
            Reports.Schedule("Checkout Of Day", now);
            // An empty 12NOON value goes into the copied config. The report is still expected to
            // get a log row, and the part's log must show the load error.
            string log = Run("Checkout Of Day", new Dictionary<string, string> { { "12NOON", "" } });
            Assert.Contains("LOADREPORT Error while Processing Report : ", log);
        }

        /// <summary>The names whose build went astray: each mails its own layout under its own name.</summary>
        [Fact]
        public void SingleDayOccupancyFormIIOccReportAndFlashDataEachMailTheirOwnReport()
        {
            string now = Reports.Reset();
            // Arrival and check-out both today.
            Checkout("9403", "GuestNineFourThree", DateTime.Today);
            // A VIEW_MAIN_F2 row for the same guest and check-in 9403.
            Reports.Exec("INSERT INTO VIEW_MAIN_F2 (SL, PDate, GName, BillNo, BillAmt, CHKNO, GSTNo) VALUES (1, @p0, 'GuestNineFourThree', 9403, 1200, '9403', 'G1')", DateTime.Today);
            // An in-house guest of the open year, expected in the Occupancy_Data mail.
            Reports.Exec("INSERT INTO VIEW_GUEST_IN_HOUSE (FinCode, NEXT2, RoomNo, GName) VALUES (@p0, '9404', '9404', 'GuestNineFourFour')", Client["FinCode"]);
            // A vacant room with status 'V', expected in the Flash_Data mail as status = V.
            Reports.Exec("INSERT INTO Tab_Room_Log (RoomNo, BranchId, PDate, RoomCode, Status, Priority) VALUES ('9405', @p0, @p1, 'DLX', 'V', 'M')", Client["BranchId"], DateTime.Today);
            foreach (string name in new[] { "Single Day Occupancy", "Form II", "OCC Report", "Flash Data" }) Reports.Schedule(name, now);
            string[] before = Reports.Mails();
            try { Run("Flash Data"); } finally { Clean(); }
            foreach (string name in new[] { "Single Day Occupancy", "Form II", "OCC Report", "Flash Data" }) Assert.Equal(new[] { "SENT" }, Reports.Logged(name));
            // Each mail is found by its own file prefix and must name its own layout resource, so
            // two names mailing one layout would fail.
            string sdo = Assert.Single(Reports.MailsOf(before, "SINGLE_DAY_OCCUPANCY_REPORT"))[1];
            Assert.Contains("RPT_SYNC_FOM.FOMRpt.COD.rpt", sdo);
            Assert.Contains("GuestNineFourThree", sdo);
            string form = Assert.Single(Reports.MailsOf(before, "TAX_FORM_II_REPORT"))[1];
            Assert.Contains("RPT_SYNC_FOM.FOMRpt.DYN_F2AY_NEW.rpt", form);
            Assert.Contains("GuestNineFourThree", form);
            Assert.Contains("GuestNineFourFour", Assert.Single(Reports.MailsOf(before, "Occupancy_Data"))[1]);
            string flash = Assert.Single(Reports.MailsOf(before, "Flash_Data"))[1];
            Assert.Contains("RPT_SYNC_FOM.FOMRpt.flashrpt.rpt", flash);
            Assert.Contains("status = V", flash);
        }
    }
}
