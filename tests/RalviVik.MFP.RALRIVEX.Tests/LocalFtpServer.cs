using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace RalviVik.MFP.RALRIVEX.Tests
{
    /// <summary>
    /// Debian's python3-pyftpdlib serving a temporary folder on 127.0.0.1 and a free port, for anonymous
    /// users and for one user with a password (both may write).
    /// </summary>
    public sealed class LocalFtpServer : IDisposable
    {
        public const string User = "scanner";
        public const string Password = "scan-pass";
        private const string Script =
            "import sys\n" +
            "from pyftpdlib.authorizers import DummyAuthorizer\n" +
            "from pyftpdlib.handlers import FTPHandler\n" +
            "from pyftpdlib.servers import FTPServer\n" +
            "a = DummyAuthorizer()\n" +
            "a.add_user(sys.argv[3], sys.argv[4], sys.argv[2], perm='elradfmw')\n" +
            "a.add_anonymous(sys.argv[2], perm='elradfmw')\n" +
            "FTPHandler.authorizer = a\n" +
            "FTPServer(('127.0.0.1', int(sys.argv[1])), FTPHandler).serve_forever()\n";
        private readonly Process m_process;

        public string Root { get; private set; }
        public int Port { get; private set; }
        public string Uri { get { return "ftp://127.0.0.1/"; } }

        public LocalFtpServer()
        {
            Root = Path.Combine(Path.GetTempPath(), "mfp-ftp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
            Port = ConnectorHost.FreePort();
            // The script sits beside Root, not inside it, so the server does not serve it.
            string script = Path.Combine(Root + "-server.py");
            File.WriteAllText(script, Script);
            ProcessStartInfo start = new ProcessStartInfo("/usr/bin/python3",
                "\"" + script + "\" " + Port + " \"" + Root + "\" " + User + " " + Password);
            start.UseShellExecute = false;
            // Both streams are redirected and read asynchronously, so the child never blocks on a
            // full pipe.
            start.RedirectStandardError = true;
            start.RedirectStandardOutput = true;
            m_process = Process.Start(start);
            m_process.BeginErrorReadLine();
            m_process.BeginOutputReadLine();
            // Polls for up to 15 seconds and gives up at once if the process has exited, for
            // example when python3 or pyftpdlib is missing.
            DateTime end = DateTime.Now.AddSeconds(15);
            while (true)
            {
                try
                {
                    using (TcpClient client = new TcpClient("127.0.0.1", Port)) { break; }
                }
                catch (SocketException)
                {
                    if (DateTime.Now > end || m_process.HasExited) throw new InvalidOperationException("FTP server did not start");
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when the process has already exited; that is
            // swallowed.
            try { m_process.Kill(); m_process.WaitForExit(5000); } catch (InvalidOperationException) { }
            m_process.Dispose();
            try { File.Delete(Root + "-server.py"); Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
