using RalviVik.MFP.RALRIVEX.Common.Data;

namespace RalviVik.MFP.RALRIVEX.Administration
{
    /// <summary>
    /// Loads the setting row (the operative user and the XML structure) into the settings panel and
    /// writes the panel values back into it; the first store creates the row.
    /// </summary>
    internal sealed class SettingsDataBinder : AbstractDataBinder
    {
        #region Ctor

        /// <summary>
        ///  Constructs instance
        /// </summary>
        public SettingsDataBinder()
        {
        }

        #endregion Ctor

        #region Public Methods

        /// <see cref="AbstractDataBinder.bindData"/>
        public override void bindData(System.Guid objectGuid)
        {
            base.bindData(objectGuid);

            attachHandlers();

            SettingDataRow row = IXDARELDataSet.SettingData.getSettingDataRow();

            // Without a setting row the authentication server and organisation of the logon are shown.
            if (row == null)
            {
                SettingsPanel.OrganisationBox.Text = DataProvider.Organization;
                SettingsPanel.AuthenticationServerBox.Text = DataProvider.AServerName;
                SettingsPanel.AddressBox.Text = DataProvider.AServerAddress;
                SettingsPanel.PortBox.Text = DataProvider.AServerPort.ToString();
                return;
            }

            SettingsPanel.OrganisationBox.Text = row.Organization;
            SettingsPanel.AuthenticationServerBox.Text = row.ASName;
            SettingsPanel.AddressBox.Text = row.ASAddress;
            SettingsPanel.PortBox.Text = row.ASPort.ToString();
            SettingsPanel.UsernameBox.Text = row.DWUsername;
            SettingsPanel.UniqueIDElementBox.Text = row.UniqueIDName;
            // The stored password is never loaded into the panel: empty boxes keep it.
        }


        /// <see cref="AbstractDataBinder.storeInCache"/>
        public override bool storeInCache(bool checkForRequired)
        {
            bool isValid = base.storeInCache(checkForRequired);
            if (!isValid)
            {
                showErrorMessage();
                return isValid;
            }

            SettingDataRow row = IXDARELDataSet.SettingData.getSettingDataRow();
            if (row == null)
            {
                row = IXDARELDataSet.SettingData.newSettingRow();
                row.Guid = System.Guid.NewGuid();
                IXDARELDataSet.SettingData.addSettingRow(row);
            }

            row.Organization = SettingsPanel.OrganisationBox.Text;
            row.ASName = SettingsPanel.AuthenticationServerBox.Text;
            row.ASAddress = SettingsPanel.AddressBox.Text;
            row.ASPort = getIntValue(SettingsPanel.PortBox);
            row.DWUsername = SettingsPanel.UsernameBox.Text;
            row.UniqueIDName = SettingsPanel.UniqueIDElementBox.Text;

            // An empty password box keeps the stored password.
            if (SettingsPanel.PasswordBox.Text != string.Empty)
            {
                row.DWPassword = SettingsPanel.PasswordBox.Text;
            }

            return isValid;
        }


        /// <see cref="AbstractDataBinder.unbindData"/>
        public override void unbindData()
        {
            base.unbindData();

            SettingsPanel.OrganisationBox.Clear();
            SettingsPanel.AuthenticationServerBox.Clear();
            SettingsPanel.AddressBox.Clear();
            SettingsPanel.PortBox.Clear();
            SettingsPanel.UsernameBox.Clear();
            SettingsPanel.PasswordBox.Clear();
            SettingsPanel.ConfirmPasswordBox.Clear();
            SettingsPanel.UniqueIDElementBox.Clear();
        }

        #endregion Public Methods

        #region Properties

        /// <summary Helper Wrapping data-bound Panel>
        private SettingsPanel SettingsPanel
        {
            get
            {
                return Panel as SettingsPanel;
            }
        }
        #endregion Properties
    }
}
