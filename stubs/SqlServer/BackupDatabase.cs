// Stand-in for SQL Server: BACKUP DATABASE. The place where the backup of a database (a PostgreSQL schema)
// to the file the statement names is served; not served yet.
namespace SqlServerStandIn;

static class BackupDatabase
{
    /// <summary>Runs "BACKUP DATABASE [Db] TO DISK = 'file' ..." (sig: the statement's tokens without whitespace).</summary>
    public static void Run(Session session, List<Tok> sig) =>
        throw new NotSupportedException("BACKUP DATABASE is not served by this stand-in yet");
}
