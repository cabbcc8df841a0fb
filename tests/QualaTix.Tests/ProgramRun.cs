using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace QualaTix.Tests
{
    /// <summary>What a run of the program showed: each message box (caption, then text) and the
    /// texts of the main form's labels when it was done.</summary>
    [Serializable]
    public class ProgramResult
    {
        public List<string> Messages = new List<string>();
        public Dictionary<string, string> Labels = new Dictionary<string, string>();
        public bool TimedOut;
    }

    /// <summary>
    /// Starts QualaTix as the desktop program does (command, sync GUID, desktop GUID, data folder,
    /// program folder and, for the SYNC commands, max note ID, max category ID and version) in a
    /// mono process of its own: this test exe, copied with the program into a temp folder whose
    /// QualaTix.Tests.exe.config points the SyncCom endpoint at the given port on 127.0.0.1, runs
    /// SyncerApp.Main on that command line. Message boxes are answered with their default button,
    /// UploadForm's Upload button is clicked once it is enabled.
    /// </summary>
    public static class ProgramRun
    {
        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static ProgramResult Start(int port, params string[] args)
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "QualaTix.Tests.run." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                foreach (string file in Directory.GetFiles(baseDir))
                {
                    if (file.EndsWith(".dll") || file.EndsWith(".exe"))
                    {
                        File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
                    }
                }
                string exe = Path.Combine(dir, Path.GetFileName(typeof(ProgramRunner).Assembly.Location));
                File.WriteAllText(exe + ".config", File.ReadAllText(Path.Combine(baseDir, "QualaTix.exe.config"))
                    .Replace("127.0.0.1:8731", "127.0.0.1:" + port));
                string resultFile = Path.Combine(dir, "result.bin");
                ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + string.Join("\" \"", args) + "\"")
                {
                    UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = dir
                };
                start.EnvironmentVariables[ProgramRunner.ResultFileVariable] = resultFile;
                using (Process process = Process.Start(start))
                {
                    Task<string> output = process.StandardOutput.ReadToEndAsync();
                    Task<string> error = process.StandardError.ReadToEndAsync();
                    if (!process.WaitForExit(90000))
                    {
                        process.Kill();
                        process.WaitForExit(10000);
                        return new ProgramResult { TimedOut = true };
                    }
                    process.WaitForExit();
                    if (!File.Exists(resultFile))
                    {
                        throw new InvalidOperationException("QualaTix ended with " + process.ExitCode + " and no result: "
                            + output.Result + error.Result);
                    }
                    using (FileStream stream = File.OpenRead(resultFile))
                    {
                        return (ProgramResult)new BinaryFormatter().Deserialize(stream);
                    }
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }

    /// <summary>The child process's side: the command line is the program's own, the result file is
    /// named by an environment variable.</summary>
    public class ProgramRunner
    {
        public const string ResultFileVariable = "QUALATIX_TESTS_RESULT";
        private readonly ProgramResult result = new ProgramResult();
        private Form mainForm;

        public static void Main(string[] args)
        {
            ProgramResult result = new ProgramRunner().Run();
            using (FileStream stream = File.Create(Environment.GetEnvironmentVariable(ResultFileVariable)))
            {
                new BinaryFormatter().Serialize(stream, result);
            }
            // A UI thread that timed out is still running: end the process anyway.
            Environment.Exit(0);
        }

        public ProgramResult Run()
        {
            Thread ui = new Thread(RunProgram);
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            if (!ui.Join(TimeSpan.FromSeconds(60)))
            {
                result.TimedOut = true;
            }
            return result;
        }

        // The program's start: SyncerApp.Main reads this process's command line.
        private void RunProgram()
        {
            // As on Windows under a debugger: a control set from a thread other than its own throws.
            Control.CheckForIllegalCrossThreadCalls = true;
            System.Windows.Forms.Timer watch = new System.Windows.Forms.Timer { Interval = 100 };
            watch.Tick += (s, e) => Watch();
            watch.Start();
            typeof(SyncerApp).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            watch.Stop();
            if (mainForm != null)
            {
                ReadLabels(mainForm);
            }
        }

        private void Watch()
        {
            foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
            {
                if (form.GetType().Name.Contains("MessageBox"))
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    result.Messages.Add(form.Text + ": " + (text != null ? text.GetValue(form) : string.Empty));
                    form.Close();
                    return;
                }
                if (form is ValidateForm)
                {
                    mainForm = form;
                    Button ok = (Button)form.Controls.Find("btnOK", true)[0];
                    if (ok.Enabled)
                    {
                        ReadLabels(form);
                        ok.PerformClick();
                        return;
                    }
                }
                else if (mainForm == null)
                {
                    mainForm = form;
                }
                if (form is UploadForm)
                {
                    // read while it is shown: the upload's end closes it
                    ReadLabels(form);
                    Button upload = (Button)form.Controls.Find("btnUpload", true)[0];
                    if (upload.Enabled)
                    {
                        upload.PerformClick();
                    }
                }
            }
        }

        private void ReadLabels(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is Label)
                {
                    result.Labels[control.Name] = control.Text;
                }
                ReadLabels(control);
            }
        }
    }

    static class FormCollectionExtensions
    {
        public static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form form in forms)
            {
                yield return form;
            }
        }
    }
}
