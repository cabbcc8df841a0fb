using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalviVik.MFP.RALRIVEX.Administration
{
    /// <summary>
    /// This is the panel for the details of one folder: a shared folder path or an FTP folder (host,
    /// port, anonymous or user and password), and whether the folder is active.
    /// </summary>
    internal class FolderDetailsPanel : AbstractPanel
    {
        // Controls

        private GroupBox m_detailsGroup;
        private Label m_headerLabel;

        private Label m_folderNameLabel;
        private TextBox m_folderNameBox;

        // Test Button for testing the folder access
        private Button m_testButton;

        private RadioButton m_sharedFolderRadio;
        private TextBox m_sharedFolderPathBox;

        private RadioButton m_ftpFolderRadio;
        private TextBox m_ftpFolderBox;

        private Label m_ftpPortLabel;
        private RegExTextBox m_ftpPortBox;

        private CheckBox m_anonymousAccessCheck;

        private Label m_ftpUserNameLabel;
        private TextBox m_ftpUserNameBox;

        private Label m_ftpPasswordLabel;
        private TextBox m_ftpPasswordBox;

        private Label m_ftpConfirmPasswordLabel;
        private TextBox m_ftpConfirmPasswordBox;

        private CheckBox m_isActiveCheck;

        private IAction m_testFolderAccessAction;

        public FolderDetailsPanel(FolderDetailsDataBinder binder,
            FolderDetailsValidator validator)
            : base(binder, validator)
        {
            // Every control is created and its handlers attached here, so the getters below return
            // null until this call has run, including while the base constructor runs.
            this.initializeComponent();
        }

        // Action for testing the folder access
        public IAction TestFolderAccessAction
        {
            get
            {
                return m_testFolderAccessAction;
            }
            set
            {
                // Assigning the same action again changes nothing, not even the button state.
                if (m_testFolderAccessAction == value)
                    return;

                m_testFolderAccessAction = value;
                if (m_testFolderAccessAction != null)
                {
                    // The button takes the action's Enabled value once, at assignment; a later
                    // change of the action's Enabled does not reach the button here.
                    m_testButton.Enabled = m_testFolderAccessAction.Enabled;
                }
                else
                {
                    // Without an action the button stays disabled, and a click does nothing.
                    m_testButton.Enabled = false;
                }
            }
        }

        // Getters for controls
        public TextBox FolderNameBox
        {
            get { return m_folderNameBox; }
        }

        public Button TestButton
        {
            get { return m_testButton; }
        }

        public RadioButton SharedFolderRadio
        {
            get { return m_sharedFolderRadio; }
        }

        public TextBox SharedFolderPathBox
        {
            get { return m_sharedFolderPathBox; }
        }

        public RadioButton FTPFolderRadio
        {
            get { return m_ftpFolderRadio; }
        }

        public TextBox FTPFolderBox
        {
            get { return m_ftpFolderBox; }
        }

        public RegExTextBox FTPPortBox
        {
            get { return m_ftpPortBox; }
        }

        public CheckBox AnonymousAccessCheck
        {
            get { return m_anonymousAccessCheck; }
        }

        public TextBox FTPUserNameBox
        {
            get { return m_ftpUserNameBox; }
        }

        public TextBox FTPPasswordBox
        {
            get { return m_ftpPasswordBox; }
        }

        public TextBox FTPConfirmPasswordBox
        {
            get { return m_ftpConfirmPasswordBox; }
        }

        public CheckBox IsActiveCheck
        {
            get { return m_isActiveCheck; }
        }

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handlers come off while the controls still exist, before base.Dispose tears them
                // down.
                this.detachHandlers();
                m_testFolderAccessAction = null;
            }

            base.Dispose(disposing);
        }

        protected override void attachHandlers()
        {
            base.attachHandlers();

            // attachHandlers and detachHandlers must list the same handlers. Each -= removes the
            // delegate added by the matching +=, since delegates compare by target and method.
            this.TestButton.Click += new EventHandler(this.onTestButtonClick);
            this.SharedFolderRadio.CheckedChanged += new EventHandler(this.onAccessChanged);
            this.FTPFolderRadio.CheckedChanged += new EventHandler(this.onAccessChanged);
            this.AnonymousAccessCheck.CheckedChanged += new EventHandler(this.onAccessChanged);
        }

        protected override void detachHandlers()
        {
            base.detachHandlers();

            this.TestButton.Click -= new EventHandler(this.onTestButtonClick);
            this.SharedFolderRadio.CheckedChanged -= new EventHandler(this.onAccessChanged);
            this.FTPFolderRadio.CheckedChanged -= new EventHandler(this.onAccessChanged);
            this.AnonymousAccessCheck.CheckedChanged -= new EventHandler(this.onAccessChanged);
        }

        protected override void InitLayout()
        {
            base.InitLayout();

            const int HEADER_HEIGHT = 31;

            this.m_headerLabel.Height = HEADER_HEIGHT;
            this.m_headerLabel.Font = new Font(this.m_headerLabel.Font.FontFamily, 12, FontStyle.Italic);
            this.m_headerLabel.ForeColor = Color.FromArgb(120, 170, 200);
            this.m_headerLabel.SetBounds(12, 18, 400, HEADER_HEIGHT);

            // Folder name, with the test button beside it
            this.m_folderNameLabel.SetBounds(this.m_headerLabel.Left, this.m_headerLabel.Bottom + 10, 150, 20);
            // Each row takes its position from the row above, so moving the header moves
            // everything. The folder name row is at y 18 + 31 + 10 = 59, and its box spans x 162
            // to 462.
            this.m_folderNameBox.SetBounds(this.m_folderNameLabel.Right, this.m_folderNameLabel.Top, 300, 20);
            // At 50 high, the button spans the folder name row and the shared folder row (y 59 to
            // 109). It sits at x 482, right of the boxes ending at 462.
            this.m_testButton.SetBounds(this.m_folderNameBox.Right + 20, this.m_folderNameLabel.Top, 100, 50);

            // Shared folder
            this.m_sharedFolderRadio.SetBounds(this.m_folderNameLabel.Left, this.m_folderNameLabel.Bottom + 20, 150, 20);
            this.m_sharedFolderPathBox.SetBounds(this.m_sharedFolderRadio.Right, this.m_sharedFolderRadio.Top, 300, 20);

            // FTP folder and port
            this.m_ftpFolderRadio.SetBounds(this.m_folderNameLabel.Left, this.m_sharedFolderRadio.Bottom + 20, 150, 20);
            this.m_ftpFolderBox.SetBounds(this.m_ftpFolderRadio.Right, this.m_ftpFolderRadio.Top, 300, 20);
            this.m_ftpPortLabel.SetBounds(this.m_ftpFolderBox.Right + 20, this.m_ftpFolderRadio.Top, 50, 20);
            // The port box spans x 532 to 582, right of the FTP folder box.
            this.m_ftpPortBox.SetBounds(this.m_ftpPortLabel.Right, this.m_ftpFolderRadio.Top, 50, 20);

            // FTP access
            this.m_anonymousAccessCheck.SetBounds(this.m_ftpFolderBox.Left, this.m_ftpFolderRadio.Bottom + 10, 300, 20);
            // A 20 pixel indent plus the 130 pixel width ends at x 162, so these boxes line up
            // with the boxes above.
            this.m_ftpUserNameLabel.SetBounds(this.m_folderNameLabel.Left + 20, this.m_anonymousAccessCheck.Bottom + 10, 130, 20);
            this.m_ftpUserNameBox.SetBounds(this.m_ftpUserNameLabel.Right, this.m_ftpUserNameLabel.Top, 300, 20);
            this.m_ftpPasswordLabel.SetBounds(this.m_ftpUserNameLabel.Left, this.m_ftpUserNameLabel.Bottom + 10, 130, 20);
            this.m_ftpPasswordBox.SetBounds(this.m_ftpPasswordLabel.Right, this.m_ftpPasswordLabel.Top, 300, 20);
            this.m_ftpConfirmPasswordLabel.SetBounds(this.m_ftpUserNameLabel.Left, this.m_ftpPasswordLabel.Bottom + 10, 130, 20);
            this.m_ftpConfirmPasswordBox.SetBounds(this.m_ftpConfirmPasswordLabel.Right, this.m_ftpConfirmPasswordLabel.Top, 300, 20);

            // Active
            this.m_isActiveCheck.SetBounds(this.m_folderNameLabel.Left, this.m_ftpConfirmPasswordLabel.Bottom + 20, 300, 20);

            // The group is docked to the top, so it takes its width from the panel and its height
            // only from here: 319 + 18 = 337. A control added below the active check must take its
            // place in this line.
            this.m_detailsGroup.Height = this.m_isActiveCheck.Bottom + 18;
        }

        #endregion

        #region Handler

        private void onTestButtonClick(object sender, EventArgs args)
        {
            if (m_testFolderAccessAction != null)
            {
                this.m_testFolderAccessAction.execute(this);
            }
        }

        /// <summary>
        /// Only the boxes of the chosen folder type can be edited, and the user name and passwords only
        /// without anonymous access.
        /// </summary>
        private void onAccessChanged(object sender, EventArgs args)
        {
            // User name and passwords apply only to FTP without anonymous access.
            bool ftp = this.m_ftpFolderRadio.Checked;
            bool user = ftp && !this.m_anonymousAccessCheck.Checked;

            // Disabled boxes keep their text; values of the folder type not chosen are not cleared
            // here.
            this.m_sharedFolderPathBox.Enabled = !ftp;
            this.m_ftpFolderBox.Enabled = ftp;
            this.m_ftpPortBox.Enabled = ftp;
            this.m_anonymousAccessCheck.Enabled = ftp;
            this.m_ftpUserNameBox.Enabled = user;
            this.m_ftpPasswordBox.Enabled = user;
            this.m_ftpConfirmPasswordBox.Enabled = user;
        }

        #endregion

        #region Intializer

        private void initializeComponent()
        {
            // ResumeLayout(false) at the end skips an immediate layout; the positions are set in
            // InitLayout.
            this.SuspendLayout();
            this.m_testFolderAccessAction = null;
            this.AutoScroll = true;
            // The top-docked group sits inside this padding.
            this.Padding = new Padding(12);

            this.m_headerLabel = new Label();
            this.addComponent(this.m_headerLabel);
            this.m_headerLabel.Text = Resources.FolderDetailsHeaderLabel;

            this.m_detailsGroup = new GroupBox();
            this.addComponent(this.m_detailsGroup);
            this.m_detailsGroup.Dock = DockStyle.Top;

            this.m_testButton = new Button();
            this.addComponent(this.m_testButton);
            // TabIndex 0 puts the test button first in the tab order, ahead of the folder name box
            // to its left. The steps of 10 leave room for controls in between.
            this.m_testButton.TabIndex = 0;
            this.m_testButton.Text = Resources.SettingsTestButton;

            this.m_folderNameLabel = new Label();
            this.addComponent(this.m_folderNameLabel);
            this.m_folderNameLabel.Text = Resources.FolderNameLabel;

            this.m_folderNameBox = new TextBox();
            this.addComponent(this.m_folderNameBox);
            this.m_folderNameBox.TabIndex = 10;

            this.m_sharedFolderRadio = new RadioButton();
            this.addComponent(this.m_sharedFolderRadio);
            this.m_sharedFolderRadio.TabIndex = 20;
            this.m_sharedFolderRadio.Text = Resources.SharedFolderRadio;
            // Shared folder is the default type. Both radios share the group, so checking one
            // unchecks the other. No CheckedChanged handler is attached yet, so this fires
            // nothing.
            this.m_sharedFolderRadio.Checked = true;

            this.m_sharedFolderPathBox = new TextBox();
            this.addComponent(this.m_sharedFolderPathBox);
            this.m_sharedFolderPathBox.TabIndex = 30;

            this.m_ftpFolderRadio = new RadioButton();
            this.addComponent(this.m_ftpFolderRadio);
            this.m_ftpFolderRadio.TabIndex = 40;
            this.m_ftpFolderRadio.Text = Resources.FTPFolderRadio;

            this.m_ftpFolderBox = new TextBox();
            this.addComponent(this.m_ftpFolderBox);
            this.m_ftpFolderBox.TabIndex = 50;

            this.m_ftpPortLabel = new Label();
            this.addComponent(this.m_ftpPortLabel);
            this.m_ftpPortLabel.Text = Resources.PortLabel;

            // digits only, an empty value included
            this.m_ftpPortBox = new RegExTextBox(Configuration.INTEGER_PATTERN);
            this.addComponent(this.m_ftpPortBox);
            this.m_ftpPortBox.TabIndex = 60;

            this.m_anonymousAccessCheck = new CheckBox();
            this.addComponent(this.m_anonymousAccessCheck);
            this.m_anonymousAccessCheck.TabIndex = 70;
            this.m_anonymousAccessCheck.Text = Resources.AnonymousAccessCheck;
            // Checked by default, so user name and passwords start disabled.
            this.m_anonymousAccessCheck.Checked = true;

            this.m_ftpUserNameLabel = new Label();
            this.addComponent(this.m_ftpUserNameLabel);
            this.m_ftpUserNameLabel.Text = Resources.LoginUserLabel;

            this.m_ftpUserNameBox = new TextBox();
            this.addComponent(this.m_ftpUserNameBox);
            this.m_ftpUserNameBox.TabIndex = 80;

            this.m_ftpPasswordLabel = new Label();
            this.addComponent(this.m_ftpPasswordLabel);
            this.m_ftpPasswordLabel.Text = Resources.SettingsPasswordLabel;

            this.m_ftpPasswordBox = new TextBox();
            this.addComponent(this.m_ftpPasswordBox);
            this.m_ftpPasswordBox.TabIndex = 90;
            this.m_ftpPasswordBox.UseSystemPasswordChar = true;

            this.m_ftpConfirmPasswordLabel = new Label();
            this.addComponent(this.m_ftpConfirmPasswordLabel);
            this.m_ftpConfirmPasswordLabel.Text = Resources.SettingsConfirmPasswordLabel;

            this.m_ftpConfirmPasswordBox = new TextBox();
            this.addComponent(this.m_ftpConfirmPasswordBox);
            this.m_ftpConfirmPasswordBox.TabIndex = 100;
            this.m_ftpConfirmPasswordBox.UseSystemPasswordChar = true;

            this.m_isActiveCheck = new CheckBox();
            this.addComponent(this.m_isActiveCheck);
            this.m_isActiveCheck.TabIndex = 110;
            this.m_isActiveCheck.Text = Resources.IsActiveCheck;

            // Adding the controls to the group makes the group their parent, so the coordinates
            // set in InitLayout are relative to the group.
            this.m_detailsGroup.Controls.AddRange(new Control[]{
                this.m_headerLabel,
                this.m_folderNameLabel,
                this.m_folderNameBox,
                this.m_testButton,
                this.m_sharedFolderRadio,
                this.m_sharedFolderPathBox,
                this.m_ftpFolderRadio,
                this.m_ftpFolderBox,
                this.m_ftpPortLabel,
                this.m_ftpPortBox,
                this.m_anonymousAccessCheck,
                this.m_ftpUserNameLabel,
                this.m_ftpUserNameBox,
                this.m_ftpPasswordLabel,
                this.m_ftpPasswordBox,
                this.m_ftpConfirmPasswordLabel,
                this.m_ftpConfirmPasswordBox,
                this.m_isActiveCheck
                });

            // Only the group is a direct child of the panel.
            this.Controls.AddRange(new Control[] { this.m_detailsGroup });

            this.ResumeLayout(false);
            // This must follow the creation of every control it subscribes to.
            this.attachHandlers();
            // The handler has to run once by hand: the initial Checked values were set before the
            // handlers were attached. With shared folder and anonymous access checked, every FTP
            // box starts disabled.
            this.onAccessChanged(this, EventArgs.Empty);
        }

        #endregion
    }
}
