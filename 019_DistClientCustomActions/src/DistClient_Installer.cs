/*
 * Runs during the installer's commit phase: while committing it reads the TARGETFOLDER parameter
 * and installs the client there, and once commit is done it clears the patch levels.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using DistClient_CustomActions.RenraFen.InstallHelpers;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace DistClient_CustomActions
{
	/// <summary>
	/// RunInstaller(true) lets installer tools find this class and run it.
	/// </summary>
	[RunInstaller(true)]
	public class DistClient_Installer : Installer
	{
		private IContainer components;

		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			components = new Container();
		}

		public DistClient_Installer()
		{
			base.Committed += new InstallEventHandler(DistClient_Installer_Committed);
			base.Committing += new InstallEventHandler(DistClient_Installer_Committing);
			InitializeComponent();
		}

		private void DistClient_Installer_Committing(object sender, InstallEventArgs e)
		{
			string targetFolder = "";
			try
			{
				InstallContext Context = base.Context;
				// Context is passed by ref and written back on the next line, so any replacement
				// made by the helper stays with the installer.
				string contextParameterValue = modInstallHelpers.GetContextParameterValue(ref Context, "TARGETFOLDER", true);
				base.Context = Context;
				targetFolder = contextParameterValue;
			}
			catch (Exception ex)
			{
				// The failure is only shown, not rethrown, so targetFolder keeps its initial value
				// and the install call below still runs.
				ProjectData.SetProjectError(ex);
				Interaction.MsgBox("Error: " + ex.Message, MsgBoxStyle.Critical | MsgBoxStyle.SystemModal, "Distributer Client Service - Installation Error");
				ProjectData.ClearProjectError();
			}
			modInstallHelpers.DistributerClient_Install(targetFolder);
		}

		private void DistClient_Installer_Committed(object sender, InstallEventArgs e)
		{
			// Committed fires after Committing, so this runs only after the install step above.
			modInstallHelpers.DistributerClient_ClearPatchLevels();
		}
	}
}
