using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using Xunit;

// The parts share the stand-ins' databases, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Services.Tests
{
    /// <summary>
    /// Test helpers: the repository's paths, SQL against the SQL Server stand-in's instances (the ports that
    /// .ci/run and start.sh start, or MSSQL_LOCAL_PORT / MSSQL_ONLINE_PORT), and a part's program run as its
    /// users run it.
    /// </summary>
    public static class Suite
    {
        public static readonly string Root = FindRoot();
        public static readonly int LocalPort = Port("MSSQL_LOCAL_PORT", 1433);
        public static readonly int OnlinePort = Port("MSSQL_ONLINE_PORT", 1434);
        public static readonly string Today = DateTime.Now.ToString("MM/dd/yyyy");

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Services.sln"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        static int Port(string name, int port)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? port : int.Parse(value);
        }

        public static string ConnectionString(int port, string catalog)
        {
            return "Data Source=127.0.0.1," + port + ";Initial Catalog=" + catalog + ";User ID=sa;Password=sa;Connect Timeout=30";
        }

        /// <summary>Runs a statement; the arguments are passed as @p0, @p1, …</summary>
        public static int Exec(int port, string catalog, string sql, params object[] args)
        {
            using (SqlConnection con = new SqlConnection(ConnectionString(port, catalog)))
            using (SqlCommand cmd = Command(con, sql, args))
            {
                con.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        public static DataTable Rows(int port, string catalog, string sql, params object[] args)
        {
            DataTable dt = new DataTable();
            using (SqlConnection con = new SqlConnection(ConnectionString(port, catalog)))
            using (SqlDataAdapter da = new SqlDataAdapter(Command(con, sql, args)))
                da.Fill(dt);
            return dt;
        }

        static SqlCommand Command(SqlConnection con, string sql, object[] args)
        {
            SqlCommand cmd = new SqlCommand(sql, con);
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
            return cmd;
        }

        public static bool WaitFor(Func<bool> done, int seconds = 60)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.Elapsed.TotalSeconds < seconds)
            {
                if (done()) return true;
                Thread.Sleep(250);
            }
            return done();
        }
    }

    /// <summary>
    /// A part's exe, built by the solution, started from a copy of its output folder with its own config
    /// (settings and connection strings changed as a test asks, the instances' ports as the suite runs them, LogFile in the copy):
    /// services under mono-service --no-daemon, programs under mono. Dispose stops it (SIGTERM: OnStop runs).
    /// </summary>
    public sealed class PartRun : IDisposable
    {
        public readonly string Folder;
        public readonly string LogFolder;
        readonly Process process;

        public PartRun(string part, string exe, IDictionary<string, string> settings = null, bool service = true, params string[] args)
        {
            string built = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/').Replace(Path.Combine(Suite.Root, "tests"), Path.Combine(Suite.Root, part));
            Folder = Path.Combine(Path.GetTempPath(), "BrisaNiaTest", part + "_" + Guid.NewGuid().ToString("N"));
            LogFolder = Path.Combine(Folder, "logs") + "/";
            Directory.CreateDirectory(LogFolder);
            foreach (string file in Directory.GetFiles(built)) File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
            Configure(Path.Combine(Folder, exe + ".config"), settings ?? new Dictionary<string, string>());

            ProcessStartInfo psi = service
                ? new ProcessStartInfo("mono-service", "--no-daemon -l:" + Path.Combine(Folder, "run.lock") + " " + Path.Combine(Folder, exe))
                : new ProcessStartInfo("mono", Path.Combine(Folder, exe) + " " + string.Join(" ", args));
            psi.WorkingDirectory = Folder;
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            process = Process.Start(psi);
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        void Configure(string config, IDictionary<string, string> settings)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(config);
            settings["LogFile"] = LogFolder;
            foreach (XmlElement add in doc.SelectNodes("/configuration/appSettings/add"))
                if (settings.ContainsKey(add.GetAttribute("key"))) add.SetAttribute("value", settings[add.GetAttribute("key")]);
            foreach (XmlElement add in doc.SelectNodes("/configuration/connectionStrings/add"))
                add.SetAttribute("connectionString", (settings.ContainsKey(add.GetAttribute("name")) ? settings[add.GetAttribute("name")] : add.GetAttribute("connectionString"))
                    .Replace("127.0.0.1,1433;", "127.0.0.1," + Suite.LocalPort + ";")
                    .Replace("127.0.0.1,1434;", "127.0.0.1," + Suite.OnlinePort + ";"));
            doc.Save(config);
        }

        /// <summary>Every log file the run wrote, joined.</summary>
        public string Log
        {
            get { return string.Join("\n", Directory.GetFiles(LogFolder).Select(f => File.ReadAllText(f))); }
        }

        public bool WaitForLog(string text, int seconds = 60)
        {
            return Suite.WaitFor(() => Log.Contains(text), seconds);
        }

        /// <summary>For a program (not a service): waits for it to end and returns its exit code.</summary>
        public int Wait(int seconds = 120)
        {
            if (!process.WaitForExit(seconds * 1000)) { process.Kill(); throw new TimeoutException("program did not end"); }
            return process.ExitCode;
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                Process.Start("kill", "-TERM " + process.Id).WaitForExit();
                if (!process.WaitForExit(20000)) process.Kill();
            }
        }
    }
}
