/*
 * Moves one folder record between a details panel and the shared data set. bindData finds the
 * folder row by GUID and fills the name, active flag, FTP or shared-folder fields and anonymous
 * flag. storeInCache writes the panel back into that same row, and unbindData resets the controls
 * to their defaults. The FTP and shared-folder radio buttons choose which set of row columns is
 * used, and on store the set that is not chosen is blanked. TempFolder and TempFTP get the
 * location and a type label, derived the same way the grid binder derives them.
 */
namespace RalviVik.MFP.RALRIVEX.Administration
{
    internal sealed class FolderDetailsDataBinder : AbstractDataBinder
    {
        #region Ctor

        /// <summary>
        ///  Constructs instance
        /// </summary>
        public FolderDetailsDataBinder()
        {
        }


        #endregion Ctor

        #region Public Methods


        /// <see cref="AbstractDataBinder.bindData"/>
        public override void bindData(System.Guid objectGuid)
        {
            base.bindData(objectGuid);

            // Handlers are attached before the lookup, so they are in place even when no row
            // matches and the method returns early.
            attachHandlers();

            // Filters FolderData on its GUID column and uses only the first match, so any further
            // rows with the same GUID are never shown.
            Common.Data.FolderDataRow[] folderRows = (Common.Data.FolderDataRow[])IXDARELDataSet.FolderData.Select("GUID = '" + objectGuid + "' ");
            // When the GUID is unknown the controls are left as they are and are not cleared.
            if (folderRows == null || folderRows.Length < 1)
            {
                return;
            }

            Common.Data.FolderDataRow row = folderRows[0];

            FolderDetailsPanel.FolderNameBox.Text = row.FolderName;
            FolderDetailsPanel.IsActiveCheck.Checked = row.Active;

            // Only the fields for the chosen folder kind are filled; the other kind's boxes keep
            // whatever they held before.
            if (row.IsFtp)
            {
                FolderDetailsPanel.FTPFolderRadio.Checked = true;
                FolderDetailsPanel.SharedFolderRadio.Checked = false;
                
                FolderDetailsPanel.FTPFolderBox.Text = row.FtpFolder;
                FolderDetailsPanel.FTPPortBox.Text = row.FtpPort.ToString();
            }
            else
            {
                FolderDetailsPanel.SharedFolderRadio.Checked = true;
                FolderDetailsPanel.FTPFolderRadio.Checked = false;
                
                FolderDetailsPanel.SharedFolderPathBox.Text = row.FolderPath;
            }

            // The user name is shown only for non-anonymous access; the password boxes are never
            // filled from the row.
            if (row.IsAnonymous)
            {
                FolderDetailsPanel.AnonymousAccessCheck.Checked = true;
            }
            else
            {
                FolderDetailsPanel.AnonymousAccessCheck.Checked = false;
                FolderDetailsPanel.FTPUserNameBox.Text = row.FtpUserName;
            }
        }


        /// <see cref="AbstractDataBinder.storeInCache"/>
        public override bool storeInCache(bool checkForRequired)
        {
            // Base validation runs first; on failure the error is shown and the row is not
            // touched.
            bool isValid = base.storeInCache(checkForRequired);
            if (!isValid)
            {
                showErrorMessage();
                return isValid;
            }

            // An empty GUID means no object is bound, so false is returned without an error
            // message.
            if (ObjectGuid == System.Guid.Empty)
            {
                return false;
            }

            Common.Data.FolderDataRow[] folderRows = (Common.Data.FolderDataRow[])IXDARELDataSet.FolderData.Select("GUID = '" + ObjectGuid + "' ");
            if (folderRows == null || folderRows.Length < 1)
            {
                return false;
            }

            // The same first-match rule as bindData applies, so edits go to the row that was
            // displayed.
            Common.Data.FolderDataRow folderDataRow = folderRows[0];

            folderDataRow.FolderName = FolderDetailsPanel.FolderNameBox.Text;
            folderDataRow.Active = FolderDetailsPanel.IsActiveCheck.Checked;


            if (FolderDetailsPanel.FTPFolderRadio.Checked)
            {
                folderDataRow.IsFtp = true;

                folderDataRow.FtpFolder = FolderDetailsPanel.FTPFolderBox.Text;

                // These display columns are refreshed here with the same derivation the grid
                // binder uses in its bindData, so the grid shows the new location and type label.
                folderDataRow.TempFolder = folderDataRow.FtpFolder;
                folderDataRow.TempFTP = Resources.FTPFolder;

                folderDataRow.FtpPort = getIntValue(FolderDetailsPanel.FTPPortBox);

                if (!FolderDetailsPanel.AnonymousAccessCheck.Checked)
                {
                    folderDataRow.IsAnonymous = false;
                    folderDataRow.FtpUserName = FolderDetailsPanel.FTPUserNameBox.Text;
                    // A blank password box keeps the stored password, so other fields can be
                    // edited without typing it again; a typed password is trimmed before it is
                    // stored.
                    if (FolderDetailsPanel.FTPPasswordBox.Text != null &&
                        FolderDetailsPanel.FTPPasswordBox.Text != string.Empty)
                    {
                        folderDataRow.FtpPassword = FolderDetailsPanel.FTPPasswordBox.Text.Trim();
                    }                            
                }
                else
                {
                    // Anonymous access clears both stored credentials.
                    folderDataRow.IsAnonymous = true;
                    folderDataRow.FtpUserName = string.Empty;
                    folderDataRow.FtpPassword = string.Empty;
                }

                // An FTP folder has no shared path, so the path column is blanked.
                folderDataRow.FolderPath = string.Empty;
            }
            else if (FolderDetailsPanel.SharedFolderRadio.Checked)
            {
                // Switching to a shared folder blanks every FTP column and sets the port to 0; if
                // neither radio is checked, only the name and the active flag are written.
                folderDataRow.IsFtp = false;

                folderDataRow.FolderPath = FolderDetailsPanel.SharedFolderPathBox.Text;

                folderDataRow.TempFolder = folderDataRow.FolderPath;
                folderDataRow.TempFTP = Resources.SharedFolder;

                folderDataRow.FtpFolder = string.Empty;
                folderDataRow.FtpPort = 0;
                folderDataRow.FtpUserName = string.Empty;
                folderDataRow.FtpPassword = string.Empty;
            }

            // Only the base validation result decides the outcome here, and it is true on this
            // path.
            return isValid;
        }


        /// <see cref="AbstractDataBinder.unbindData"/>
        public override void unbindData()
        {
            base.unbindData();

            FolderDetailsPanel.FolderNameBox.Clear();

            // The defaults are a shared folder, anonymous access and inactive, and every text box
            // is emptied, the confirm password included.
            FolderDetailsPanel.SharedFolderRadio.Checked = true;
            FolderDetailsPanel.FTPFolderRadio.Checked = false;

            FolderDetailsPanel.SharedFolderPathBox.Clear();

            FolderDetailsPanel.FTPFolderBox.Clear();
            FolderDetailsPanel.FTPPortBox.Clear();
            FolderDetailsPanel.AnonymousAccessCheck.Checked = true;
            FolderDetailsPanel.FTPUserNameBox.Clear();
            FolderDetailsPanel.FTPPasswordBox.Clear();
            FolderDetailsPanel.FTPConfirmPasswordBox.Clear();

            FolderDetailsPanel.IsActiveCheck.Checked = false;
        }

        #endregion Public Methods

        #region Private Methods

        protected override bool checkControlsData(bool checkForRequired)
        {
            // Returns true for any input, so this binder adds no field checks of its own.
            return true;
        }


        /// <see cref="AbstractDataBinder.attachHandlers"/>
        protected override void attachHandlers()
        {
            base.attachHandlers();

        }


        /// <see cref="AbstractDataBinder.detachHandlers"/>
        protected override void detachHandlers()
        {
            base.detachHandlers();
        }
        #endregion Private Methods

        #region Properties

        /// <summary Helper Wrapping data-bound Panel>
        private FolderDetailsPanel FolderDetailsPanel
        {
            get
            {
                // The cast gives null if Panel is some other type, and every use of the panel in
                // this class would then throw.
                return Panel as FolderDetailsPanel;
            }
        }
        #endregion Properties
    }
}
