// Stand-in for SQL Server: BACKUP DATABASE. The backup of a database (a PostgreSQL schema of the instance's
// PostgreSQL database) is its schema and rows as pg_dump writes them (plain SQL), into the file the statement names.
using System.Diagnostics;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServerStandIn;

static class BackupDatabase
{
    /// <summary>Runs "BACKUP DATABASE Db|@db TO DISK = 'file'|@file" (sig: the statement's tokens without whitespace;
    /// values/names: sp_executesql's parameters). A Windows path X:\a\b.bak is written to /a/b.bak (the drive letter
    /// drops, backslashes become slashes). Like SQL Server, the folder must exist; an existing file is replaced.</summary>
    public static void Run(Session session, List<Tok> sig, List<object> values, Dictionary<string, int> names)
    {
        int disk = sig.FindIndex(x => x.Is("DISK"));
        if (sig.Count < 3 || !sig[1].Is("DATABASE") || disk < 0 || disk + 2 >= sig.Count)
            throw new NotSupportedException("Only BACKUP DATABASE name TO DISK = file is served by this stand-in");
        string db = Value(sig[2], values, names), file = Value(sig[disk + 2], values, names);
        file = Regex.Replace(file, @"^[A-Za-z]:", "").Replace('\\', '/');

        var pg = new NpgsqlConnectionStringBuilder(Program.PgConnectionString);
        var psi = new ProcessStartInfo("pg_dump") { RedirectStandardError = true, UseShellExecute = false };
        foreach (string arg in new[] { "-h", pg.Host, "-p", pg.Port.ToString(), "-U", pg.Username, "-d", pg.Database,
                                       "--strict-names", "-n", "\"" + db.ToLowerInvariant().Replace("\"", "") + "\"", "-f", file })
            psi.ArgumentList.Add(arg);
        psi.Environment["PGPASSWORD"] = pg.Password ?? "";
        using var dump = Process.Start(psi);
        string error = dump.StandardError.ReadToEnd();
        dump.WaitForExit();
        if (dump.ExitCode == 0) return;
        throw new InvalidOperationException(error.Contains("no matching schemas")
            ? $"Database '{db}' does not exist. Make sure that the name is entered correctly. BACKUP DATABASE is terminating abnormally."
            : $"Cannot open backup device '{file}'. BACKUP DATABASE is terminating abnormally. {error.Trim()}");
    }

    /// <summary>A name, a 'string' or a @parameter's value.</summary>
    static string Value(Tok t, List<object> values, Dictionary<string, int> names) => t.Kind switch
    {
        K.Var when names.TryGetValue(t.Text[1..].ToLowerInvariant(), out int n) => Convert.ToString(values[n - 1]),
        K.Var => throw new NotSupportedException($"Must declare the scalar variable \"{t.Text}\"."),
        K.Str => t.Text[1..^1].Replace("''", "'"),
        _ => t.Text.Trim('"'),
    };
}
