/*
 * Runs WAPSync.exe against a local HTTP gateway and compares the request targets the gateway
 * recorded with those the message rows should produce. Messages points the WAP template at the
 * gateway and replaces every row in the message table; Run notes the gateway log's length, starts
 * the service, waits until the given rows are marked sent, then reads only the lines appended
 * since. The expected targets show the template's mynum, mysms and tmpid replaced by the number,
 * the escaped text and the template id or link.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Services.Tests
{
    /// <summary>006 WAPSync run as a service against the stand-ins: today's unsent messages go through the gateway
    /// (stubs/WhatsAppGateway on GATEWAY_PORT, default 8085, recording to GATEWAY_LOG).</summary>
    public class Part006_SendTests
    {
        /// <summary>
        /// Base address of the gateway; port from GATEWAY_PORT, else 8085.
        /// </summary>
        static readonly string Gateway = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("GATEWAY_PORT") ?? "8085");
        static readonly string GatewayLog = Environment.GetEnvironmentVariable("GATEWAY_LOG") ?? "/tmp/BrisaNia/Gateway/requests.log";
        static readonly DateTime Today = DateTime.Today;

        static int Exec(string sql, params object[] args)
        {
            return Suite.Exec(Suite.LocalPort, "BrisaNiaCtrl", sql, args);
        }

        /// <summary>
        /// The stored URL keeps the placeholders mynum, mysms and tmpid; pointing it at port 1
        /// makes every request fail.
        /// </summary>
        static void Template(string gateway)
        {
            Exec("UPDATE Tab_Sub_Config SET SenderAdd = @p0 WHERE SlNo = 'WAP'", gateway + "/send?mobile=mynum&text=mysms&template=tmpid");
        }

        /// <summary>The WAP template on the gateway, and only these messages: slno, date, message, mobile, link or template id, type, sent.</summary>
        static void Messages(params object[][] rows)
        {
            Template(Gateway);
            Exec("DELETE FROM Tab_Message_Hub");
            foreach (object[] r in rows)
                Exec("INSERT INTO Tab_Message_Hub (slno, PDate, Message, MobNo, TmpId, MsgType, IsSend) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", r);
        }

        /// <summary>
        /// Reads the first row for slno, so the row must exist; only IsSend = 1 counts as sent.
        /// </summary>
        static bool Sent(int slno)
        {
            return Convert.ToInt32(Suite.Rows(Suite.LocalPort, "BrisaNiaCtrl", "SELECT IsSend FROM Tab_Message_Hub WHERE slno = @p0", slno).Rows[0][0]) == 1;
        }

        /// <summary>Starts 006 with the vendor, waits until the rows are marked sent and some ticks more, stops it;
        /// returns the request targets the gateway recorded meanwhile.</summary>
        static string[] Run(string vendor, params int[] sent)
        {
            // Byte offset of the log's current end, or 0 when the file does not exist yet, so
            // earlier requests are skipped.
            long from = File.Exists(GatewayLog) ? new FileInfo(GatewayLog).Length : 0;
            using (PartRun run = new PartRun("006_WAPSync", "WAPSync.exe", new Dictionary<string, string> { { "VENDOR", vendor } }))
            {
                Assert.True(Suite.WaitFor(() => sent.All(Sent)), run.Log);
                System.Threading.Thread.Sleep(2000);
            }
            // FileShare.ReadWrite lets the log be read while the gateway may still hold it open.
            using (FileStream fs = new FileStream(GatewayLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                fs.Seek(from, SeekOrigin.Begin);
                // Field index 1 of each space-separated line is taken as the request target.
                return new StreamReader(fs).ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(r => r.Split(' ')[1]).ToArray();
            }
        }

        /// <summary>
        /// Logo image parameter built from the trimmed LICNO of the first client row plus ".png".
        /// </summary>
        static string Logo()
        {
            return "&img1=https://elrorio.example/images/client/North/"
                + Suite.Rows(Suite.LocalPort, "BrisaNiaCtrl", "SELECT LICNO FROM Tab_Client_Master").Rows[0][0].ToString().Trim() + ".png";
        }

        [Fact]
        public void SendsTodaysMessagesThroughTheGatewayWithTheTextEncodedAndMarksThemSent()
        {
            // Row 2's text checks escaping: space becomes %20, & %26, # %23 and + %2B.
            Messages(new object[] { 1, Today, "Welcome", "9876543210", "T7", 1, 0 },
                new object[] { 2, Today, "Fish & Chips #2 + tea", "9876543211", "T8", 1, 0 });
            Assert.Equal(new[] {
                "/send?mobile=9876543210&text=Welcome&template=T7" + Logo(),
                "/send?mobile=9876543211&text=Fish%20%26%20Chips%20%232%20%2B%20tea&template=T8" + Logo() },
                Run("WhatsAppPush", 1, 2));
        }

        [Fact]
        public void OnlyTodaysUnsentMessagesWithTenDigitNumbersGoWithTheirPdfOrImageLink()
        {
            // Rows 1 (nine-digit number), 4 (yesterday) and 5 (already sent) produce no request;
            // types 5, 18, 20 and 21 test how the link is attached.
            Messages(new object[] { 1, Today, "Short", "987654321", "T1", 1, 0 },
                new object[] { 2, Today, "Bill", "9876543210", "http://files.example/b2.pdf", 5, 0 },
                new object[] { 3, Today, "Menu", "9876543211", "http://files.example/m3.png", 20, 0 },
                new object[] { 4, Today.AddDays(-1), "Old", "9876543212", "T4", 1, 0 },
                new object[] { 5, Today, "Done", "9876543213", "T5", 1, 1 },
                new object[] { 6, Today, "Card", "9876543214", "http://files.example/c6.png", 18, 0 },
                new object[] { 7, Today, "Plan", "9876543215", "http://files.example/p7.pdf", 21, 0 });

            // Type 5 adds &pdf= and the logo, 20 and 21 add &img1= with the link and no logo, and
            // 18 adds only the logo.
            Assert.Equal(new[] {
                "/send?mobile=9876543210&text=Bill&template=http://files.example/b2.pdf&pdf=http://files.example/b2.pdf" + Logo(),
                "/send?mobile=9876543211&text=Menu&template=http://files.example/m3.png&img1=http://files.example/m3.png",
                "/send?mobile=9876543214&text=Card&template=http://files.example/c6.png" + Logo(),
                "/send?mobile=9876543215&text=Plan&template=http://files.example/p7.pdf&img1=http://files.example/p7.pdf" },
                Run("WhatsAppPush", 2, 3, 6, 7));
            // The skipped rows stay unsent; row 5 was already sent when inserted.
            Assert.False(Sent(1));
            Assert.False(Sent(4));
        }

        [Fact]
        public void AFailedRequestLeavesTheMessageUnsent()
        {
            Messages(new object[] { 1, Today, "Welcome", "9876543210", "T7", 1, 0 });
            Template("http://127.0.0.1:1");
            try
            {
                using (PartRun run = new PartRun("006_WAPSync", "WAPSync.exe"))
                    Assert.True(run.WaitForLog("Sending Push WAPSync Function Err"), run.Log);
                Assert.False(Sent(1));
            }
            finally
            {
                // Restores the gateway template for the other tests.
                Template(Gateway);
            }
        }

        [Fact]
        public void EasyVendorRequestsTheStoredUrlWithItsLink()
        {
            // With the EASY vendor the Message column holds the full URL; the request is that URL
            // plus &pdf= for type 5 or &img1= for type 19, with no logo.
            Messages(new object[] { 1, Today, Gateway + "/easy?to=9876543210&msg=Bill", "9876543210", "http://files.example/b1.pdf", 5, 0 },
                new object[] { 2, Today, Gateway + "/easy?to=9876543211&msg=Menu", "9876543211", "http://files.example/m2.png", 19, 0 });

            Assert.Equal(new[] {
                "/easy?to=9876543210&msg=Bill&pdf=http://files.example/b1.pdf",
                "/easy?to=9876543211&msg=Menu&img1=http://files.example/m2.png" },
                Run("EASY", 1, 2));
        }
    }
}
