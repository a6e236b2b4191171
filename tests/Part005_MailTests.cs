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
    /// <summary>005 RPT_SYNC_POS run as a service against the stand-ins: each schedule row due this minute is mailed once as a PDF.</summary>
    public class Part005_MailTests
    {
        static readonly string MailFolder = Environment.GetEnvironmentVariable("MAIL_DIR") ?? "/tmp/BrisaNia/Mail/";

        static int Exec(string sql, params object[] args)
        {
            return Suite.Exec(Suite.LocalPort, "POSDb", sql, args);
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
            return Suite.Rows(Suite.LocalPort, "POSDb", "SELECT Status FROM Tab_Report_Log WHERE RptId = @p0 AND PDate = @p1", name, DateTime.Today)
                .Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        static void Masters(params string[] tables)
        {
            foreach (string t in tables)
            {
                Exec("DELETE FROM " + t);
                Exec("INSERT INTO " + t + " VALUES (1, @p0, @p1, @p2)", "M1", t.ToUpper() + " ONE", "01");
            }
        }

        static string[] Mails()
        {
            return Directory.Exists(MailFolder) ? Directory.GetFiles(MailFolder, "*.eml") : new string[0];
        }

        /// <summary>The new mails with the report name in their subject: each one's text and its PDF's text.</summary>
        static List<string[]> MailsOf(string[] before, string name)
        {
            List<string[]> found = new List<string[]>();
            foreach (string f in Mails().Except(before))
            {
                string eml = File.ReadAllText(f);
                if (!Regex.IsMatch(eml, "^Subject: .*_" + Regex.Escape(name) + "\r?$", RegexOptions.Multiline)) continue;
                Match pdf = Regex.Match(eml, @"filename=""?[^\r\n]*\.pdf""?\r?\n(?:[^\r\n]+\r?\n)*\r?\n([A-Za-z0-9+/=\r\n]+)");
                found.Add(new[] { eml, pdf.Success ? Encoding.GetEncoding("latin1").GetString(Convert.FromBase64String(pdf.Groups[1].Value)) : "" });
            }
            return found;
        }

        static PartRun Start()
        {
            return new PartRun("005_RPTSYNCPOS", "RPT_SYNC_POS.exe");
        }

        [Fact]
        public void MailsTheSettlementDueNowAsPdfWithTodaysBillsAndSummaryAndLogsSent()
        {
            DataRow client = Suite.Rows(Suite.LocalPort, "POSDb", "SELECT FinCode, BranchId FROM BrisaNiaCtrl.DBO.Tab_Financial_Config, BrisaNiaCtrl.DBO.Tab_Client_Master WHERE YearClose = '0'").Rows[0];
            string bill = "5" + DateTime.Now.ToString("HHmmss");
            string now = Reset();
            Exec("INSERT INTO Tab_KOT_Bills (BillNo, PDate, FinCode, BranchId, BillAmt, PaidAmt, SetMode) VALUES (@p0, @p1, @p2, @p3, @p4, @p4, @p5)",
                bill, DateTime.Today, client["FinCode"], client["BranchId"], 472.5m, "CARD");
            Schedule("SETTELMENT", now);
            string[] before = Mails();
            try
            {
                using (PartRun run = Start())
                {
                    Assert.True(Suite.WaitFor(() => Logged("SETTELMENT").Length > 0), run.Log);
                    Thread.Sleep(2000);
                }
                Assert.Equal(new[] { "SENT" }, Logged("SETTELMENT"));
                string[] mail = Assert.Single(MailsOf(before, "SETTELMENT"));
                Assert.Contains("To: " + Suite.Rows(Suite.LocalPort, "BrisaNiaCtrl", "SELECT OTHRS FROM Tab_Client_Master").Rows[0][0], mail[0]);
                Assert.Contains("SETTELMENT  BETWEEN " + DateTime.Today.ToString("dd/MM/yyyy"), mail[1]);
                Assert.Contains("billno = " + bill + ";", mail[1]);
                Assert.Contains("setmode = CARD; bills = 1; billamt = 472.50", mail[1]);
            }
            finally
            {
                Exec("DELETE FROM Tab_KOT_Bills WHERE BillNo = @p0", bill);
            }
        }

        [Fact]
        public void RowsNotDueOrNotFlaggedTodayAndReportsAlreadyLoggedTodayAreNotSent()
        {
            Masters("Tab_Caption_Master", "Tab_Steward_Master", "Tab_Department_Master", "Tab_Group_Master");
            string now = Reset();
            Schedule("STAFF", now, today: 0);
            Schedule("DEPT", DateTime.Now.AddHours(2).ToString("HH:mm:00"));
            Schedule("GROUPS", now);
            Exec("INSERT INTO Tab_Report_Log VALUES (@p0, @p1, @p2, @p3)", DateTime.Today, "GROUPS", "SENT", "00:00:01");
            Schedule("CAPTION", now);
            string[] before = Mails();
            using (PartRun run = Start())
            {
                Assert.True(Suite.WaitFor(() => Logged("CAPTION").Length > 0), run.Log);
                Thread.Sleep(3000);
            }
            Assert.Equal(new[] { "SENT" }, Logged("CAPTION"));
            Assert.Contains("name = TAB_CAPTION_MASTER ONE", Assert.Single(MailsOf(before, "CAPTION"))[1]);
            Assert.Empty(Logged("STAFF"));
            Assert.Empty(Logged("DEPT"));
            Assert.Single(Logged("GROUPS"));
            Assert.Empty(MailsOf(before, "STAFF").Concat(MailsOf(before, "DEPT")).Concat(MailsOf(before, "GROUPS")));
        }

        [Fact]
        public void AMailThatFailsIsLoggedSentFailAndNotTriedAgainThatDay()
        {
            Masters("Tab_Caption_Master");
            string now = Reset();
            Schedule("CAPTION", now);
            string port = Suite.Rows(Suite.OnlinePort, "BrisaNiaCtrl", "SELECT SenderPort FROM Tab_Service_Ac").Rows[0][0].ToString();
            Suite.Exec(Suite.OnlinePort, "BrisaNiaCtrl", "UPDATE Tab_Service_Ac SET SenderPort = @p0", "1");
            string[] before = Mails();
            try
            {
                using (PartRun run = Start())
                {
                    Assert.True(Suite.WaitFor(() => Logged("CAPTION").Length > 0), run.Log);
                    Thread.Sleep(3000);
                    Assert.Contains("CAPTION GenerateExtract Push Mail Error", run.Log);
                }
            }
            finally
            {
                Suite.Exec(Suite.OnlinePort, "BrisaNiaCtrl", "UPDATE Tab_Service_Ac SET SenderPort = @p0", port);
            }
            Assert.Equal(new[] { "SENT-FAIL" }, Logged("CAPTION"));
            Assert.Empty(MailsOf(before, "CAPTION"));
        }
    }
}
