/*
 * Builds a Windows Forms panel for connection settings: labelled text boxes for organization,
 * server, login address, port, username, password with confirmation, and a unique ID element name,
 * plus a button for testing the connection. The constructor hands the binder and validator to the
 * base class, then initializeComponent creates the controls, puts them in a top-docked group box
 * and attaches the click handler. InitLayout later places each control at fixed pixel positions,
 * each row built from the row above it. A click on the test button goes to a replaceable IAction,
 * whose Enabled flag is copied to the button when the action is assigned. Dispose detaches the
 * handler and drops the action.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using RalviVik.MFP.RALRIVEX.Administration;

namespace RalviVik.MFP.RALRIVEX.Administration
{
    /// <summary>
    /// This is the panel for the connection settings.
    /// </summary>
    internal class SettingsPanel : AbstractPanel
    {
        // Controls

        private GroupBox m_headerGroup;
        private Label m_headerLabel;

        /// <summary>
        /// Holds every visible control of the panel; its height is not fixed but computed at the
        /// end of InitLayout from the bottom of the last row.
        /// </summary>
        private GroupBox m_detailsGroup;
        private Label m_userSettingsLabel;

        // Organization
        private Label m_organizationLabel;
        private TextBox m_organizationBox;

        private Label m_serverLabel;
        private TextBox m_serverBox;

        // Test Button for testing the connection settings
        private Button m_testButton;

        // Address of the login service
        private Label m_addressLabel;
        private TextBox m_addressBox;

        private Label m_portLabel;
        /// <summary>
        /// Built in initializeComponent with a pattern of zero or more digits, so an empty value
        /// also matches that pattern.
        /// </summary>
        private RegExTextBox m_portBox;

        // Username used for login
        private Label m_usernameLabel;
        private TextBox m_usernameBox;

        // Password used for login
        private Label m_passwordLabel;
        private TextBox m_passwordBox;

        // Confirm password text box
        private Label m_confirmPasswordLabel;
        private TextBox m_confirmPasswordBox;

        private Label m_xmlStructureLabel;
        private Label m_uniqueIDLabel;
        // Unique ID element name
        private TextBox m_uniqueIDBox;

        /// <summary>
        /// Set to null in initializeComponent without going through the setter, so the button keeps
        /// its default enabled state until an action is assigned; clicks do nothing while it is
        /// null.
        /// </summary>
        private IAction m_testConnectionAction;

        /// <summary>
        /// The controls exist once this returns, but their positions and sizes are set only later,
        /// when InitLayout runs.
        /// </summary>
        public SettingsPanel(SettingsDataBinder binder,
            SettingsValidator validator)
            : base(binder, validator)
        {
            this.initializeComponent();
        }

        // Action for testing the connection
        public IAction TestConnectionAction
        {
            get
            {
                return m_testConnectionAction;
            }
            set
            {
                // Assigning the instance already held returns here and leaves the button state
                // unchanged.
                if (m_testConnectionAction == value)
                    return;

                m_testConnectionAction = value;
                if (m_testConnectionAction != null)
                {
                    // The action's Enabled value is read only at assignment time in this class; a
                    // later change to it is not passed on to the button.
                    m_testButton.Enabled = m_testConnectionAction.Enabled;
                }
                else
                {
                    // With no action there is nothing to run, so the button is disabled.
                    m_testButton.Enabled = false;
                }
            }
        }

        // Getters for controls
        public TextBox OrganisationBox
        {
            // These getters return the live controls rather than copies of their text, so callers
            // read and write the values directly on the controls.
            get
            {
                return m_organizationBox;
            }
        }

        public TextBox AuthenticationServerBox
        {
            get
            {
                return m_serverBox;
            }
        }

        public Button TestButton
        {
            get
            {
                return m_testButton;
            }
        }

        public TextBox AddressBox
        {
            get
            {
                return m_addressBox;
            }
        }

        public TextBox PortBox
        {
            get
            {
                // The field is a RegExTextBox but is returned through its TextBox base type.
                return m_portBox;
            }
        }

        public TextBox UsernameBox
        {
            get
            {
                return m_usernameBox;
            }
        }

        public TextBox PasswordBox
        {
            get
            {
                return m_passwordBox;
            }
        }

        public TextBox ConfirmPasswordBox
        {
            get
            {
                return m_confirmPasswordBox;
            }
        }

        public TextBox UniqueIDElementBox
        {
            get
            {
                return m_uniqueIDBox;
            }
        }

        #region Overrides

        /// <summary>
        /// When disposing, the handler is detached before the base class disposes the controls, and
        /// the action reference is cleared so the panel no longer holds it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.detachHandlers();
                m_testConnectionAction = null;
            }

            base.Dispose(disposing);
        }

        protected override void attachHandlers()
        {
            base.attachHandlers();

            // Runs from the end of initializeComponent, after TestButton has been created, so the
            // property is not null here.
            this.TestButton.Click += new EventHandler(this.onTestButtonClick);
        }

        protected override void detachHandlers()
        {
            base.detachHandlers();

            // A new delegate for the same target and method compares equal to the one added in
            // attachHandlers, so this removes that subscription.
            this.TestButton.Click -= new EventHandler(this.onTestButtonClick);
        }
        /// <summary>
        /// Every row's Top is the Bottom of the row above plus a gap, so changing the height or gap
        /// of one row moves every row below it; all coordinates are relative to the details group
        /// that holds these controls.
        /// </summary>
        protected override void InitLayout()
        {
            // set standard values
            base.InitLayout();

            // Standard values
            const int HEADER_HEIGHT = 31;

            // With the header at y 18 and a height of 31, its Bottom is 49, which is where the
            // user-settings band begins.
            this.m_headerLabel.Height = HEADER_HEIGHT;
            this.m_headerLabel.Font = new Font(this.m_headerLabel.Font.FontFamily, 12, FontStyle.Italic);
            this.m_headerLabel.ForeColor = Color.FromArgb(120, 170, 200);

            // header
            this.m_headerLabel.SetBounds(12,
                18,
                400,
                HEADER_HEIGHT);

            // **************************
            // user settings
            // **************************

            this.m_userSettingsLabel.SetBounds(
                this.m_headerLabel.Left, this.m_headerLabel.Bottom,
                600, 20);
            this.m_userSettingsLabel.BackColor = Color.FromArgb(120, 170, 200);
            this.m_userSettingsLabel.ForeColor = Color.FromArgb(255, 200, 100);
            this.m_userSettingsLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.m_userSettingsLabel.Font = new Font(this.m_userSettingsLabel.Font.FontFamily, 9, FontStyle.Regular);

            // Organization
            this.m_organizationLabel.SetBounds(
                this.m_headerLabel.Left, this.m_userSettingsLabel.Bottom + 20,
                200, 20);

            // The organization label spans x 12 to 212, so the box starts at 212 and ends at 612;
            // the other 400-wide boxes share this right edge.
            this.m_organizationBox.SetBounds(this.m_organizationLabel.Right, this.m_organizationLabel.Top,
                400, 20);

            // At x 632 and y 89 with a height of 50, the button spans the organization row (89 to
            // 109) and the server row (119 to 139).
            this.m_testButton.SetBounds(this.m_organizationBox.Right + 20, this.m_organizationLabel.Top,
                100, 50);

            // Server
            this.m_serverLabel.SetBounds(this.m_organizationLabel.Left, this.m_organizationLabel.Bottom + 10,
                200, 20);

            this.m_serverBox.SetBounds(this.m_serverLabel.Right,
                this.m_serverLabel.Top,
                400,
                20);

            // Login Address
            this.m_addressLabel.SetBounds(this.m_organizationLabel.Left, this.m_serverLabel.Bottom + 10,
                200, 20);

            // Only 200 wide (212 to 412), which leaves room for the port field on the same row.
            this.m_addressBox.SetBounds(this.m_addressLabel.Right,
                this.m_addressLabel.Top,
                200,
                20);
            
            // Port

            this.m_portLabel.SetBounds(this.m_addressBox.Right + 20, this.m_serverLabel.Bottom + 10,
                80, 20);

            // The port label runs from 432 to 512, so the 100-wide port box ends at 612, in line
            // with the 400-wide boxes; its row top of 149 comes from the server label, the same as
            // the address row.
            this.m_portBox.SetBounds(this.m_portLabel.Right, this.m_portLabel.Top,
                100, 20);
            
            // Username

            this.m_usernameLabel.SetBounds(this.m_organizationLabel.Left, this.m_portLabel.Bottom + 10,
                200, 20);

            // The port label's Bottom (169) equals the address row's Bottom, so the username row
            // starts at 179.
            this.m_usernameBox.SetBounds(this.m_usernameLabel.Right, this.m_usernameLabel.Top,
                400, 20);

            // Password

            this.m_passwordLabel.SetBounds(this.m_organizationLabel.Left, this.m_usernameLabel.Bottom + 10,
                200, 20);

            this.m_passwordBox.SetBounds(this.m_passwordLabel.Right, this.m_passwordLabel.Top,
                400, 20);

            // Confirm Password

            this.m_confirmPasswordLabel.SetBounds(this.m_organizationLabel.Left, this.m_passwordLabel.Bottom + 10,
                200, 20);

            this.m_confirmPasswordBox.SetBounds(this.m_confirmPasswordLabel.Right, this.m_confirmPasswordLabel.Top,
               400, 20);

            // **************************
            // XML structure
            // **************************

            this.m_xmlStructureLabel.SetBounds(
                this.m_organizationLabel.Left, this.m_confirmPasswordLabel.Bottom + 30,
                600, 20);
            this.m_xmlStructureLabel.BackColor = Color.FromArgb(120, 170, 200);
            this.m_xmlStructureLabel.ForeColor = Color.FromArgb(255, 200, 100);
            this.m_xmlStructureLabel.TextAlign = ContentAlignment.MiddleLeft;
            // A 30-pixel gap separates the two sections: the confirm row ends at 259, so this band
            // sits at 289 to 309, styled the same as the user-settings band.
            this.m_xmlStructureLabel.Font = new Font(this.m_userSettingsLabel.Font.FontFamily, 9, FontStyle.Regular);

            // Unique element name

            this.m_uniqueIDLabel.SetBounds(this.m_organizationLabel.Left, this.m_xmlStructureLabel.Bottom + 10,
               200, 20);

            this.m_uniqueIDBox.SetBounds(this.m_uniqueIDLabel.Right,
                this.m_uniqueIDLabel.Top,
                400, 20);

            // set height of details groupbox
            this.m_detailsGroup.Height = this.m_uniqueIDBox.Bottom + 18;
        }

        #endregion

        #region Handler

        private void onTestButtonClick(object sender, EventArgs args)
        {
            // Clicks can arrive while no action is assigned, as the button starts enabled.
            if (m_testConnectionAction != null)
            {
                // The panel itself is passed as the argument.
                this.m_testConnectionAction.execute(this);
            }
        }

        #endregion

        #region Intializer

        private void initializeComponent()
        {
            // Layout is suspended while the controls are created and added; ResumeLayout(false) at
            // the end resumes it without forcing an immediate layout pass.
            this.SuspendLayout();
            // actions
            this.m_testConnectionAction = null;
            // this 
            this.AutoScroll = true;
            // With AutoScroll set, the panel shows scroll bars when its client area is smaller
            // than the 357-pixel group.
            this.Padding = new Padding(12);

            // Header Groupbox
            this.m_headerGroup = new GroupBox();
            this.addComponent(this.m_headerGroup);


            // Header
            this.m_headerLabel = new Label();
            this.addComponent(this.m_headerLabel);
            this.m_headerLabel.Text = Resources.SettingsHeaderLabel;

            // User settings
            this.m_userSettingsLabel = new Label();
            this.addComponent(this.m_userSettingsLabel);
            this.m_userSettingsLabel.Text = Resources.UserSettingsLabel;

            // XML structure
            this.m_xmlStructureLabel = new Label();
            this.addComponent(this.m_xmlStructureLabel);
            this.m_xmlStructureLabel.Text = Resources.XMLStructureLabel;

            // details Groupbox
            this.m_detailsGroup = new GroupBox();
            this.addComponent(this.m_detailsGroup);
            this.m_detailsGroup.Dock = DockStyle.Top;

            // Test Connection button
            this.m_testButton = new Button();
            this.addComponent(this.m_testButton);
            // Tab index 0 makes the button the first stop inside the group; the text boxes use
            // indices 10 to 140, spaced apart so they follow in row order.
            this.m_testButton.TabIndex = 0;
            this.m_testButton.Text = Resources.SettingsTestButton;

            // Organization
            this.m_organizationLabel = new Label();
            this.addComponent(this.m_organizationLabel);
            this.m_organizationLabel.Text = Resources.OrganizationLabel;

            this.m_organizationBox = new TextBox();
            this.addComponent(this.m_organizationBox);
            this.m_organizationBox.TabIndex = 10;

            // server Address
            this.m_serverLabel = new Label();
            this.addComponent(this.m_serverLabel);
            this.m_serverLabel.Text = Resources.ServerLabel;

            this.m_serverBox = new TextBox();
            this.addComponent(this.m_serverBox);
            this.m_serverBox.TabIndex = 40;
            // The server, address and port boxes all start disabled, and nothing in this class
            // enables them again.
            this.m_serverBox.Enabled = false;

            // Address of the Login Service
            this.m_addressLabel = new Label();
            this.addComponent(this.m_addressLabel);
            this.m_addressLabel.Text = Resources.LoginAddressLabel;

            this.m_addressBox = new TextBox();
            this.addComponent(this.m_addressBox);
            this.m_addressBox.TabIndex = 50;
            this.m_addressBox.Enabled = false;
            
            // port
            this.m_portLabel = new Label();
            this.addComponent(this.m_portLabel);
            this.m_portLabel.Text = Resources.SettingsUserPortLabel;

            // The pattern allows only the digits 0 to 9, repeated any number of times, including
            // none.
            m_portBox = new RegExTextBox("^([0-9]*)$");
            this.addComponent(this.m_portBox);
            this.m_portBox.TabIndex = 60;
            this.m_portBox.Enabled = false;

            // Username of the System
            this.m_usernameLabel = new Label();
            this.addComponent(this.m_usernameLabel);
            this.m_usernameLabel.Text = Resources.RalviVikUserName;

            this.m_usernameBox = new TextBox();
            this.addComponent(this.m_usernameBox);
            this.m_usernameBox.TabIndex = 70;

            // Password of the user
            this.m_passwordLabel = new Label();
            this.addComponent(this.m_passwordLabel);
            this.m_passwordLabel.Text = Resources.SettingsPasswordLabel;

            this.m_passwordBox = new TextBox();
            this.addComponent(this.m_passwordBox);
            this.m_passwordBox.TabIndex = 90;
            // Both password boxes mask their input with the system password character.
            this.m_passwordBox.UseSystemPasswordChar = true;

            // Confirm password of user
            this.m_confirmPasswordLabel = new Label();
            this.addComponent(this.m_confirmPasswordLabel);
            this.m_confirmPasswordLabel.Text = Resources.SettingsConfirmPasswordLabel;

            this.m_confirmPasswordBox = new TextBox();
            this.addComponent(this.m_confirmPasswordBox);
            this.m_confirmPasswordBox.TabIndex = 100;
            this.m_confirmPasswordBox.UseSystemPasswordChar = true;

            // Unique element name
            this.m_uniqueIDLabel = new Label();
            this.addComponent(this.m_uniqueIDLabel);
            this.m_uniqueIDLabel.Text = Resources.UniqueIDLabel;
            
            this.m_uniqueIDBox = new TextBox();
            this.addComponent(this.m_uniqueIDBox);
            this.m_uniqueIDBox.TabIndex = 140;

            // Add to parent
            this.m_detailsGroup.Controls.AddRange(new Control[]{
                this.m_headerLabel,
                this.m_userSettingsLabel,
                this.m_organizationLabel,
                this.m_organizationBox, 
                this.m_serverLabel,
                this.m_serverBox,
                this.m_testButton,
                this.m_addressLabel,
                this.m_addressBox,
                this.m_portLabel,
                this.m_portBox,
                this.m_usernameLabel,
                this.m_usernameBox,
                this.m_passwordLabel,
                this.m_passwordBox,
                this.m_confirmPasswordLabel,
                this.m_confirmPasswordBox,
                this.m_xmlStructureLabel,
                this.m_uniqueIDLabel,
                this.m_uniqueIDBox
                });

            // Only the details group is added to the panel directly; the labels, boxes and button
            // are its children, which is why their InitLayout coordinates are measured from the
            // group.
            this.Controls.AddRange(new Control[] { this.m_detailsGroup });

            this.ResumeLayout(false);
            // Handlers are attached last, after all controls exist, because attachHandlers uses
            // TestButton.
            this.attachHandlers();
        }

        #endregion
    }
}
