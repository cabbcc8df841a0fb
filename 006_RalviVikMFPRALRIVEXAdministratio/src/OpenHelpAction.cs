/*
 * Opens the configured help file through Help.ShowHelp with the main form as parent. The file's
 * existence is checked first, so a missing file gives a warning naming the configured path. Other
 * exceptions are logged and reported with their message.
 */
using System;
using System.Windows.Forms;
using System.IO;

using RalviVik.MFP.RALRIVEX.Common.Util;

namespace RalviVik.MFP.RALRIVEX.Administration
{
  internal sealed class OpenHelpAction : AbstractBaseAction
  {
    public OpenHelpAction(MainForm mainForm)
      : base(mainForm)
    {
      Enabled = true;
    }

    /// <summary>
    /// Adds no condition of its own beyond the base state.
    /// </summary>
    public override bool QueryState
    {
      get
      {
        if (!base.QueryState)
          return false;
        return true;
      }
    }

    protected override void onActionStart()
    {
      HelpProvider temp = null;	// IMPORTANT

      try
      {
        // DO NOT REMOVE THIS BASE CALL !
        base.onActionStart();
        if (!QueryState)
        {
          cancel();
          return;
        }

        // we can continue only if the file is accessible
        if (!File.Exists(Configuration.HelpFileName))
        {
          // The configured file name is formatted into the message, and the missing-file text is
          // appended in quotes on a new line.
          StandardMessageBox.Show(null, String.Format(Resources.ShowHelpErrorMessage, Configuration.HelpFileName) +
            Environment.NewLine + "'" + Resources.FileMissing + "'", Resources.HelpCaption,
          MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
          cancel();
          return;
        }

        // File.Exists only proves the file was present at check time. Errors raised while showing
        // help fall to the catch below.
        Help.ShowHelp(MainForm, Configuration.HelpFileName);
        endExecute();
      }
      catch (Exception ex)
      {
        EventLogger.writeEntry(ex);
        StandardMessageBox.Show(null, String.Format(Resources.ShowHelpErrorMessage, "DWTAdminToolHelp.chm") +
          Environment.NewLine + "(" + ex.Message + ")", Resources.HelpCaption,
          MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
      }
      finally
      {
        if (temp != null)
        {
          temp.Dispose();
          temp = null;
        }
      }
    }
  }  // class OpenHelpAction
}  // namespace RalviVik.MFP.RALRIVEX.Administration
