#region RalviVik Usings

using RalviVik.MFP.RALRIVEX.Common.Data;
using RalviVik.MFP.RALRIVEX.GapiWrapper;

#endregion

#region System Usings

using System;
using System.Data;

#endregion

namespace RalviVik.MFP.RALRIVEX.Administration
{
    /// <summary>
    /// Abstract implementation of "AbstractAction" for actions used in the GUI.
    /// The abstract class also provides default accessors to objects used widely
    /// in the administration interface. 
    /// </summary>
    internal abstract class AbstractBaseAction : AbstractAction
    {
        /// <summary>
        /// Can be null; every member that reads it checks for null first, except the folder record
        /// builder, which assumes a form is present.
        /// </summary>
        private MainForm m_mainForm;

        public AbstractBaseAction(MainForm mainForm)
            : base(true)
        {
            m_mainForm = mainForm;
        }

        public override bool QueryState
        {
            get
            {
                return true;
            }
        }

        /// <see cref="AbstractAction.onActionStart()"/>
        protected override void onActionStart()
        {
            base.onActionStart();
        }

        /// <see cref="AbstractAction.onActionEnd()"/>
        protected override void onActionEnd()
        {
            // The base end handling runs first, so the form only learns of the new context after
            // the action has finished.
            base.onActionEnd();
            if (m_mainForm == null)
            {
                return;
            }
            // Tells the form that the shared data may have changed so it can refresh its display;
            // skipped when there is no form.
            MainForm.contextChanged();
        }

        /// <summary>
        /// Default accessor to the gapi wrapper, used for communications with the MFP device.
        /// </summary>
        protected GapiWrapper.GapiWrapper GapiWrapper
        {
            get
            {
                return DataProvider.GapiWrapper;
            }
            set
            {
                DataProvider.GapiWrapper = value;
            }
        }

        /// <summary>
        /// Default accessor to the MainForm.
        /// </summary>
        protected MainForm MainForm
        {
            get
            {
                return m_mainForm;
            }
            set
            {
                m_mainForm = value;
            }
        }

        /// <summary>
        /// Convenient accessor to data providers IXDARELDataSet. Just an alias.
        /// </summary>
        public IXDARELDataSet IXDARELDataSet
        {
            get 
            { 
                return DataProvider.IXDARELData; 
            }
            set 
            { 
                DataProvider.IXDARELData = value; 
            }
        }

        /// <summary>
        /// Resets the IXDARELDataSet.
        /// </summary>
        protected void clearIXDARELData()
        {
            if (m_mainForm == null)
            {
                return;
            }
            if (MainForm.IXDARELData != null)
            {
                // Clear removes the rows, and AcceptChanges then drops the pending change state,
                // so HasChanges reports false and no deletions are waiting to be saved.
                MainForm.IXDARELData.Clear();
                MainForm.IXDARELData.AcceptChanges();
            }
        }

        /// <summary>
        /// Determines whether the cached data set has any 
        /// unsaved changes.
        /// </summary>
        protected bool IsDataModified
        {
            get
            {
                if (m_mainForm == null)
                {
                    return false;
                }
                if (MainForm.IXDARELData == null)
                {
                    return false;
                }
                // Returns false when there is no form or no data set, so callers read "nothing
                // loaded" the same as "nothing to save".
                return MainForm.IXDARELData.HasChanges();
            }
        }


        /// <summary>
        /// Returns an integer value out of the input box
        /// </summary>
        /// <param name="input">Textbox as input control</param>
        /// <returns>Value as integer</returns>
        protected int getIntValue(System.Windows.Forms.TextBox input)
        { 
            int val;
            // Empty, non-numeric or out-of-range text yields 0, so a blank port box gives port 0
            // rather than an error.
            if(int.TryParse(input.Text, out val))
            {
                return val;
            }
            return 0;
        }

        /// <summary>
        /// Fills the DataSet with values to check before saving to the db
        /// </summary>
        /// <param name="data">Reference of the dataset</param>
        protected void prepareDataSetForAccessCheck(IXDARELDataSet data)
        {
            // A null target is ignored silently and nothing is added.
            if (data == null)
            {
                return;
            }

            // New Folder item
            FolderDataRow folder = data.FolderData.newFolderRow();
            // A fresh Guid is used, so the record checked never matches the folder being edited,
            // even when an existing folder is open.
            folder.Guid = Guid.NewGuid();
            folder.FolderName = MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.FolderNameBox.Text;
            folder.FolderPath = MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.SharedFolderPathBox.Text;
            folder.FtpFolder = MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.FTPFolderBox.Text;
            folder.FtpPort = getIntValue(MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.FTPPortBox);
            folder.FtpUserName = MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.FTPUserNameBox.Text;
            folder.IsAnonymous = MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.AnonymousAccessCheck.Checked;
            folder.IsFtp = MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.FTPFolderRadio.Checked;
            folder.FtpPassword = MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.FTPPasswordBox.Text;
            // An empty password box means the password was left unchanged, so the stored password
            // of the edited folder is used for the check.
            if (folder.FtpPassword == string.Empty)
            {
                // The lookup uses the panel's object Guid against the shared data set, not the
                // passed-in set; no record is found for an unsaved or unknown folder and the
                // password stays empty.
                FolderDataRow foldercopy = this.IXDARELDataSet.FolderData[MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.ObjectGuid];
                if (foldercopy != null)
                {
                    folder.FtpPassword = foldercopy.FtpPassword;
                }
            }
            data.FolderData.addFolderRow(folder);
        }
    }
}
