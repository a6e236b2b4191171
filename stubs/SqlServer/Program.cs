// Stand-in for SQL Server (no SQL Server can be had on these machines).
// One process = one SQL Server instance: it listens for TDS 7.4 on a port and runs each statement that
// System.Data.SqlClient sends on one PostgreSQL database through Npgsql. A SQL Server database (the
// connection's Initial Catalog, or the first part of Db.dbo.T) is a PostgreSQL schema of that name in lower
// case; the T-SQL is rewritten by Rewrite.cs or served by the functions of tsql_compat.sql.
// Usage: dotnet SqlServer.dll <tdsPort> "<npgsql connection string>"
using System.Net;
using System.Net.Sockets;
using Npgsql;

namespace SqlServerStandIn;

static class Program
{
    public static string PgConnectionString;
    public static string ServerName;
    public static bool Trace = Environment.GetEnvironmentVariable("TDS_TRACE") == "1";

    static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: dotnet SqlServer.dll <tdsPort> \"<npgsql connection string>\"");
            return 2;
        }
        int port = int.Parse(args[0]);
        PgConnectionString = args[1] + ";Pooling=false";
        ServerName = "127.0.0.1," + port;
        using (var con = new NpgsqlConnection(PgConnectionString)) { con.Open(); CreateCompatFunctions(con); }

        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on {ServerName}, PostgreSQL: {new NpgsqlConnectionStringBuilder(PgConnectionString).Database}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }

    /// <summary>Creates the T-SQL built-ins (tsql_compat.sql) in the public schema of the instance's database
    /// (at start, and again when a reload of the database has dropped them).</summary>
    public static void CreateCompatFunctions(NpgsqlConnection con)
    {
        string sql = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "tsql_compat.sql"));
        using var cmd = new NpgsqlCommand("SELECT pg_advisory_lock(1433); " + sql + "; SELECT pg_advisory_unlock(1433);", con);
        cmd.ExecuteNonQuery();
    }
}
