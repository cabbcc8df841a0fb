using System.ComponentModel;
using System.Windows.Forms;

namespace RalviVik.MFP.RALRIVEX.Administration
{
    /// <summary>
    /// Represents a tab control component of the main container.
    /// </summary>
    [DesignerCategory("Code")]
    class MainTabControl : TabControl
    {
        private readonly System.ComponentModel.Container m_components;

        private TabPage m_settingsTabPage;
        private TabPage m_templatesTabPage;
        private TabPage m_foldersTabPage;
        private FoldersMainPanel m_foldersMainPanel;
        private SettingsPanel m_settingsPanel;
        private TemplatesMainPanel m_templatesMainPanel;
        private MainForm m_mainContainer;

        private string SETTINGS_TAB_PAGE = "SETTINGS_TAB_PAGE";
        private string FOLDERS_TAB_PAGE = "FOLDERS_TAB_PAGE";
        private string TEMPLATES_TAB_PAGE = "TEMPLATES_TAB_PAGE";

        /// <summary>
        /// Initializes a new instance of the MainTabControl class.
        /// </summary>
        public MainTabControl()
        {
            // The container must exist before initializeComponent, which registers the tab pages
            // in it.
            m_components = new System.ComponentModel.Container();
            initializeComponent();
        }
        
        #region properties
        
        /// <summary>
        /// Gets or sets the mainContainer reference.
        /// </summary>
        public MainForm MainContainer
        {
            get { return m_mainContainer; }
            set { m_mainContainer = value; }
        }
        
        /// <summary>
        /// Gets the folders TabPage instance.
        /// </summary>
        public TabPage FoldersTabPage
        {
            get { return m_foldersTabPage; }
        }
        
        /// <summary>
        /// Gets the settings TabPage instance.
        /// </summary>
        public TabPage SettingsTabPage
        {
            get { return m_settingsTabPage; }
        }
        
        /// <summary>
        /// Gets the templates TabPage instance.
        /// </summary>
        public TabPage TemplatesTabPage
        {
            get { return m_templatesTabPage; }
        }
     
        /// <summary>
        /// Gets the SettingsPanel instance.
        /// </summary>
        public SettingsPanel SettingsPanel
        {
            get { return m_settingsPanel; }
        }
        
        /// <summary>
        /// Gets the FoldersMainPanel instance.
        /// </summary>
        public FoldersMainPanel FoldersMainPanel
        {
            get { return m_foldersMainPanel; }
        }
        
        /// <summary>
        /// Gets the TemplatesMainPanel instance.
        /// </summary>
        public TemplatesMainPanel TemplatesMainPanel
        {
            get { return m_templatesMainPanel; }
        }
        #endregion properties
        
        /// <summary>
        /// Shows only the settings tab page.
        /// </summary>
        public void showOnlySettingsPage()
        {
            // Removed pages keep their panels and state and can be re-added by showAllPages.
            TabPages.Remove(m_foldersTabPage);
            TabPages.Remove(m_templatesTabPage);
        }
        
        /// <summary>
        /// Shows all the pages.
        /// </summary>
        public void showAllPages()
        {
            // The Contains checks stop a page from being added twice. Pages that are re-added go
            // to the end of the strip, so the tab order can differ from the order set at
            // construction.
            if (!TabPages.Contains(m_foldersTabPage))
            {
                TabPages.Add(m_foldersTabPage);
            }

            if (!TabPages.Contains(m_templatesTabPage))
            {
                TabPages.Add(m_templatesTabPage);
            }

            if (!TabPages.Contains(m_foldersTabPage))
            {
                TabPages.Add(m_foldersTabPage);
            }

            if (!TabPages.Contains(m_settingsTabPage))
            {
                TabPages.Add(m_settingsTabPage);
            }
        }

        /// <summary>
        /// Releases all resources.
        /// </summary>
        /// <param name="disposing">
        /// True to release both managed and unmanaged resources; false
        /// to release unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                detachHandlers();

                // Disposing the container also disposes the pages held in it and the panels they
                // contain.
                if (m_components != null)
                {
                    m_components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Attaches all the required handlers to this instance.
        /// </summary>
        private void attachHandlers()
        {
            SelectedIndexChanged += onSelectedIndexChanged;
        }
        
        /// <summary>
        /// Handles the SelectedIndexChange event of the tab control.
        /// </summary>
        /// <param name="sender">Control reference.</param>
        /// <param name="args">Arguments reference.</param>
        private void onSelectedIndexChanged(object sender, System.EventArgs args)
        {
            // SelectedIndex is -1 when no page is selected, for example while the collection is
            // empty. Indexing TabPages with it would throw.
            if (SelectedIndex < 0)
            {
                return;
            }

            // Pages are matched by Name, which initializeComponent sets from the three name
            // fields. Changing a page name, or the field it comes from, stops the tool strip from
            // switching for that tab.
            if (TabPages[SelectedIndex].Name == m_settingsTabPage.Name)
            {
                // MainContainer must be assigned before the user changes tabs. Otherwise this call
                // dereferences null.
                m_mainContainer.setToolStrip<MainToolStripSettings>();

                return;
            }

            if (TabPages[SelectedIndex].Name == m_foldersTabPage.Name)
            {
                m_mainContainer.setToolStrip<MainToolStripFolders>();
                
                return;
            }

            // When nothing matches, the current tool strip is left unchanged.
            if (TabPages[SelectedIndex].Name == m_templatesTabPage.Name)
            {
                m_mainContainer.setToolStrip<MainToolStripTemplates>();
            }
        }
                
        /// <summary>
        /// Detaches all the attched handlers.
        /// </summary>
        private void detachHandlers()
        {
            SelectedIndexChanged -= onSelectedIndexChanged;
        }

        /// <summary>
        /// Initializes all the stuff.
        /// </summary>
        private void initializeComponent()
        {
            // Layout is suspended while the pages and panels are built and resumed once at the
            // end. ResumeLayout(false) defers the layout pass.
            SuspendLayout();
            
            Dock = DockStyle.Fill;

            // With FillToRight, the tabs are stretched so that each row fills the full width of
            // the control.
            SizeMode = TabSizeMode.FillToRight;

            m_foldersMainPanel = new FoldersMainPanel();
            m_foldersMainPanel.Dock = DockStyle.Fill;

            // The settings panel receives its own new binder and validator. Each MainTabControl
            // therefore has separate instances.
            m_settingsPanel = new SettingsPanel(new SettingsDataBinder(), new SettingsValidator());
            m_settingsPanel.Dock = DockStyle.Fill;

            m_templatesMainPanel = new TemplatesMainPanel();
            m_templatesMainPanel.Dock = DockStyle.Fill;

            m_foldersTabPage = new TabPage(Resources.FoldersTabPage);
            m_foldersTabPage.Name = FOLDERS_TAB_PAGE;
            // Pages are owned by m_components, so they are disposed with this control even while
            // removed from TabPages by showOnlySettingsPage.
            m_components.Add(m_foldersTabPage);

            m_settingsTabPage = new TabPage(Resources.SettingsTabPage);
            m_settingsTabPage.Name = SETTINGS_TAB_PAGE;
            m_components.Add(m_settingsTabPage);

            m_templatesTabPage = new TabPage(Resources.TemplatesTabPage);
            m_templatesTabPage.Name = TEMPLATES_TAB_PAGE;
            m_components.Add(m_templatesTabPage);

            // The order of these Add calls sets the initial tab order. Templates is added first,
            // so it is selected when the control is created.
            TabPages.Add(m_templatesTabPage);
            TabPages.Add(m_foldersTabPage);
            TabPages.Add(m_settingsTabPage);

            m_templatesTabPage.Controls.Add(m_templatesMainPanel);
            m_foldersTabPage.Controls.Add(m_foldersMainPanel);
            m_settingsTabPage.Controls.Add(m_settingsPanel);

            // The handler is attached only after the pages are added. Adding the first page can
            // change the selected index while MainContainer is still unset.
            attachHandlers();

            ResumeLayout(false);
        }
    }
}
