using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Services.Tests
{
    public class Part002_BackupTests
    {
        /// <summary>
        /// Taken once for the class; backup files are named by it, e.g. HotelDb_20052024.bak.
        /// </summary>
        static readonly string Day = DateTime.Now.ToString("ddMMyyyy");

        static Dictionary<string, string> Settings(string folder, string dbs)
        {
            return new Dictionary<string, string> { { "BackupDbs", dbs }, { "BackupPath", folder }, { "milisec", "1000" } };
        }

        static string NewFolder()
        {
            // A fresh folder per test, ending in "/" because backup paths are built as folder +
            // name.
            return Path.Combine(Path.GetTempPath(), "BrisaNiaTest", "002_backup_" + Guid.NewGuid().ToString("N")) + "/";
        }

        [Fact]
        public void StartBacksUpEachListedDatabaseOnceThatDayAndRecordsEachOnTheRemote()
        {
            string folder = NewFolder();
            string client = Suite.Rows(Suite.LocalPort, "BrisaNiaCtrl", "SELECT ClinetName FROM Tab_Client_Master").Rows[0][0].ToString();
            string log;
            using (PartRun run = new PartRun("002_DBBACKUP", "DB_BACKUP.exe", Settings(folder, "BrisaNiaCtrl,HotelDb")))
            {
                Assert.True(run.WaitForLog("Backup Of HotelDb Recorded On Remote Server"), run.Log);
                // Leaves time for a repeat backup to show up, which the Single checks below would
                // catch.
                Thread.Sleep(3000);
                log = run.Log;
            }

            // Once a day: the run must not back up the same database again.
            Assert.Single(Regex.Matches(log, Regex.Escape("Backup Of BrisaNiaCtrl Taken To " + folder + "BrisaNiaCtrl_" + Day + ".bak")));
            Assert.Single(Regex.Matches(log, "Backup Of HotelDb Taken To "));
            string ctrl = File.ReadAllText(folder + "BrisaNiaCtrl_" + Day + ".bak");
            Assert.Contains("CREATE TABLE brisaniactrl.tab_client_master", ctrl);
            Assert.Contains(client, ctrl);
            Assert.Contains("CREATE TABLE hoteldb.", File.ReadAllText(folder + "HotelDb_" + Day + ".bak"));
            Assert.Equal(1, Suite.Rows(Suite.OnlinePort, "BrisaNiaCtrl", "SELECT DbName FROM Tab_Backup_Log WHERE BkpFile = @p0", folder + "HotelDb_" + Day + ".bak").Rows.Count);
        }

        [Fact]
        public void WhenTheRemoteCannotBeReachedTheBackupIsStillTakenAndTheFailureLogged()
        {
            string folder = NewFolder();
            Dictionary<string, string> settings = Settings(folder, "HotelDb");
            // Port 1 on this machine is expected to refuse connections; the 5 s timeout keeps each
            // attempt short within the 90 s wait.
            settings["rmt"] = "Data Source=127.0.0.1,1;Initial Catalog=BrisaNiaCtrl;User ID=sa;Password=sa;Connect Timeout=5";
            using (PartRun run = new PartRun("002_DBBACKUP", "DB_BACKUP.exe", settings))
            {
                Assert.True(run.WaitForLog("Backup Of HotelDb Could Not Be Recorded On Remote Server", 90), run.Log);
                Assert.Contains("Backup Of HotelDb Taken To ", run.Log);
            }
            Assert.Contains("CREATE TABLE hoteldb.", File.ReadAllText(folder + "HotelDb_" + Day + ".bak"));
        }

        [Fact]
        public void TheFirstMessageAfterTodaysLogFileIsGoneIsKept()
        {
            Dictionary<string, string> settings = Settings(NewFolder(), "HotelDb");
            settings["milisec"] = "60000";
            PartRun run = new PartRun("002_DBBACKUP", "DB_BACKUP.exe", settings);
            using (run)
            {
                Assert.True(run.WaitForLog("Backup Of HotelDb Recorded On Remote Server"), run.Log);
                // Today's log file is removed while the service runs; the stop message must start
                // a new one and be kept.
                foreach (string file in Directory.GetFiles(run.LogFolder)) File.Delete(file);
            }
            Assert.Contains("Processing OnStop Request..", run.Log);
        }

        [Fact]
        public void WithAMistypedLocalConnectionStringEachBackupIsLoggedAsFailed()
        {
            Dictionary<string, string> settings = Settings(NewFolder(), "BrisaNiaCtrl,HotelDb");
            // "User Name" is not a SqlClient keyword (it expects "User ID"), so every local
            // connection fails.
            settings["CTRL"] = "Data Source=127.0.0.1,1433;Initial Catalog=BrisaNiaCtrl;User Name=sa;Password=sa";
            using (PartRun run = new PartRun("002_DBBACKUP", "DB_BACKUP.exe", settings))
            {
                Assert.True(run.WaitForLog("Backup Of HotelDb Failed", 30), run.Log);
                Assert.Contains("Backup Of BrisaNiaCtrl Failed", run.Log);
            }
        }
    }
}
