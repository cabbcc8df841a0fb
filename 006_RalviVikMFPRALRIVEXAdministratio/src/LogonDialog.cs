/*
 * A fixed-size logon form that collects an authentication type, organisation, server, address,
 * port, user and password, and ends with OK or Cancel. The constructor builds and wires every
 * control, so all property getters return live controls from then on. Callers read or prefill
 * values through those getters. OnLayout places the controls on each layout pass. Changing the
 * authentication type switches the user and password boxes on or off, and either button sets
 * DialogResult.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace RalviVik.MFP.RALRIVEX.Administration
{
	/// <summary>
	/// The main logon dialog which is the first dialog at startup.
	/// </summary>
	[DesignerCategory( "Code" )]
	public class LogonDialog : Form
	{
		#region constructor

		/// <summary>
		/// Constructor of the main logon dialog.
		/// </summary>
		public
		LogonDialog()
		{
			// Builds the controls, docks them and attaches the handlers. No separate setup call is
			// needed.
			initializeComponent() ;
		}

		#endregion

		#region public methods

		/// <summary>
		/// Button OK.
		/// </summary>
		public Button
		OKButton
		{
			get
			{
				return( m_okButton ) ;
			}
		}

		/// <summary>
		/// Button Cancel.
		/// </summary>
		public Button
		CancelItButton
		{
			get
			{
				return( m_cancelButton ) ;
			}
		}

		/// <summary>
		/// StandardComboBox with authentication type selections.
		/// </summary>
		public StandardComboBox
		AuthenticationTypeCombo
		{
			get
			{
				return( m_authenticationTypeCombo ) ;
			}
		}

		/// <summary>
		/// TextBox with organization entry.
		/// </summary>
		public TextBox
		OrganisationBox
		{
			get
			{
				return( m_organisationBox ) ;
			}
		}

		/// <summary>
		/// TextBox with authentication server entry.
		/// </summary>
		public TextBox
		AuthenticationServerBox
		{
			get
			{
				return( m_authenticationServerBox ) ;
			}
		}

		/// <summary>
		/// TextBox with login address entry.
		/// </summary>
		public TextBox
		AddressBox
		{
			get
			{
				return( m_addressBox ) ;
			}
		}

		/// <summary>
		/// Field with port number entry.
		/// </summary>
		public RegExTextBox
		PortBox
		{
			get
			{
				return( m_portBox ) ;
			}
		}

		/// <summary>
		/// Field for login user entry.
		/// </summary>
		public TextBox
		UserBox
		{
			get
			{
				return( m_userBox ) ;
			}
		}

		/// <summary>
		/// Field for login password entry.
		/// </summary>
		public TextBox
		PasswordBox
		{
			get
			{
				return( m_passwordBox ) ;
			}
		}

		#endregion

		#region protected methods

		/// <summary>
		/// Positions are recomputed on every layout pass, and each row hangs off the row above it
		/// (top = previous bottom + Y_GAP). Worked through: the type row sits at y 18–38,
		/// organisation at 43, server at 68 and address/port at 93. The user row uses a doubled gap
		/// (113 + 10 = 123), and password sits at 148. Labels are 200 wide from x 12, so the input
		/// boxes start at x 212.
		/// </summary>
		protected override void
		OnLayout( LayoutEventArgs args )
		{
			base.OnLayout( args ) ;

			// header

			m_headerLabel.Height = 26 ;
			// A new 11pt bold font in the label's own family is assigned on every layout pass.
			m_headerLabel.Font = new System.Drawing.Font( m_headerLabel.Font.FontFamily, 11, FontStyle.Bold ) ;
            m_headerLabel.ForeColor= System.Drawing.Color.FromArgb(0,0,0);
            m_headerLabel.TextAlign = ContentAlignment.MiddleLeft;

			// login params panel

			m_authenticationTypeLabel.SetBounds(PANEL_PADDING, 18, 200, CONTROL_HEIGHT) ;
			// This box's right edge (212 + 400 = 612) is also the reference for the Cancel button
			// below, so it must be placed first.
			m_authenticationTypeCombo.SetBounds(m_authenticationTypeLabel.Right, m_authenticationTypeLabel.Top, 400, CONTROL_HEIGHT) ;

			m_organisationLabel.SetBounds(m_authenticationTypeLabel.Left, m_authenticationTypeCombo.Bottom + Y_GAP, 200, CONTROL_HEIGHT) ;
			m_organisationBox.SetBounds( m_organisationLabel.Right, m_organisationLabel.Top, 400, CONTROL_HEIGHT) ;

			m_authenticationServerLabel.SetBounds(m_authenticationTypeLabel.Left, m_organisationLabel.Bottom + Y_GAP, 200, CONTROL_HEIGHT) ;
			m_authenticationServerBox.SetBounds( m_authenticationServerLabel.Right, m_authenticationServerLabel.Top, 400, CONTROL_HEIGHT) ;

			m_addressLabel.SetBounds(m_authenticationTypeLabel.Left, m_authenticationServerLabel.Bottom + Y_GAP, 200, CONTROL_HEIGHT) ;
			// The address box is half width so the port pair fits on the same row. The address box
			// ends at 412, the port label spans 432–512 and the port box spans 512–612, matching
			// the right edge of the full-width boxes.
			m_addressBox.SetBounds( m_addressLabel.Right, m_addressLabel.Top, 200, CONTROL_HEIGHT) ;

			m_portLabel.SetBounds( m_addressBox.Right + X_GAP, m_addressLabel.Top, 80, CONTROL_HEIGHT) ;
			m_portBox.SetBounds( m_portLabel.Right, m_portLabel.Top, 100, CONTROL_HEIGHT) ;

			m_userLabel.SetBounds(m_authenticationTypeLabel.Left, m_portLabel.Bottom + Y_GAP * 2, 200, CONTROL_HEIGHT) ;
			m_userBox.SetBounds( m_userLabel.Right, m_userLabel.Top, 400, CONTROL_HEIGHT) ;

			m_passwordLabel.SetBounds(m_authenticationTypeLabel.Left, m_userLabel.Bottom + Y_GAP, 200, CONTROL_HEIGHT) ;
			m_passwordBox.SetBounds( m_passwordLabel.Right, m_passwordLabel.Top, 400, CONTROL_HEIGHT) ;

			// buttons panel

			m_okButton.SetBounds(TOP_OFFSET, LEFT_OFFSET, 100, CONTROL_HEIGHT) ;
			// The left edge is 612 + 24 − 100 = 536, so with BUTTON_WIDTH 100 the right edge lands
			// at 636. The top is copied from OK, which must therefore be placed first.
			m_cancelButton.SetBounds(m_authenticationTypeCombo.Right + 24 - 100, m_okButton.Top, BUTTON_WIDTH, BUTTON_HEIGHT) ;

			// The bottom-docked panel is sized to the OK button's bottom, 6 + 20 = 26.
			m_buttonPanel.Height = m_okButton.Bottom ;
		}

		protected override void
		OnActivated( EventArgs e )
		{
			base.OnActivated( e ) ;

			// Runs on every activation, not only the first, so focus returns to the user box
			// whenever the dialog regains focus.
			m_userBox.Focus() ;
		}

		protected override void
		Dispose( bool disposing )
		{
			if( disposing == true )
			{
				// Handlers are detached only on an explicit dispose, before the base class
				// releases the form.
				detachHandlers() ;
			}

			base.Dispose( disposing ) ;
		}

		#endregion

		#region private methods

		private void
		initializeComponent()
		{
			// Layout stays suspended until every control field exists, because OnLayout touches
			// all of them. ResumeLayout(true) then runs the deferred layout once.
			SuspendLayout() ;

			m_component = new Container() ;

			Text = Resources.LogonDialogCaption ;
			Padding = new Padding(PANEL_PADDING);
			Size = new Size( FORM_WIDTH, FORM_HEIGHT ) ;
			Icon = RalviVik.MFP.RALRIVEX.Administration.Resources.keys;

			FormBorderStyle = FormBorderStyle.FixedSingle ;
			MaximizeBox = false ;
			MinimizeBox = false ;

			// header

			m_headerLabel = new Label() ;
			m_component.Add( m_headerLabel ) ;
			m_headerLabel.Text = Resources.LogonHeaderLabel ;
			m_headerLabel.Dock = DockStyle.Top ;

			// login params panel

			m_authenticationTypeLabel = new Label() ;
			m_component.Add( m_authenticationTypeLabel ) ;
			m_authenticationTypeLabel.Text = Resources.AuthenticationTypeLabel;

			m_authenticationTypeCombo = new StandardComboBox();
			m_component.Add( m_authenticationTypeCombo ) ;
			// The tab indices 10, 20, 30, 35, 40, 50 and 60 rise in the same order as the rows
			// from top to bottom.
			m_authenticationTypeCombo.TabIndex = 10;
			m_authenticationTypeCombo.Items.AddRange(
				new ComboBoxItem[]{
					new ComboBoxItem( 1, Resources.AuthenticationTypeWindows),
					new ComboBoxItem( 2, Resources.AuthenticationTypeRalviVik)});
			// The selection is made before attachHandlers runs, so the change handler does not
			// fire for it. The user and password boxes keep their default enabled state.
			m_authenticationTypeCombo.selectComboBoxItem(2) ;

			m_organisationLabel = new Label() ;
			m_component.Add( m_organisationLabel ) ;
			m_organisationLabel.Text = Resources.OrganizationLabel ;

			m_organisationBox = new TextBox() ;
			m_component.Add( m_organisationBox ) ;
			m_organisationBox.TabIndex = 20 ;

			m_authenticationServerLabel = new Label() ;
			m_component.Add( m_authenticationServerLabel ) ;
			m_authenticationServerLabel.Text = Resources.AuthenticationServerLabel;

			m_authenticationServerBox = new TextBox() ;
			m_component.Add( m_authenticationServerBox ) ;
			m_authenticationServerBox.TabIndex = 30;
			// The server, address and port boxes start disabled. This class never re-enables them,
			// since the type handler toggles only the user and password boxes.
			m_authenticationServerBox.Enabled = false;

			m_addressLabel = new Label() ;
			m_component.Add( m_addressLabel ) ;
			m_addressLabel.Text = Resources.LoginAddressLabel ;

			m_addressBox = new TextBox() ;
			m_component.Add( m_addressBox ) ;
			m_addressBox.TabIndex = 35 ;
			m_addressBox.Enabled = false;

			m_portLabel = new Label() ;
			m_component.Add( m_portLabel ) ;
			m_portLabel.Text = Resources.PortLabel ;

			// The pattern matches an empty string or digits only.
			m_portBox = new RegExTextBox( "^([0-9]*)$" ) ;
			m_component.Add( m_portBox ) ;
			m_portBox.TabIndex = 40;
			m_portBox.Enabled = false;

			m_userLabel = new Label() ;
			m_component.Add( m_userLabel ) ;
			m_userLabel.Text = Resources.LoginUserLabel ;

			m_userBox = new TextBox() ;
			m_component.Add( m_userBox ) ;
			m_userBox.TabIndex = 50;

			m_passwordLabel = new Label() ;
			m_component.Add( m_passwordLabel ) ;
			m_passwordLabel.Text = Resources.LoginPasswordLabel ;

			m_passwordBox = new TextBox() ;
			m_component.Add( m_passwordBox ) ;
			m_passwordBox.TabIndex = 60;
			// Typed characters are masked with the system password character.
			m_passwordBox.UseSystemPasswordChar = true ;

			m_loginGroup = new GroupBox() ;
			m_component.Add( m_loginGroup ) ;
			m_loginGroup.Dock = DockStyle.Fill ;

			// Every row control lives inside the group box, so the SetBounds coordinates in
			// OnLayout are relative to the group.
			m_loginGroup.Controls.AddRange( new Control[] {
				m_authenticationTypeLabel, m_authenticationTypeCombo,
				m_organisationLabel, m_organisationBox,
				m_authenticationServerLabel, m_authenticationServerBox,
				m_addressLabel, m_addressBox,
				m_portLabel, m_portBox,
				m_userLabel, m_userBox,
				m_passwordLabel, m_passwordBox
				} ) ;

			// buttons panel

			m_buttonPanel = new Panel() ;
			m_component.Add( m_buttonPanel ) ;
			m_buttonPanel.Dock = DockStyle.Bottom ;

			m_okButton = new Button() ;
			m_component.Add( m_okButton ) ;
			m_okButton.Text = Resources.LoginText ;

			m_cancelButton = new Button() ;
			m_component.Add( m_cancelButton ) ;
			m_cancelButton.Text = Resources.canceltext ;

			m_buttonPanel.Controls.AddRange( new Control[] {
				m_okButton, m_cancelButton} ) ;

			// WinForms docks controls in reverse z-order. Bringing the Fill group to the front
			// makes it take only the space left after the Top header and the Bottom button panel.
			Controls.Add( m_buttonPanel ) ;
			Controls.Add( m_loginGroup ) ;
			Controls.Add( m_headerLabel ) ;

			m_loginGroup.BringToFront() ;

			// Pressing Enter clicks OK, which runs onOKButtonClick.
			AcceptButton = m_okButton ;

			ResumeLayout( true ) ;

			// This runs last because attachHandlers reaches the controls through the property
			// getters, which return the fields assigned above.
			attachHandlers() ;
		}

		private void
		attachHandlers()
		{
			OKButton.Click += new EventHandler( onOKButtonClick ) ;
			CancelItButton.Click += new EventHandler( onCancelButtonClick ) ;

			AuthenticationTypeCombo.SelectedValueChanged += new EventHandler( onAuthenticationTypeComboSelectionChanged ) ;
		}

		private void
		onAuthenticationTypeComboSelectionChanged(
			object sender,
			EventArgs args )
		{
			// The choice is made by comparing the selected item's string form with the Windows
			// caption. Any other selection enables the user and password boxes.
			if( m_authenticationTypeCombo.SelectedItem.ToString() == Resources.AuthenticationTypeWindows )
			{
				m_passwordBox.Enabled = false ;
				m_userBox.Enabled = false ;
			}
			else
			{
				m_passwordBox.Enabled = true ;
				m_userBox.Enabled = true ;
			}
		}

		private void
		detachHandlers()
		{
			// Removal works with new delegate instances because delegates compare equal when their
			// target and method match.
			OKButton.Click -= new EventHandler( onOKButtonClick ) ;
			CancelItButton.Click -= new EventHandler( onCancelButtonClick ) ;

			AuthenticationTypeCombo.SelectedValueChanged -= new EventHandler( onAuthenticationTypeComboSelectionChanged ) ;
		}

		private void
		onCancelButtonClick(
			object sender,
			EventArgs args )
		{
			// On a modal form, setting DialogResult closes it, and ShowDialog returns this value.
			DialogResult = DialogResult.Cancel ;
		}

		private void
		onOKButtonClick(
			object sender,
			EventArgs args )
		{
			// Closes a modal dialog with OK. The entered values stay readable through the
			// properties.
			DialogResult = DialogResult.OK ;
		}

		#endregion

		#region member variables

		// layout constants

		private const	int		BUTTON_WIDTH		= 100 ;
		private const	int		BUTTON_HEIGHT		= 20 ;
		private const	int		X_GAP				= 20 ;
		private const	int		Y_GAP				= 5 ;
		private const	int		TOP_OFFSET			= 6 ;
		private const	int		LEFT_OFFSET			= 6 ;
		/// <summary>
		/// This value serves both as the form's padding and as the x position of the labels inside
		/// the group.
		/// </summary>
		private const	int		PANEL_PADDING		= 12 ;
		private const	int		MARGIN				= 20 ;
		private const	int		CELL				= 25;
		private const	int		CONTROL_HEIGHT		= 20 ;
		private const	int		CONTROL_WIDTH		= 100 ;
		private const	int		PICKER_MIN_YEAR		= 1900 ;
		private const	int		PICKER_MAX_YEAR		= 2100 ;
		private const	int		PICKER_DIGIT_OFFSET	= 35 ;
		/// <summary>
		/// The 670 × 300 size is fixed, since FixedSingle and the disabled maximize box prevent
		/// resizing.
		/// </summary>
		private const	int		FORM_WIDTH			= 670 ;
		private const	int		FORM_HEIGHT			= 300 ;

		// Designer supportArea

		private Container		m_component ;

		// header
		private Label			m_headerLabel;

		// login params panel

		private GroupBox		m_loginGroup ;
		private Label			m_authenticationTypeLabel ;
		/// <summary>
		/// Its selection decides whether the user and password boxes are enabled.
		/// </summary>
		private	StandardComboBox m_authenticationTypeCombo ;
		private	Label			m_organisationLabel ;
		private	TextBox			m_organisationBox ;
		private	Label			m_authenticationServerLabel ;
		private	TextBox			m_authenticationServerBox ;
		private	Label			m_addressLabel ;
		private	TextBox			m_addressBox ;
		private	Label			m_portLabel ;
		private	RegExTextBox	m_portBox ;
		private	Label			m_userLabel ;
		private	TextBox			m_userBox ;
		private	Label			m_passwordLabel ;
		private	TextBox			m_passwordBox ;

		// buttons panel

		private Panel			m_buttonPanel ;
		/// <summary>
		/// This button is also the form's AcceptButton.
		/// </summary>
		private Button			m_okButton ;
		private Button			m_cancelButton ;

		#endregion
	}
}
