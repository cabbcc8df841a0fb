using ImUpdate.Core;
using System;
using System.Windows.Forms;

namespace imUpdate {
	internal static class Program {
		/// <summary>
		/// Windows Forms requires a single-threaded apartment.
		/// </summary>
		[STAThread]
		private static void Main(string[] args) {
			// The arguments go to UpdateForm; the process ends when that form closes.
			Application.Run(new UpdateForm(args));
		}
	}
}
