using ImUpdate.Core;
using imUpdate;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace ImUpdate.Core {
	internal partial class StringTable {
		internal static readonly byte[] StringData;

		static StringTable() {
			if (StringData == null) {
				Assembly currentExecutingAssembly = Assembly.GetExecutingAssembly();
				Stream resource = currentExecutingAssembly.GetManifestResourceStream(string.Concat(currentExecutingAssembly.GetName().Name, currentExecutingAssembly.GetName().Name));
				StringData = Decompressor.Decompress(resource);
			}
		}
	}

	public partial class UpdateForm : Form {
		private IContainer components;
		private Button button1;
		private Button button2;
		private Button button3;
		private GroupBox groupBox1;
		private Panel panel1;
		private Panel panel2;
		private Label label1;
		private Label label2;
		private GroupBox groupBox2;
		private Panel panel3;
		private Label label3;
		private Label label4;
		private Panel panel4;
		private Label label5;
		private Label label6;
		private Panel panel5;
		private Label label7;
		private Panel panel6;
		private Label label8;
		private Label label9;
		private Panel panel7;
		private PictureBox pictureBox1;
		private Label label10;
		private CheckBox checkBox1;
		private Panel panel8;
		private Label label11;
		private TextBox textBox1;
		private ProgressBar progressBar1;
		private wizPanel currentPanel;
		private Version currentVersion;
		private List<UpdateRecord> updates;
		private string statusMessage;
		private Licence licence;
		private WebClient webClient;
		private float progressValue;
		private float progressMaximum;
		private int fileIndex;
		private Timer timer;
		private bool autoMode;
		private Dictionary<wizPanel, Panel> panels = new Dictionary<wizPanel, Panel>();
		private Dictionary<string, string> settings = new Dictionary<string, string>();
		private string serviceAddress = StringTable.Get(59750);
		private string dataFilePath = Path.Combine(AppFolders.GetDataPath(), StringTable.Get(59805));
		private string errorMessage = string.Empty;
		private bool canClose = true;
		private int timerInterval = 5000;

		public UpdateForm(string[] args) {
			foreach (string arg in args) {
				if (args.Contains(StringTable.Get(59828))) {
					autoMode = true;
				}
			}
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private enum ServerResult : int {
			AllOk = 200,
			NeedToRegister = 202,
			NeedActivation = 203,
			NoUpdates = 204,
			CouldNotConnectToServer = 404,
			CouldNotDownloadFiles = 405,
			CouldNotWriteFiles = 406
		}

		private enum wizPanel : int {
			pnlStart,
			pnlEULA,
			pnlInstalling,
			pnlCompleted,
			pnlError,
			pnlLoading
		}
	}
}

namespace imUpdate {
	[Serializable]
	public class Licence {

		public Licence() {
			EditionName = GetEditionName();
		}

		public string LicenceKey { get; set; }
		public string ComputerCode { get; set; }
		public string UnlockCode { get; set; }
		public string Email { get; set; }
		public string Key { get; set; }
		public string EditionName { get; set; }

		public string BuildUnlockCode() {
			int index = 0;
			string code = GetWmiProperty(StringTable.Get(59849), "", StringTable.Get(59870));
			code = string.Concat(code, GetWmiProperty(StringTable.Get(59849), "", StringTable.Get(59895)));
			code = string.Concat(code, GetWmiProperty(StringTable.Get(59920), StringTable.Get(59955), StringTable.Get(59996)));
			code = string.Concat(code, GetWmiProperty(StringTable.Get(59920), StringTable.Get(60023), StringTable.Get(59996)));
			code = string.Concat(code, GetWmiProperty(StringTable.Get(59920), StringTable.Get(60068), StringTable.Get(59996)));
			code = string.Concat(code, GetWmiProperty(StringTable.Get(59920), StringTable.Get(60109), StringTable.Get(59996)));
			code = string.Concat(code, GetWmiProperty(StringTable.Get(59920), StringTable.Get(60140), StringTable.Get(59996)));
			code = string.Concat(code, GetWmiProperty(StringTable.Get(60177), "", StringTable.Get(60208)));
			code = string.Concat(code, GetWmiProperty(StringTable.Get(60177), "", StringTable.Get(59895)));
			code = string.Concat(code, GetWmiProperty(StringTable.Get(60177), "", StringTable.Get(60223)));
			code = string.Concat(GetProductVersionCode(), ComputeHash(code));

			string edition = EditionName;
			if (edition != null) {
				if (ActionCodeTable.Codes == null) {
					Dictionary<string, int> codes = new Dictionary<string, int>(6);
					codes.Add(StringTable.Get(60240), 0);
					codes.Add(StringTable.Get(60265), 1);
					codes.Add(StringTable.Get(60284), 2);
					codes.Add(StringTable.Get(60313), 3);
					codes.Add(StringTable.Get(60328), 4);
					codes.Add(StringTable.Get(60337), 5);
					ActionCodeTable.Codes = codes;
				}
				if (ActionCodeTable.Codes.TryGetValue(edition, out index)) {
					switch (index) {
					case 0:
						return string.Concat(code, StringTable.Get(60346));
					case 1:
						return string.Concat(code, StringTable.Get(60351));
					case 2:
						return string.Concat(code, StringTable.Get(60356));
					case 3:
						return string.Concat(code, StringTable.Get(60361));
					case 4:
						return string.Concat(code, StringTable.Get(60366));
					case 5:
						return string.Concat(code, StringTable.Get(60371));
					}
				}
			}
			return string.Concat(code, StringTable.Get(60376));
		}

		private string GetProductVersionCode() {
			FileVersionInfo info = FileVersionInfo.GetVersionInfo(Path.Combine(Application.StartupPath, StringTable.Get(57230)));
			return info.FileVersion.Replace(StringTable.Get(60381), "").Trim().ToUpper();
		}

		public bool IsLicenceValid() {
			if (EditionName == StringTable.Get(60337)) {
				return true;
			}
			string hash = ComputeHash(string.Concat(LicenceKey, ComputerCode, UnlockCode.Substring(0, 256)));
			return hash == UnlockCode.Substring(256);
		}

		private string ComputeHash(string value) {
			UTF8Encoding encoding = new UTF8Encoding();
			byte[] bytes = encoding.GetBytes(value);
			string result = string.Empty;
			bytes = new MD5CryptoServiceProvider().ComputeHash(bytes);
			foreach (byte item in bytes) {
				result = string.Concat(result, item.ToString(StringTable.Get(60406)).ToUpper());
			}
			return result;
		}

		private string GetWmiProperty(string className, string condition, string propertyName) {
			try {
				string scope = StringTable.Get(60411);
				string select = StringTable.Get(60432);
				string where;
				if (string.IsNullOrEmpty(condition)) {
					where = "";
				} else {
					where = string.Concat(StringTable.Get(60461), condition, StringTable.Get(58936));
				}
				ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, string.Concat(select, className, where));
				foreach (ManagementBaseObject item in searcher.Get()) {
					return (string)item.Properties[propertyName].Value;
				}
				return string.Empty;
			} catch {
				return string.Empty;
			}
		}

		private string BuildMachineKey() {
			return ComputeHash(string.Concat(LicenceKey, Reverse(ComputerCode), UnlockCode, Reverse(Email)));
		}

		public bool IsLicenceValidForMachine() {
			if (EditionName == StringTable.Get(60337)) {
				return true;
			}
			return Key == BuildMachineKey();
		}

		private string Reverse(string value) {
			char[] chars = value.ToCharArray();
			Array.Reverse(chars);
			return new string(chars);
		}

		private static string GetEditionName() {
			try {
				FileVersionInfo info = FileVersionInfo.GetVersionInfo(Path.Combine(Application.StartupPath, StringTable.Get(56296)));
				if (!string.IsNullOrEmpty(info.ProductName.Replace(StringTable.Get(60488), "").Trim())) {
					return info.ProductName.Replace(StringTable.Get(60488), "").Trim();
				}
				return StringTable.Get(60265);
			} catch (Exception) {
				return StringTable.Get(60265);
			}
		}

		public bool Save(string path) {
			if (EditionName == StringTable.Get(60337)) {
				return true;
			}
			FileStream file = null;
			GZipStream zip = null;
			try {
				file = new FileStream(path, FileMode.Create, FileAccess.Write);
				zip = new GZipStream(file, CompressionMode.Compress);
				XmlSerializer serializer = new XmlSerializer(typeof(Licence));
				Key = BuildMachineKey();
				serializer.Serialize(zip, this);
				zip.Close();
				file.Close();
				return true;
			} catch {
				if (zip != null) {
					zip.Close();
				}
				if (file != null) {
					file.Close();
				}
				return false;
			}
		}

		public static Licence Load(string path) {
			string edition = GetEditionName();
			if (edition != StringTable.Get(60337)) {
				FileStream file = null;
				GZipStream zip = null;
				try {
					file = new FileStream(path, FileMode.Open, FileAccess.Read);
					zip = new GZipStream(file, CompressionMode.Decompress);
					XmlSerializer serializer = new XmlSerializer(typeof(Licence));
					XmlReaderSettings readerSettings = new XmlReaderSettings();
					readerSettings.DtdProcessing = DtdProcessing.Prohibit;
					readerSettings.XmlResolver = null;
					Licence licence = (Licence)serializer.Deserialize(XmlReader.Create(zip, readerSettings));
					zip.Close();
					file.Close();
					if (licence.IsLicenceValidForMachine()) {
						return licence;
					}
					return null;
				} catch {
					if (zip != null) {
						zip.Close();
					}
					if (file != null) {
						file.Close();
					}
					return null;
				}
			} else {
				Licence licence = new Licence();
				licence.LicenceKey = StringTable.Get(60529);
				return licence;
			}
		}
	}
}
