namespace TELTATRO.InstallHelpViewerKit
{
	/// <summary>
	/// The file extension registration for the HelpViewer kit.
	/// </summary>
	public abstract class HelpViewerFileExtensions
	{
		/// <summary>
		/// Run code to register HelpViewer file extensions.
		/// </summary>
		public static void Install ()
		{
			// Links the mchelp extension to the DotNetHelp viewer; the other arguments are passed
			// to the shared registry helper unchanged.
			CoreKit.Registry.RegisterFileExtension ("mchelp", "TELTATRO.DotNetHelpSystem", "DotNetHelp");
		}
	}
}
