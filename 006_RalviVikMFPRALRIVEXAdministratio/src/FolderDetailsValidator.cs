/*
 * Checks the folder details panel's inputs before they are accepted, choosing the checks by which
 * folder type radio button is set. A shared folder needs a name and a path. An FTP folder needs a
 * name, a folder and an integer port. Unless anonymous access is ticked, it also needs a user name
 * and matching password entries. Errors go through the base class's ErrorProvider, and
 * checkControlsData returns true when none were recorded.
 */
using System;
using System.Windows.Forms;
using RalviVik.MFP.RALRIVEX.GapiWrapper;
using RalviVik.MFP.RALRIVEX.Common;
using RalviVik.MFP.RALRIVEX.Common.Data;

namespace RalviVik.MFP.RALRIVEX.Administration
{
    internal sealed class FolderDetailsValidator : AbstractValidator
    {
        #region Public methods
        public FolderDetailsValidator()
        {
        }

        public override bool validate(bool checkForRequired)
        {
            return base.validate(checkForRequired);
        }

        #endregion Public methods

        #region Protected methods
        protected override bool checkControlsData(bool checkForRequired)
        {
            clearErrors();

            // When neither radio button is checked, no control is examined, so only the state left
            // by clearErrors decides the result.
            if (FolderDetailsPanel.SharedFolderRadio.Checked)
            {
                this.checkForRequired(FolderDetailsPanel.FolderNameBox);
                this.checkForRequired(FolderDetailsPanel.SharedFolderPathBox);
            }
            else if (FolderDetailsPanel.FTPFolderRadio.Checked)
            {
                this.checkForRequired(FolderDetailsPanel.FolderNameBox);
                this.checkForRequired(FolderDetailsPanel.FTPFolderBox);
                checkForInteger(FolderDetailsPanel.FTPPortBox);
                if (!FolderDetailsPanel.AnonymousAccessCheck.Checked)
                {
                    this.checkForRequired(FolderDetailsPanel.FTPUserNameBox);
                    // The stored row for the panel's ObjectGuid shows whether a password is
                    // already saved; if one is, both password boxes may stay empty.
                    FolderDataRow folder = IXDARELDataSet.FolderData[FolderDetailsPanel.ObjectGuid];
                    // With no saved password, both password boxes are required; the two entries are
                    // always compared for a match.
                    if (folder.FtpPassword == null || folder.FtpPassword == string.Empty)
                    {
                        this.checkForRequired(FolderDetailsPanel.FTPPasswordBox);
                        this.checkForRequired(FolderDetailsPanel.FTPConfirmPasswordBox);
                    }        
                    // Both entries are trimmed before comparing, so "abc " matches "abc"; two
                    // empty boxes also match and raise no error here.
                    if 
                        (FolderDetailsPanel.FTPPasswordBox.Text.Trim() 
                        != FolderDetailsPanel.FTPConfirmPasswordBox.Text.Trim()) 
                        {
                            ErrorProvider.SetError(FolderDetailsPanel.FTPConfirmPasswordBox, 
                                        Resources.DifferenceInPasswords);
                        }
                }
            }

            // True only when no control check above recorded an error.
            return !HasErrors;
        }
        #endregion Protected methods

        #region Private properties
        private FolderDetailsPanel FolderDetailsPanel
        {
            // The cast uses "as", so it yields null when Panel is some other panel type.
            get { return Panel as FolderDetailsPanel; }
        }
        #endregion Private properties
    }
}
