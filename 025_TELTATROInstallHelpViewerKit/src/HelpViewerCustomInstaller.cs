/*
 * Supplies the names, title and executable the base installer uses for HelpViewer, and overrides
 * its lifecycle steps. Only commit and uninstall call anything: commit logs a line and then
 * registers the "mchelp" extension through HelpViewerFileExtensions.
 */
using System.Collections;
using System.ComponentModel;

using TELTATRO.CoreKit;
using TELTATRO.CustomInstallerKit;

namespace TELTATRO.InstallHelpViewerKit
{
	/// <summary>
	/// The custom installer for HelpViewer.
	/// </summary>
	[RunInstaller(true)]
	public class HelpViewerCustomInstaller : CustomInstaller
	{
		//
		// Constructors
		//
		public HelpViewerCustomInstaller ()
		{
			Verbose = false;
		}

		public override string ProductRegistryRoot {
			get { return "HelpViewer"; }
		}

		public override string RegistryRoot {
			get { return "HelpViewerInstaller"; }
		}

		public override string Title {
			get { return "HelpViewer Installer"; }
		}

		public override string ApplicationExecutable {
			get { return "HelpViewer.exe"; }
		}

		protected override void DoCommit (IDictionary savedState)
		{
			// Registering at commit, not install, means it happens only after the install phase
			// succeeded, so rollback has no registration to undo.
			RunInstallScript ();
		}

		protected override void DoInstall (IDictionary savedState)
		{
		}

		protected override void DoRollback (IDictionary savedState)
		{
		}

		protected override void DoUninstall (IDictionary savedState)
		{
			RunUninstallScript ();
		}

		protected void RunInstallScript ()
		{
			// Logged first, so a failure during registration appears right after this line.
			LogLine ("Registering file extensions...");
			HelpViewerFileExtensions.Install ();
		}

		protected void RunUninstallScript ()
		{
		}
	}
}
