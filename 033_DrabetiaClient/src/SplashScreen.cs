/*
 * Shows a borderless, fixed-size splash form that displays product name, version, a status line
 * and a progress bar while the client starts. One lazily created instance is shared through static
 * members, and each status, top-most or activate call is marshalled to the form's UI thread when
 * made from another thread. On load, an image file named SplashScreen in the startup folder can
 * replace the built-in background, preferring one tagged with the current UI language. The same
 * naming scheme produces the candidate file names that DownloadOverridesFromServer hands to a
 * caller-supplied downloader.
 */
namespace DrabeTia.Client
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public class SplashScreen : Form
    {
        private const string overrideFilename = "SplashScreen";
        /// <summary>
        /// Only these lower-case extensions are accepted, because the comparison in
        /// ProcessBackgroundImageOverrides is case-sensitive.
        /// </summary>
        private static readonly string[] imageExtensions = new[] { "bmp", "png", "jpg" };

        private static SplashScreen instance;

        private IContainer components;
        private Panel pnlMain;
        private Label lblProduct;
        private Label lblStatus;
        private ProgressBar pbProgress;
        private Label lblVersion;

        private SplashScreen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The first read creates the form, so every static helper below works on that same
        /// instance.
        /// </summary>
        public static SplashScreen Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SplashScreen();
                }

                return instance;
            }

            internal set
            {
                instance = value;
            }
        }

        public static void SetStatus(string message, int percent)
        {
            Instance.UpdateStatus(message, percent);
        }

        public static void SetTopMost(bool topMost)
        {
            Instance.UpdateTopMost(topMost);
        }

        internal void SplashScreen_Load(object sender, EventArgs e)
        {
            var version = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);

            // A build flagged as special shows its SpecialBuild text as the title instead of the
            // product name.
            Text = version.IsSpecialBuild ? version.SpecialBuild : Application.ProductName;

            lblProduct.Text = Text;
            lblVersion.Text = Application.ProductVersion;
            lblStatus.Text = "Loading...";

            ProcessBackgroundImageOverrides();
        }

        private void ProcessBackgroundImageOverrides()
        {
            var directory = new DirectoryInfo(Application.StartupPath);

            var files =
                directory.GetFiles("SplashScreen*.*", SearchOption.TopDirectoryOnly)
                         .Where(info => imageExtensions.Any(s => s.Equals(info.Extension.Substring(1))))
                         .ToList();

            var culture = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

            // With culture "de", SplashScreen.de.png is chosen over SplashScreen.png; if no
            // culture-tagged file matches, the first file found is taken and then checked below.
            var file = files.FirstOrDefault(info => info.Name.EndsWith("." + culture + info.Extension, StringComparison.OrdinalIgnoreCase))
                       ?? files.FirstOrDefault();

            if (file == null)
            {
                return;
            }

            var name = file.Name.Substring(0, file.Name.Length - file.Extension.Length);
            var dot = name.LastIndexOf('.');

            // A fallback file carrying another culture tag is rejected. For example, with only
            // SplashScreen.fr.png present and culture "de", "fr" differs from "de", so the
            // resource image is kept. An untagged name such as SplashScreen has no dot and is
            // accepted.
            if (dot > -1 && dot < name.Length - 1)
            {
                var fileCulture = name.Substring(dot + 1);

                if (!fileCulture.Equals(culture, StringComparison.OrdinalIgnoreCase))
                {
                    file = null;
                }
            }

            if (file != null)
            {
                BackgroundImage = Image.FromFile(file.FullName);
            }
        }

        /// <summary>
        /// Calls that arrive after the form is disposed are ignored instead of touching dead
        /// controls.
        /// </summary>
        private void UpdateStatus(string message, int percent)
        {
            if (IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke(new Action<string, int>(UpdateStatus), message, percent);
                return;
            }

            Instance.lblStatus.Text = message;
            // The value must lie within the bar's Minimum to Maximum range (0 to 100 unless
            // changed), or the ProgressBar throws.
            Instance.pbProgress.Value = percent;
        }

        private void UpdateTopMost(bool topMost)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(UpdateTopMost), topMost);
                return;
            }

            TopMost = topMost;
        }

        /// <summary>
        /// Each override name is put into the {0} placeholder of both format strings, and the
        /// downloader receives the source and destination pair.
        /// </summary>
        public static void DownloadOverridesFromServer(Action<string, string> downloader, string sourceFormat, string destinationFormat)
        {
            var filenames = GetOverridesList();

            foreach (var filename in filenames)
            {
                downloader(string.Format(sourceFormat, filename), string.Format(destinationFormat, filename));
            }
        }

        internal static IList<string> GetOverrideFilenameList()
        {
            return new List<string>
            {
                overrideFilename + "." + CultureInfo.CurrentUICulture.TwoLetterISOLanguageName,
                overrideFilename
            };
        }

        internal static IList<string> GetSupportedExtensionsList()
        {
            return new List<string>(imageExtensions);
        }

        /// <summary>
        /// Culture-tagged names come first. For "en" the list is SplashScreen.en.bmp, .en.png,
        /// .en.jpg, then SplashScreen.bmp, .png, .jpg.
        /// </summary>
        public static IList<string> GetOverridesList()
        {
            var basenames = GetOverrideFilenameList();
            var extensions = GetSupportedExtensionsList();

            var list = new List<string>();

            foreach (var basename in basenames)
            {
                foreach (var extension in extensions)
                {
                    list.Add(basename + "." + extension);
                }
            }

            return list;
        }

        /// <summary>
        /// Activation is run on the form's UI thread when called from elsewhere.
        /// </summary>
        public static void ActivateForm()
        {
            if (Instance.InvokeRequired)
            {
                Instance.Invoke(new Action(Instance.Activate));
                return;
            }

            Instance.Activate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a fixed 493 by 267 borderless layout with the resource background, and wires Load
        /// so the overrides above are applied when the form is first shown.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SplashScreen));
            pnlMain = new Panel();
            lblStatus = new Label();
            lblVersion = new Label();
            lblProduct = new Label();
            pbProgress = new ProgressBar();
            pnlMain.SuspendLayout();
            SuspendLayout();

            pnlMain.AutoSize = true;
            pnlMain.BackColor = Color.Transparent;
            pnlMain.Controls.Add(lblStatus);
            pnlMain.Controls.Add(lblVersion);
            pnlMain.Controls.Add(lblProduct);
            pnlMain.Controls.Add(pbProgress);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new Point(5, 5);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new Size(483, 257);
            pnlMain.TabIndex = 3;
            pnlMain.UseWaitCursor = true;

            lblStatus.Dock = DockStyle.Bottom;
            lblStatus.Location = new Point(0, 227);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(483, 13);
            lblStatus.TabIndex = 4;
            lblStatus.Text = "lblStatus";
            lblStatus.UseWaitCursor = true;

            lblVersion.ForeColor = Color.FromArgb(129, 190, 52);
            lblVersion.Location = new Point(52, 183);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new Size(316, 13);
            lblVersion.TabIndex = 1;
            lblVersion.Text = "lblVersion";
            lblVersion.TextAlign = ContentAlignment.MiddleRight;
            lblVersion.UseWaitCursor = true;

            lblProduct.ForeColor = Color.FromArgb(129, 190, 52);
            lblProduct.Location = new Point(52, 170);
            lblProduct.Name = "lblProduct";
            lblProduct.Size = new Size(316, 13);
            lblProduct.TabIndex = 1;
            lblProduct.Text = "lblProduct";
            lblProduct.TextAlign = ContentAlignment.MiddleRight;
            lblProduct.UseWaitCursor = true;

            pbProgress.Dock = DockStyle.Bottom;
            pbProgress.Location = new Point(0, 240);
            pbProgress.Name = "pbProgress";
            pbProgress.Size = new Size(483, 17);
            pbProgress.TabIndex = 3;
            pbProgress.UseWaitCursor = true;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            BackgroundImage = Properties.Resources.SplashScreen;
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(493, 267);
            Controls.Add(pnlMain);
            FormBorderStyle = FormBorderStyle.None;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximumSize = new Size(493, 267);
            MinimumSize = new Size(493, 267);
            Name = "SplashScreen";
            Padding = new Padding(5);
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Drabetia Client";
            UseWaitCursor = true;
            Load += new EventHandler(SplashScreen_Load);
            pnlMain.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
