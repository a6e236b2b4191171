using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Services.Tests
{
    /// <summary>004 RPT_SYNC_FOM run as a service against the stand-ins: each schedule row due this minute is mailed once as a PDF.</summary>
    public class Part004_MailTests
    {
        static readonly string MailFolder = Environment.GetEnvironmentVariable("MAIL_DIR") ?? "/tmp/BrisaNia/Mail/";
        static readonly DataRow Client = Suite.Rows(Suite.LocalPort, "HotelDb",
            "SELECT FinCode, BranchId, OTHRS FROM BrisaNiaCtrl.DBO.Tab_Financial_Config, BrisaNiaCtrl.DBO.Tab_Client_Master WHERE YearClose = '0'").Rows[0];

        static int Exec(string sql, params object[] args)
        {
            return Suite.Exec(Suite.LocalPort, "HotelDb", sql, args);
        }

        /// <summary>A fresh schedule and log; returns the time that is due now, with time left in the minute to start and send.</summary>
        static string Reset()
        {
            Exec("DELETE FROM Tab_Report_Schedular");
            Exec("DELETE FROM Tab_Report_Log");
            if (DateTime.Now.Second > 40) Thread.Sleep((61 - DateTime.Now.Second) * 1000);
            return DateTime.Now.ToString("HH:mm:00");
        }

        /// <summary>A schedule row whose today's flag is the one given (the other days 1).</summary>
        static void Schedule(string name, string time, int today = 1)
        {
            object[] args = new object[9];
            args[0] = name;
            for (int d = 0; d < 7; d++) args[1 + d] = d == ((int)DateTime.Today.DayOfWeek + 6) % 7 ? today : 1;
            args[8] = time;
            Exec("INSERT INTO Tab_Report_Schedular (RptId, Mon, Tue, Wed, Thu, Fri, Sat, Sun, RptTime) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)", args);
        }

        static string[] Logged(string name)
        {
            return Suite.Rows(Suite.LocalPort, "HotelDb", "SELECT Status FROM Tab_Report_Log WHERE RptId = @p0 AND PDate = @p1", name, DateTime.Today)
                .Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        /// <summary>A check-in of the year and branch with the tax flag, and its check-out of today.</summary>
        static void Checkout(string chk, string guest, DateTime arrival)
        {
            Exec("INSERT INTO FIND_CHECK_TYPE (FinCode, BranchId, CheckInNo, TxAPP) VALUES (@p0, @p1, @p2, '1')", Client["FinCode"], Client["BranchId"], chk);
            Exec("INSERT INTO VIEW_Checkout_Day (FinCode, BranchId, CheckInNo, BillNo, PDate, Arrival, GName) VALUES (@p0, @p1, @p2, @p2, @p3, @p4, @p5)",
                Client["FinCode"], Client["BranchId"], chk, DateTime.Today, arrival, guest);
        }

        /// <summary>Removes the rows the tests add (their numbers start with 94).</summary>
        static void Clean()
        {
            Exec("DELETE FROM FIND_CHECK_TYPE WHERE CheckInNo LIKE '94%'");
            Exec("DELETE FROM VIEW_Checkout_Day WHERE CheckInNo LIKE '94%'");
            Exec("DELETE FROM VIEW_MAIN_F2 WHERE CHKNO LIKE '94%'");
            Exec("DELETE FROM VIEW_GUEST_IN_HOUSE WHERE NEXT2 LIKE '94%'");
            Exec("DELETE FROM Tab_Room_Log WHERE RoomNo LIKE '94%'");
        }

        static string[] Mails()
        {
            return Directory.Exists(MailFolder) ? Directory.GetFiles(MailFolder, "*.eml") : new string[0];
        }

        /// <summary>The new mails with the report title in their subject: each one's text and its PDF's text.</summary>
        static List<string[]> MailsOf(string[] before, string title)
        {
            List<string[]> found = new List<string[]>();
            foreach (string f in Mails().Except(before))
            {
                string eml = File.ReadAllText(f);
                if (!Regex.IsMatch(eml, "^Subject: " + Regex.Escape(Client["BranchId"] + "_FOM_" + title) + "\r?$", RegexOptions.Multiline)) continue;
                Match pdf = Regex.Match(eml, @"filename=""?[^\r\n]*\.pdf""?\r?\n(?:[^\r\n]+\r?\n)*\r?\n([A-Za-z0-9+/=\r\n]+)");
                found.Add(new[] { eml, pdf.Success ? Encoding.GetEncoding("latin1").GetString(Convert.FromBase64String(pdf.Groups[1].Value)) : "" });
            }
            return found;
        }

        /// <summary>Starts 004, waits until the last report name has its log row and a few ticks more, stops it.</summary>
        static string Run(string last)
        {
            using (PartRun run = new PartRun("004_RPTSYNCFOM", "RPT_SYNC_FOM.exe"))
            {
                Assert.True(Suite.WaitFor(() => Logged(last).Length > 0), run.Log);
                Thread.Sleep(3000);
                return run.Log;
            }
        }

        [Fact]
        public void MailsTheCheckoutsOfTheDayDueNowAsPdfToTheClientAndLogsSent()
        {
            string now = Reset();
            Checkout("9401", "GuestNineFourOne", DateTime.Today.AddDays(-2));
            Schedule("Checkout Of Day", now);
            string[] before = Mails();
            try { Run("Checkout Of Day"); } finally { Clean(); }
            Assert.Equal(new[] { "SENT" }, Logged("Checkout Of Day"));
            string[] mail = Assert.Single(MailsOf(before, "CHECKOUT_OF_THE_DAY_REPORT_"));
            Assert.Contains("To: " + Client["OTHRS"], mail[0]);
            Assert.Contains("CHECKOUT OF THE DAY REPORT  :  BETWEEN   " + DateTime.Today.ToString("dd/MM/yyyy"), mail[1]);
            Assert.Contains("GuestNineFourOne", mail[1]);
        }

        [Fact]
        public void RowsNotDueOrNotFlaggedTodayOrAlreadyLoggedAreSkippedAndAReportWithoutRowsIsLoggedNoData()
        {
            string now = Reset();
            Exec("DELETE FROM VIEW_EXPENSE WHERE PDate = @p0", DateTime.Today);
            Schedule("Checkout Of Day", now, today: 0);
            Schedule("PaidOuts", DateTime.Now.AddHours(2).ToString("HH:mm:00"));
            Schedule("Banquet Bill", now);
            Exec("INSERT INTO Tab_Report_Log VALUES (@p0, @p1, @p2, @p3)", DateTime.Today, "Banquet Bill", "SENT", "00:00:01");
            Schedule("Expense Report", now);
            string[] before = Mails();
            Run("Expense Report");
            Assert.Equal(new[] { "NO-DATA-IN-REPORT" }, Logged("Expense Report"));
            Assert.Empty(Logged("Checkout Of Day"));
            Assert.Empty(Logged("PaidOuts"));
            Assert.Single(Logged("Banquet Bill"));
            Assert.Empty(Mails().Except(before).Where(f => File.ReadAllText(f).Contains("_FOM_")));
        }

        [Fact]
        public void AMailThatFailsIsLoggedSentFailAndNotTriedAgainThatDay()
        {
            string now = Reset();
            Checkout("9402", "GuestNineFourTwo", DateTime.Today.AddDays(-1));
            Schedule("Checkout Of Day", now);
            string port = Suite.Rows(Suite.OnlinePort, "BrisaNiaCtrl", "SELECT SenderPort FROM Tab_Service_Ac").Rows[0][0].ToString();
            Suite.Exec(Suite.OnlinePort, "BrisaNiaCtrl", "UPDATE Tab_Service_Ac SET SenderPort = @p0", "1");
            string[] before = Mails();
            try { Assert.Contains("CHECKOUT_OF_THE_DAY_REPORT_ GenerateExtract Push Mail Error", Run("Checkout Of Day")); }
            finally
            {
                Suite.Exec(Suite.OnlinePort, "BrisaNiaCtrl", "UPDATE Tab_Service_Ac SET SenderPort = @p0", port);
                Clean();
            }
            Assert.Equal(new[] { "SENT-FAIL" }, Logged("Checkout Of Day"));
            Assert.Empty(MailsOf(before, "CHECKOUT_OF_THE_DAY_REPORT_"));
        }

        /// <summary>The names whose build went astray: each mails its own layout under its own name.</summary>
        [Fact]
        public void SingleDayOccupancyFormIIOccReportAndFlashDataEachMailTheirOwnReport()
        {
            string now = Reset();
            Checkout("9403", "GuestNineFourThree", DateTime.Today);
            Exec("INSERT INTO VIEW_MAIN_F2 (SL, PDate, GName, BillNo, BillAmt, CHKNO, GSTNo) VALUES (1, @p0, 'GuestNineFourThree', 9403, 1200, '9403', 'G1')", DateTime.Today);
            Exec("INSERT INTO VIEW_GUEST_IN_HOUSE (FinCode, NEXT2, RoomNo, GName) VALUES (@p0, '9404', '9404', 'GuestNineFourFour')", Client["FinCode"]);
            Exec("INSERT INTO Tab_Room_Log (RoomNo, BranchId, PDate, RoomCode, Status, Priority) VALUES ('9405', @p0, @p1, 'DLX', 'V', 'M')", Client["BranchId"], DateTime.Today);
            foreach (string name in new[] { "Single Day Occupancy", "Form II", "OCC Report", "Flash Data" }) Schedule(name, now);
            string[] before = Mails();
            try { Run("Flash Data"); } finally { Clean(); }
            foreach (string name in new[] { "Single Day Occupancy", "Form II", "OCC Report", "Flash Data" }) Assert.Equal(new[] { "SENT" }, Logged(name));
            string sdo = Assert.Single(MailsOf(before, "SINGLE_DAY_OCCUPANCY_REPORT"))[1];
            Assert.Contains("RPT_SYNC_FOM.FOMRpt.COD.rpt", sdo);
            Assert.Contains("GuestNineFourThree", sdo);
            string form = Assert.Single(MailsOf(before, "TAX_FORM_II_REPORT"))[1];
            Assert.Contains("RPT_SYNC_FOM.FOMRpt.DYN_F2AY_NEW.rpt", form);
            Assert.Contains("GuestNineFourThree", form);
            Assert.Contains("GuestNineFourFour", Assert.Single(MailsOf(before, "Occupancy_Data"))[1]);
            string flash = Assert.Single(MailsOf(before, "Flash_Data"))[1];
            Assert.Contains("RPT_SYNC_FOM.FOMRpt.flashrpt.rpt", flash);
            Assert.Contains("status = V", flash);
        }
    }
}
