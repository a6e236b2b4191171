// Stand-in for the mail server the report mailers (004 RPT_SYNC_FOM, 005 RPT_SYNC_POS) send through.
// A local SMTP server (the NuGet package SmtpServer) on 127.0.0.1 that offers STARTTLS and AUTH
// PLAIN/LOGIN, accepts any user and password, and stores each message as sent (headers, body and
// attachments, MIME as received) in one .eml file under a folder.
//
// Usage: SmtpStandIn [port] [mail folder] [certificate .pem] [key .pem]
//   defaults: 2525, /tmp/BrisaNia/Mail/, /tmp/BrisaNia/SmtpCert/cert.pem, /tmp/BrisaNia/SmtpCert/key.pem
// start.sh beside this file makes the certificate and has this machine (and Mono) trust it.
using System;
using System.Buffers;
using System.IO;
using System.Net;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using SmtpServer;
using SmtpServer.Authentication;
using SmtpServer.ComponentModel;
using SmtpServer.Protocol;
using SmtpServer.Storage;

namespace SmtpStandIn
{
    public static class Program
    {
#pragma warning disable SYSLIB0039 // TLS 1.0/1.1: what the Mono client of the suite speaks
        private const SslProtocols LegacyAndCurrentTls = SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12 | SslProtocols.Tls13;
#pragma warning restore SYSLIB0039

        public static async Task Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 2525;
            string folder = args.Length > 1 ? args[1] : "/tmp/BrisaNia/Mail/";
            string certPem = args.Length > 2 ? args[2] : "/tmp/BrisaNia/SmtpCert/cert.pem";
            string keyPem = args.Length > 3 ? args[3] : "/tmp/BrisaNia/SmtpCert/key.pem";
            Directory.CreateDirectory(folder);

            var certificate = X509Certificate2.CreateFromPemFile(certPem, keyPem);
            var options = new SmtpServerOptionsBuilder()
                .ServerName("localhost")
                .Endpoint(e => e
                    .Endpoint(new IPEndPoint(IPAddress.Loopback, port))
                    .Certificate(certificate)
                    // Mono's SmtpClient asks for TLS 1.0 only (SslProtocols.Default) after STARTTLS.
                    .SupportedSslProtocols(LegacyAndCurrentTls)
                    .AllowUnsecureAuthentication(false)
                    .AuthenticationRequired(false))
                .Build();

            var services = new ServiceProvider();
            services.Add(new FolderMessageStore(folder));
            services.Add(new AnyUserAuthenticator());

            var server = new SmtpServer.SmtpServer(options, services);
            Console.WriteLine("SMTP stand-in on 127.0.0.1:" + port + ", storing mail in " + folder);
            using var stop = new CancellationTokenSource();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Cancel();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Cancel(); };
            try { await server.StartAsync(stop.Token); }
            catch (OperationCanceledException) { }
        }
    }

    // This is a local stand-in: every user name and password is accepted.
    public sealed class AnyUserAuthenticator : IUserAuthenticator
    {
        public Task<bool> AuthenticateAsync(ISessionContext context, string user, string password, CancellationToken cancellationToken)
        {
            return Task.FromResult(true);
        }
    }

    // Writes each message, as the client sent it, to <folder>/<time>-<n>.eml (written under a temporary
    // name and renamed, so a reader never sees half a message).
    public sealed class FolderMessageStore : MessageStore
    {
        private readonly string folder;
        private static int count;

        public FolderMessageStore(string folder) { this.folder = folder; }

        public override async Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction, ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
        {
            string name = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Interlocked.Increment(ref count).ToString("D4");
            string temp = Path.Combine(folder, "." + name + ".tmp");
            using (var file = File.Create(temp))
            {
                foreach (var segment in buffer)
                    await file.WriteAsync(segment, cancellationToken);
            }
            File.Move(temp, Path.Combine(folder, name + ".eml"));
            Console.WriteLine("stored " + name + ".eml from " + transaction.From.User + "@" + transaction.From.Host
                + " to " + transaction.To.Count + " recipient(s); tls=" + context.Pipe.IsSecure
                + " auth=" + (context.Authentication.IsAuthenticated ? context.Authentication.User : "-"));
            return SmtpResponse.Ok;
        }
    }
}
