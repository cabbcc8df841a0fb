using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Configuration;
using System.Drawing;

using RalviVik.MFP.RALRIVEX.Common.Util ;
using RalviVik.MFP.RALRIVEX.Common.Data ;
using RalviVik.MFP.RALRIVEX.ChannelFactory ;

namespace RalviVik.MFP.RALRIVEX.Administration
{
	/// <summary>
	/// The main form. Delegates menu events to the action events.
	/// </summary>
	[DesignerCategory( "Code" )]
	sealed class MainForm : Form
	{
		#region public static main

		/// <summary>
		/// Main methode without command line.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			// disable restart
			Process[] processes = null;

			try
			{
				// try to get all process instances
				processes = Process.GetProcessesByName( "RalviVik.MFP.RALRIVEX.Administration");
			}catch{}

			// if another instance exists exit
			if( (processes != null) && (processes.Length > 1) )
			{
				// The running process counts itself, so only a count above one means another
				// instance exists. If the process lookup failed, processes stays null and startup
				// continues.
				Environment.Exit( 0 );
			}

			// The unhandled exception handler is registered before the culture is set and the form
			// is built, so failures in those steps are also written to the event log.
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler( onUnhandledException ) ;

			// the UI culture is defined in the app.config file
			setUICulture() ;

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}

		#endregion

		#region constructor

		/// <summary>
		/// The constructor.
		/// </summary>
		public
		MainForm()
		{
			// Controls are built first, because the actions bind to menu and tool strip items that
			// must already exist.
			initializeComponent() ;

			createAndBindActions() ;
		}

		#endregion

		#region public methods

		/// <summary>
		/// Action to save all service settings.
		/// </summary>
		public IAction
		SaveAllAction
		{
			get
			{
				return( m_saveAllAction ) ;
			}
		}

		/// <summary>
		/// Action to exit the admin tool.
		/// </summary>
		public IAction
		ExitAction
		{
			get
			{
				return( m_exitAction ) ;
			}
		}

		/// <summary>
		/// Action to refresh all service settings with the affected user controls.
		/// </summary>
		public IAction
		RefreshAction
		{
			get
			{
				return( m_refreshAction ) ;
			}
		}

		/// <summary>
		/// Action to add a new template.
		/// </summary>
		public IAction
		NewTemplateAction
		{
			get
			{
				return( m_newTemplateAction ) ;
			}
		}

		/// <summary>
		/// The DataSet for the administration of the RalviVik device service.
		/// </summary>
		/// <returns>DataSet for the administration of the RalviVik device service.</returns>
		public IXDARELDataSet
		IXDARELData
		{
			get
			{
				return DataProvider.IXDARELData ;
			}
			set
			{
				DataProvider.IXDARELData = value ;
			}
		}

        /// <summary>
		/// Decides whether an action should be activated depending on whether a service key is loaded or not.
		/// </summary>
		public void
		contextChanged()
		{
			// return if there are no actions
			if( m_actions == null )
			{
				return ;
			}

			// Actions with a code below 1 always take their query state. Actions with a positive
			// code are re-queried only while they are enabled, so one that is already disabled
			// stays disabled here.
			foreach( AbstractAction action in m_actions )
			{
				if( action.Code < 1 )
				{
					// set service independent actions
					action.Enabled = action.QueryState ;
				}
				else
				{
					if( (action.Code > 0) && (action.Enabled == true) )
					{
						// only enabled service dependent actions were overridden
						action.Enabled = action.QueryState ;
					}
				}
			}
		}

		// pass around client controls

		/// <summary>
		/// Getter for the main form tab control.
		/// </summary>
		public MainTabControl
		MainTabControl
		{
			get
			{
				return m_mainTabControl ;
			}
		}

		/// <summary>
		/// Getter for the MainToolStripSettings.
		/// </summary>
		public MainToolStripSettings
		MainToolStripSettings
		{
			get
			{
				return m_mainToolStripSettings ;
			}
		}

		/// <summary>
		/// Supports show the main form with implementation for Folders, Settings and Templates.
		/// </summary>
		public void
		setToolStrip<T>()
		{
			// Any other type argument leaves both the tool strip and the menu unchanged.
			if( typeof( T ) == typeof( MainToolStripFolders ) )
			{
				showMainToolStrip( m_mainToolStripFolders ) ;

				m_mainMenuStrip.showOnlyFoldersMenu() ;
			}
			else if( typeof( T ) == typeof( MainToolStripSettings ) )
			{
				showMainToolStrip( m_mainToolStripSettings ) ;

				m_mainMenuStrip.showOnlySettingsMenu() ;
			}
			else if( typeof( T ) == typeof( MainToolStripTemplates ) )
			{
				showMainToolStrip( m_mainToolStripTemplates ) ;

				m_mainMenuStrip.showOnlyTemplatesMenu() ;
			}
		}

		/// <summary>
		/// The MainForm-Proxy to the remote RalviVik CaptureToSB service.
		/// </summary>
		public RalviVik.MFP.RALRIVEX.WebServiceHost.IWcfContracts Proxy
		{
			get
			{
				return m_proxy;
			}
			set
			{
				m_proxy = value;
			}
		}

		#endregion

		#region protected methods

		protected override void
		Dispose( bool disposing )
		{
			if( disposing == true )
			{
				if( m_components != null )
				{
					// Disposing the container also disposes the tool strip container and the tab
					// control that were added to it.
					m_components.Dispose() ;

					m_components = null ;
				}

				if( m_actions != null )
				{
					m_actions.Clear() ;

					m_actions = null ;
				}
			}

			base.Dispose( disposing ) ;
		}

		#endregion

		#region private methods

		// supports show Folders, Settings or Templates in each case with the same form

		private void
		showMainToolStrip(BaseMainToolStrip toolStrip)
		{
			// Clearing and re-adding keeps the menu strip first and exactly one tool strip beside
			// it.
			m_toolStripContainer.TopToolStripPanel.SuspendLayout();

			// clean up
			m_toolStripContainer.TopToolStripPanel.Controls.Clear();

			// the main Menu
			m_toolStripContainer.TopToolStripPanel.Controls.Add(m_mainMenuStrip);

			// the appropriate tool strip
			m_toolStripContainer.TopToolStripPanel.Controls.Add(toolStrip);

			m_toolStripContainer.TopToolStripPanel.ResumeLayout();
		}

		private void
		initializeComponent()
		{
			// The form stays disabled and hidden until the logon finishes. It is re-enabled at the
			// end of this method, but it becomes visible only in startApplication.
			Enabled = false ;
			Visible = false ;

			SuspendLayout() ;

			// a collection of all actions of the main form
			m_actions = new ArrayList() ;
			m_components = new Container() ;

			Text = Resources.MainFormCaption ;
			WindowState = FormWindowState.Normal ;
			Size = new Size( MAIN_FORM_WIDTH, MAIN_FORM_HEIGHT ) ;
			Icon = RalviVik.MFP.RALRIVEX.Administration.Resources.SystemSettings;

			// a container for the top-tool-strip and the tabs
			m_toolStripContainer = new ToolStripContainer() ;
			m_components.Add( m_toolStripContainer ) ;
			m_toolStripContainer.Dock = DockStyle.Fill ;

			// init the top-tool-strips for Folder, Settings and Templates
			m_mainToolStripFolders = new MainToolStripFolders() ;
			m_mainToolStripSettings = new MainToolStripSettings() ;
			m_mainToolStripTemplates = new MainToolStripTemplates();

			// the menu strip
			m_mainMenuStrip = new MainMenuStrip() ;
			m_toolStripContainer.TopToolStripPanel.Controls.Add( m_mainMenuStrip ) ;

			m_toolStripContainer.TopToolStripPanelVisible = true ;

			// the tab container
			m_mainTabControl = new MainTabControl() ;
			// passthrough bindings
			m_mainTabControl.MainContainer = this;
			m_components.Add( m_mainTabControl ) ;
			m_mainTabControl.Dock = DockStyle.Fill ;

			m_toolStripContainer.ContentPanel.Controls.Add( m_mainTabControl ) ;

			// a first shown tool strip panel with Templates implementation
			setToolStrip<MainToolStripTemplates>();

			Controls.Add( m_toolStripContainer ) ;

			Enabled = true ;
			ResumeLayout( false ) ;
		}

		private static void
		onUnhandledException(
			object sender,
			UnhandledExceptionEventArgs args )
		{
			string message = string.Empty ;

			// The thrown object is not always an Exception, because non-CLS languages can throw
			// other types. That case is logged through its type and text instead.
			Exception ex = args.ExceptionObject as Exception ;

			if( ex != null )
			{
				message = ex.ToString() ;

				EventLogger.writeEntry( ex ) ;
			}
			else
			{
				message = string.Format(
					Resources.NonCLSCompliantException,
					args.ExceptionObject.GetType(),
					args.ExceptionObject.ToString() ) ;

				EventLogger.writeEntry( message ) ;
			}
		}

		private static void
		setUICulture()
		{
			string culture = ConfigurationManager.AppSettings[ "ui.culture.name" ] ;

			// A missing or empty setting keeps the default UI culture.
			if( culture != null && culture.Length > 0 )
			{
				try
				{
					Thread.CurrentThread.CurrentUICulture = new CultureInfo( culture ) ;
				}
				catch( ArgumentException )
				{
					// \"ui.culture.name\" does not contain a valid culture name
				}
			}
		}

		private void
		createAndBindActions()
		{
			// the logon at startup
			m_logonAction = new LogonAction( this ) ;
			m_actions.Add( m_logonAction ) ;
			// startApplication runs only when the logon action raises ActionEnd.
			m_logonAction.ActionEnd += new ActionHandler( startApplication ) ;

			// test operative user
			m_testOperativeUserAction = new TestOperativeUserAction( this ) ;
			m_actions.Add( m_testOperativeUserAction ) ;
			// The test and folder-check actions are handed to their panels instead of being bound
			// to menu or tool strip items.
			m_mainTabControl.SettingsPanel.TestConnectionAction = m_testOperativeUserAction ;

			// log the operative user
			m_logOperativeUserAction = new LogOperativeUserAction( this ) ;
			m_actions.Add( m_logOperativeUserAction ) ;
			m_logOperativeUserAction.addRepresentator( m_mainMenuStrip.LogOperativeUserMenu ) ;

			// save settings
			m_saveAllAction = new SaveAllAction( this ) ;
			m_actions.Add( m_saveAllAction ) ;
			m_saveAllAction.addRepresentator( m_mainToolStripSettings.SaveItem ) ;
			m_saveAllAction.addRepresentator( m_mainMenuStrip.SaveSettingsMenu ) ;
			m_saveAllAction.addRepresentator( m_mainToolStripFolders.SaveItem ) ;
			m_saveAllAction.addRepresentator( m_mainMenuStrip.SaveFolderMenu ) ;
			m_saveAllAction.addRepresentator( m_mainToolStripTemplates.SaveItem ) ;
			// One save action serves the menus and tool strips of all three tabs, so their enabled
			// states always match.
			m_saveAllAction.addRepresentator( m_mainMenuStrip.SaveTemplatesMenu ) ;

			// check folder accessibility test
			m_checkFolderAccessibilityAction = new CheckFolderAccessibilityAction( this ) ;
			m_actions.Add( m_checkFolderAccessibilityAction ) ;
			m_mainTabControl.FoldersMainPanel.FolderDetailsPanel.TestFolderAccessAction = m_checkFolderAccessibilityAction ;

			// reset the service device
			m_resetServiceAction = new ResetServiceAction( this ) ;
			m_actions.Add( m_resetServiceAction ) ;
			m_resetServiceAction.addRepresentator( m_mainToolStripSettings.ResetServiceItem ) ;
			m_resetServiceAction.addRepresentator( m_mainToolStripFolders.ResetServiceItem ) ;
			m_resetServiceAction.addRepresentator( m_mainToolStripTemplates.ResetServiceItem ) ;
			m_resetServiceAction.addRepresentator( m_mainMenuStrip.OperateMenu ) ;

			// open help action
			m_openHelpAction = new OpenHelpAction( this ) ;
			m_actions.Add( m_openHelpAction ) ;
			m_openHelpAction.addRepresentator( m_mainMenuStrip.HelpMenu ) ;

			// add a new folder
			m_addFolderAction = new AddFolderAction( this ) ;
			m_actions.Add( m_addFolderAction ) ;
			m_addFolderAction.addRepresentator( m_mainToolStripFolders.NewItem ) ;
			m_addFolderAction.addRepresentator( m_mainMenuStrip.NewFolderMenu ) ;

			//
			// NOTIFICATION ACTIONS
			//

			// navigate to a specific folder
			m_navigateFolderAction = new NavigateFolderAction( this ) ;
			this.MainTabControl.FoldersMainPanel.FolderGridPanel.NavigateFolderAction = m_navigateFolderAction ;
			m_actions.Add( m_navigateFolderAction ) ;

			// navigate to a specific template
			m_navigateTemplateAction = new NavigateTemplateAction( this ) ;
			this.MainTabControl.TemplatesMainPanel.TemplateGridPanel.NavigateTemplateAction = m_navigateTemplateAction ;
			m_actions.Add( m_navigateTemplateAction ) ;

			// delete a service folder
			m_deleteFolderAction = new DeleteFolderAction(this);
			m_actions.Add(m_deleteFolderAction);
			m_deleteFolderAction.addRepresentator(m_mainToolStripFolders.DeleteItem);
			m_deleteFolderAction.addRepresentator(m_mainMenuStrip.DeleteFolderMenu);

			// exit the administration tool
			m_exitAction = new ExitAction( this ) ;
			m_actions.Add( m_exitAction ) ;

			// refresh all service settings
			m_refreshAction = new RefreshAction( this ) ;
			m_actions.Add( m_refreshAction ) ;
			m_refreshAction.addRepresentator( m_mainToolStripTemplates.RefreshItem ) ;
			m_refreshAction.addRepresentator( m_mainToolStripSettings.RefreshItem ) ;
			m_refreshAction.addRepresentator( m_mainToolStripFolders.RefreshItem ) ;
			m_refreshAction.addRepresentator( m_mainMenuStrip.RefreshMenu ) ;

			// add a new template
			m_newTemplateAction = new NewTemplateAction( this );
			m_actions.Add( m_newTemplateAction ) ;
			m_newTemplateAction.addRepresentator( m_mainToolStripTemplates.NewItem ) ;
			m_newTemplateAction.addRepresentator( m_mainMenuStrip.NewTemplateMenu ) ;

			// delete a service template
			m_deleteTemplateAction = new DeleteTemplateAction(this);
			m_actions.Add(m_deleteTemplateAction);
			m_deleteTemplateAction.addRepresentator(m_mainToolStripTemplates.DeleteItem);
			m_deleteTemplateAction.addRepresentator(m_mainMenuStrip.DeleteTemplateMenu);

			// start first action to load service properties
			m_logonAction.execute() ;
		}

		// load options for all tab-panels
		private void
		startApplication(
			IAction action )
		{
			// Action states are evaluated before the form is first shown.
			contextChanged() ;

			Enabled = true ;
			Visible = true ;

			// The load action is created only after a logon and is added to the list, so Dispose
			// clears it with the others.
			m_loadAction = new LoadAction( this ) ;
			m_actions.Add( m_loadAction ) ;

			m_loadAction.execute() ;
		}

		#endregion

		#region member variables

		// layout constants
		private const	int				MAIN_FORM_WIDTH		= 940 ;
		private const	int				MAIN_FORM_HEIGHT	= 600 ;

		// all registered actions
		private ArrayList				m_actions ;

		// the action members
		private LogonAction				m_logonAction ;
		private LoadAction				m_loadAction ;
		private TestOperativeUserAction	m_testOperativeUserAction ;
		private LogOperativeUserAction	m_logOperativeUserAction ;
		private DeleteTemplateAction	m_deleteTemplateAction ;
		private ExitAction				m_exitAction ;
		private RefreshAction			m_refreshAction ;
		private NewTemplateAction		m_newTemplateAction ;
		private AddFolderAction			m_addFolderAction ;

		// navigation action members
		private NavigateFolderAction	m_navigateFolderAction ;
		private NavigateTemplateAction	m_navigateTemplateAction ;
		
		private DeleteFolderAction		m_deleteFolderAction ;
		private SaveAllAction			m_saveAllAction ;
		private CheckFolderAccessibilityAction
										m_checkFolderAccessibilityAction ;
		private ResetServiceAction		m_resetServiceAction ;
		private OpenHelpAction			m_openHelpAction ;

		// additional controls

		// the main toolstrip with implementations for Folders, Settings and Templates
		private ToolStripContainer		m_toolStripContainer ;
		private MainToolStripFolders	m_mainToolStripFolders ;
		private MainToolStripSettings	m_mainToolStripSettings;
		private MainToolStripTemplates  m_mainToolStripTemplates;
		private MainMenuStrip			m_mainMenuStrip ;
		private MainTabControl			m_mainTabControl ;

		// designer support
		private	Container				m_components;

		// the gui proxy
		private RalviVik.MFP.RALRIVEX.WebServiceHost.IWcfContracts m_proxy ;

		#endregion
	}
}
