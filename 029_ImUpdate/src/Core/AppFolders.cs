using System;
using System.IO;
using System.Windows.Forms;

namespace ImUpdate.Core {
	internal static class AppFolders {
		/// <summary>
		/// The folder of the program's own data files: the user's application data folder, under the
		/// product name. It is created when missing.
		/// </summary>
		internal static string GetDataPath() {
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.ProductName);
			Directory.CreateDirectory(path);
			return path;
		}
	}
}
