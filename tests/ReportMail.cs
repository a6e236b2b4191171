using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Services.Tests
{
    /// <summary>
    /// The report mailers' (004, 005) schedule, log and mail as the tests read them: Tab_Report_Schedular and
    /// Tab_Report_Log in the part's database, the mails the mail stand-in stored (MAIL_DIR).
    /// </summary>
    public sealed class ReportMail
    {
        static readonly string MailFolder = Environment.GetEnvironmentVariable("MAIL_DIR") ?? "/tmp/BrisaNia/Mail/";
        readonly string catalog;

        public ReportMail(string catalog)
        {
            this.catalog = catalog;
        }

        public int Exec(string sql, params object[] args)
        {
            return Suite.Exec(Suite.LocalPort, catalog, sql, args);
        }

        /// <summary>A fresh schedule and log; returns the time that is due now, with time left in the minute to start and send.</summary>
        public string Reset()
        {
            Exec("DELETE FROM Tab_Report_Schedular");
            Exec("DELETE FROM Tab_Report_Log");
            if (DateTime.Now.Second > 40) Thread.Sleep((61 - DateTime.Now.Second) * 1000);
            return DateTime.Now.ToString("HH:mm:00");
        }

        /// <summary>A schedule row whose today's flag is the one given (the other days 1).</summary>
        public void Schedule(string name, string time, int today = 1)
        {
            object[] args = new object[9];
            args[0] = name;
            for (int d = 0; d < 7; d++) args[1 + d] = d == ((int)DateTime.Today.DayOfWeek + 6) % 7 ? today : 1;
            args[8] = time;
            Exec("INSERT INTO Tab_Report_Schedular (RptId, Mon, Tue, Wed, Thu, Fri, Sat, Sun, RptTime) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)", args);
        }

        public string[] Logged(string name)
        {
            return Suite.Rows(Suite.LocalPort, catalog, "SELECT Status FROM Tab_Report_Log WHERE RptId = @p0 AND PDate = @p1", name, DateTime.Today)
                .Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        public string[] Mails()
        {
            return Directory.Exists(MailFolder) ? Directory.GetFiles(MailFolder, "*.eml") : new string[0];
        }

        /// <summary>The new mails whose subject ends in _name: each one's text and its PDF's text.</summary>
        public List<string[]> MailsOf(string[] before, string name)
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
    }
}
