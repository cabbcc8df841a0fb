using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using Xunit;

namespace RalviVik.MFP.RALRIVEX.Tests
{
    /// <summary>
    /// The connector's service host (012) started as its users start it, from a copy of its build in a
    /// temporary folder (so its data file and log are the test's own), on 127.0.0.1 and the port that this
    /// test project's App.config names (ServiceHostPort, read by the proxy too: Mono's ConfigurationManager
    /// does not reload appSettings once read, so the port can't be chosen at run time).
    /// </summary>
    public sealed class ConnectorHost : IDisposable
    {
        public const string HostExe = "RalviVik.MFP.RALRIVEX.WebServiceHost.exe";
        private readonly Process m_process;
        private readonly System.Text.StringBuilder m_output = new System.Text.StringBuilder();

        public string Folder { get; private set; }
        public int Port { get; private set; }
        public string DataFile { get { return Path.Combine(Folder, "DWConnectToSolvimex.xml"); } }
        public string LogFile { get { return Path.Combine(Folder, "DWCONNECTtoSolvimex.log"); } }
        public string Output { get { lock (m_output) return m_output.ToString(); } }

        public ConnectorHost()
        {
            // The build folder (xunit may run a shadow copy of the test assembly elsewhere).
            string bin = Path.GetDirectoryName(new Uri(typeof(ConnectorHost).Assembly.CodeBase).LocalPath);
            Folder = Path.Combine(Path.GetTempPath(), "mfp-host-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            foreach (string file in Directory.GetFiles(bin, "RalviVik.*"))
            {
                File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
            }
            Port = int.Parse(ConfigurationManager.AppSettings["ServiceHostPort"]);

            // The host's own app.config, with the tests' port.
            string config = Path.Combine(Folder, HostExe + ".config");
            XmlDocument doc = new XmlDocument();
            doc.Load(config);
            ((XmlElement)doc.SelectSingleNode("//appSettings/add[@key='ServiceHostPort']")).SetAttribute("value", Port.ToString());
            doc.Save(config);

            ProcessStartInfo start = new ProcessStartInfo("mono", HostExe);
            start.WorkingDirectory = Folder;
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            m_process = Process.Start(start);
            m_process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (m_output) m_output.AppendLine(e.Data); };
            m_process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (m_output) m_output.AppendLine(e.Data); };
            m_process.BeginOutputReadLine();
            m_process.BeginErrorReadLine();
            WaitFor("Listening on", 30);
        }

        /// <summary>Waits until the host has written the text, or fails.</summary>
        public void WaitFor(string text, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!Output.Contains(text))
            {
                Assert.False(m_process.HasExited && !Output.Contains(text), "host exited: " + Output);
                Assert.True(DateTime.Now < end, "host did not write '" + text + "': " + Output);
                System.Threading.Thread.Sleep(50);
            }
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            RalviVik.MFP.RALRIVEX.ChannelFactory.ChannelFactory.destroyChannel();
            try
            {
                // Enter stops the host, which closes the service host.
                m_process.StandardInput.WriteLine();
                if (!m_process.WaitForExit(10000))
                {
                    m_process.Kill();
                }
            }
            catch (InvalidOperationException)
            {
            }
            m_process.Dispose();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
