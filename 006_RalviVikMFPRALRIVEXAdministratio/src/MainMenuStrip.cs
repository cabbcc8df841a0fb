using System.ComponentModel;
using System.Windows.Forms;

namespace RalviVik.MFP.RALRIVEX.Administration
{
    /// <summary>
    /// Represents main menu bar of the application.
    /// </summary>
    [DesignerCategory("Code")]
    public sealed class MainMenuStrip : MenuStrip
    {
        #region main menus

        private StandardToolStripItem m_templatesMainMenu;
        private StandardToolStripItem m_newTemplateMenu;
        private StandardToolStripItem m_saveTemplateMenu;
        private StandardToolStripItem m_deleteTemplateMenu;
        private StandardToolStripItem m_settingsMainMenu;
        private StandardToolStripItem m_logOperativeUserMenu;
        private StandardToolStripItem m_saveSettingsMenu;
        private StandardToolStripItem m_foldersMainMenu;
        private StandardToolStripItem m_newFolderMenu;
        private StandardToolStripItem m_saveFolderMenu;
        private StandardToolStripItem m_deleteFolderMenu;
        private StandardToolStripItem m_viewMainMenu;
        private StandardToolStripItem m_refreshMenu;
        private StandardToolStripItem m_operateMainMenu;
        private StandardToolStripItem m_operateMenu;
        private StandardToolStripItem m_helpMainMenu; 
        private StandardToolStripItem m_helpMenu;

        #endregion main menus

        /// <summary>
        /// Initializes a new instance of the MainMenuStrip class.
        /// </summary>
        public MainMenuStrip()
        {
            // Every item field is assigned here, so the public menu properties never return null
            // after construction.
            initializeComponent();
        }

        /// <summary>
        /// Gets the menu for dialog to log the operative user 
        /// and update the representatives' actions.
        /// </summary>
        public StandardToolStripItem LogOperativeUserMenu
        {
            // This item sits under the settings menu, below its save item and a separator.
            get { return m_logOperativeUserMenu; }
        }

        /// <summary>
        /// Gets the menu for reset service operation.
        /// </summary>
        public StandardToolStripItem OperateMenu
        {
            // The text of this item comes from the reset-service resource, although the field is
            // named after the operate menu.
            get { return m_operateMenu; }
        }

        /// <summary>
        /// Gets the menu to save new folder.
        /// </summary>
        public StandardToolStripItem SaveFolderMenu
        {
            get { return m_saveFolderMenu; }
        }

        /// <summary>
        /// Gets the menu to save new template.
        /// </summary>
        public StandardToolStripItem SaveTemplatesMenu
        {
            get { return m_saveTemplateMenu; }
        }

        /// <summary>
        /// Gets the menu to save settings.
        /// </summary>
        public StandardToolStripItem SaveSettingsMenu
        {
            get { return m_saveSettingsMenu; }
        }

        /// <summary>
        /// Gets the menu to refresh current panels.
        /// </summary>
        public StandardToolStripItem RefreshMenu
        {
            get { return m_refreshMenu; }
        }

        /// <summary>
        /// Gets the menu to create new template.
        /// </summary>
        public StandardToolStripItem NewTemplateMenu
        {
            get { return m_newTemplateMenu; }
        }

        /// <summary>
        /// Gets the menu to delete folder.
        /// </summary>
        public StandardToolStripItem DeleteFolderMenu
        {
            get { return m_deleteFolderMenu; }
        }

        /// <summary>
        /// Gets the menu to new folder.
        /// </summary>
        public StandardToolStripItem NewFolderMenu
        {
            get { return m_newFolderMenu; }
        }

        /// <summary>
        /// Gets the menu to show help.
        /// </summary>
        public StandardToolStripItem HelpMenu
        {
            get { return m_helpMenu; }
        }

        /// <summary>
        /// Gets the menu to delete template.
        /// </summary>
        public StandardToolStripItem DeleteTemplateMenu
        {
            get { return m_deleteTemplateMenu; }
        }

        /// <summary>
        /// Shows only folders menu.
        /// </summary>
        public void showOnlyFoldersMenu()
        {
            // Only the templates, folders and settings menus are toggled here. View, operate and
            // help keep whatever visibility they already have.
            m_foldersMainMenu.Visible = true;
            m_templatesMainMenu.Visible = false;
            m_settingsMainMenu.Visible = false;
        }

        /// <summary>
        /// Shows only templates menu.
        /// </summary>
        public void showOnlyTemplatesMenu()
        {
            // Exactly one of the three page-specific menus stays visible. View, operate and help
            // are left untouched.
            m_templatesMainMenu.Visible = true;
            m_settingsMainMenu.Visible = false;
            m_foldersMainMenu.Visible = false;
        }

        /// <summary>
        /// Shows only settings menu.
        /// </summary>
        public void showOnlySettingsMenu()
        {
            // Exactly one of the three page-specific menus stays visible. View, operate and help
            // are left untouched.
            m_settingsMainMenu.Visible = true;
            m_templatesMainMenu.Visible = false;
            m_foldersMainMenu.Visible = false;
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
                // Click handlers are detached only on explicit disposal, before the base class
                // tears down the items, so no click reaches this strip afterwards.
                detachHandlers();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes all stuff.
        /// </summary>
        private void initializeComponent()
        {
            m_settingsMainMenu = new StandardToolStripItem();
            // Top-level menus have text only. Images are set on the action items below them.
            m_settingsMainMenu.Text = Resources.SettingsMenu;

            m_logOperativeUserMenu = new StandardToolStripItem();
            m_logOperativeUserMenu.Text = Resources.MainMenuLogOperativeUser;
            m_logOperativeUserMenu.Image = Resources.loginOperativeUser;

            m_saveSettingsMenu = new StandardToolStripItem();
            m_saveSettingsMenu.Text = Resources.ToolStripButtonSave;
            m_saveSettingsMenu.Image = Resources.save;

            m_settingsMainMenu.DropDownItems.Add(m_saveSettingsMenu);
            // A "-" entry renders as a separator line between groups in the drop-down.
            m_settingsMainMenu.DropDownItems.Add("-");
            m_settingsMainMenu.DropDownItems.Add(m_logOperativeUserMenu);

            m_templatesMainMenu = new StandardToolStripItem();
            m_templatesMainMenu.Text = Resources.TemplatesMenu;

            m_newTemplateMenu = new StandardToolStripItem();
            m_newTemplateMenu.Text = Resources.MainMenuNewTemplate;
            m_newTemplateMenu.Image = Resources.NewTemplate;

            m_saveTemplateMenu = new StandardToolStripItem();
            // The three save items share the same text and image. Callers tell them apart only
            // through the SaveTemplatesMenu, SaveFolderMenu and SaveSettingsMenu properties.
            m_saveTemplateMenu.Text = Resources.ToolStripButtonSave;
            m_saveTemplateMenu.Image = Resources.save;

            m_deleteTemplateMenu = new StandardToolStripItem();
            m_deleteTemplateMenu.Text = Resources.MainMenuDeleteTemplate;
            m_deleteTemplateMenu.Image = Resources.delete;

            m_templatesMainMenu.DropDownItems.Add(m_newTemplateMenu);
            m_templatesMainMenu.DropDownItems.Add("-");
            m_templatesMainMenu.DropDownItems.Add(m_saveTemplateMenu);
            m_templatesMainMenu.DropDownItems.Add("-");
            m_templatesMainMenu.DropDownItems.Add(m_deleteTemplateMenu);

            m_foldersMainMenu = new StandardToolStripItem();
            m_foldersMainMenu.Text = Resources.FoldersMenu;

            m_newFolderMenu = new StandardToolStripItem();
            m_newFolderMenu.Text = Resources.MainMenuNewFolder;
            m_newFolderMenu.Image = Resources.NewFolder;

            m_saveFolderMenu = new StandardToolStripItem();
            m_saveFolderMenu.Text = Resources.ToolStripButtonSave;
            m_saveFolderMenu.Image = Resources.save;

            m_deleteFolderMenu = new StandardToolStripItem();
            m_deleteFolderMenu.Text = Resources.MainMenuDeleteFolder;
            m_deleteFolderMenu.Image = Resources.delete;

            m_foldersMainMenu.DropDownItems.Add(m_newFolderMenu);
            m_foldersMainMenu.DropDownItems.Add("-");
            m_foldersMainMenu.DropDownItems.Add(m_saveFolderMenu);
            m_foldersMainMenu.DropDownItems.Add("-");
            m_foldersMainMenu.DropDownItems.Add(m_deleteFolderMenu);

            m_viewMainMenu = new StandardToolStripItem();
            m_viewMainMenu.Text = Resources.ViewMenu;

            m_refreshMenu = new StandardToolStripItem();
            m_refreshMenu.Text = Resources.MainMenuRefresh;
            m_refreshMenu.Image = Resources.refresh;

            m_viewMainMenu.DropDownItems.Add(m_refreshMenu);

            m_operateMainMenu = new StandardToolStripItem();
            m_operateMainMenu.Text = Resources.OperateMainMenu;

            m_operateMenu = new StandardToolStripItem();
            m_operateMenu.Text = Resources.MainMenuResetService;
            m_operateMenu.Image = Resources.reset;

            m_operateMainMenu.DropDownItems.Add(m_operateMenu);
            
            m_helpMainMenu = new StandardToolStripItem();
            m_helpMainMenu.Text = Resources.HelpMainMenu;

            m_helpMenu = new StandardToolStripItem();
            m_helpMenu.Text = Resources.MainMenuHelp;
            m_helpMenu.Image = Resources.help;

            m_helpMainMenu.DropDownItems.Add(m_helpMenu);

            // The order of these Add calls is the left-to-right order of the top-level menus.
            Items.Add(m_templatesMainMenu);
            Items.Add(m_foldersMainMenu);
            Items.Add(m_settingsMainMenu);
            Items.Add(m_viewMainMenu);
            Items.Add(m_operateMainMenu);
            Items.Add(m_helpMainMenu);

            // Handlers are attached last because every item field must already exist. Subscribing
            // earlier would dereference a null field.
            attachHandlers();
        }

        /// <summary>
        /// Attaches handlers to handle click event of the menu items
        /// that represent actions.
        /// </summary>
        private void attachHandlers()
        {
            // MainMenuTask.
            m_logOperativeUserMenu.Click += onRepresentatorClick;
            
            // TemplateTask
            m_newTemplateMenu.Click += onRepresentatorClick;

            // Each item subscribed here must be unsubscribed in detachHandlers. Keep the two lists
            // matched when adding or removing menu items.
            m_saveTemplateMenu.Click += onRepresentatorClick;
            m_deleteTemplateMenu.Click += onRepresentatorClick;

            // FolderTask
            m_saveFolderMenu.Click += onRepresentatorClick;

            // SettingsTask
            m_saveSettingsMenu.Click += onRepresentatorClick;

            // FolderTask
            m_newFolderMenu.Click += onRepresentatorClick;
            m_deleteFolderMenu.Click += onRepresentatorClick;

            // ViewTask
            m_refreshMenu.Click += onRepresentatorClick;

            //OperateTask
            m_operateMenu.Click += onRepresentatorClick;

            //HelpTask
            m_helpMenu.Click += onRepresentatorClick;
        }

        /// <summary>
        /// Detaches all the handlers that are attached by calling the
        /// attachHandlers() method.
        /// </summary>
        private void detachHandlers()
        {
            // MainMenuTask
            m_logOperativeUserMenu.Click -= onRepresentatorClick;
           
            // TemplateTask
            m_newTemplateMenu.Click -= onRepresentatorClick;
            // This list mirrors attachHandlers item for item.
            m_saveTemplateMenu.Click -= onRepresentatorClick;
            m_deleteTemplateMenu.Click -= onRepresentatorClick;
            
            // FolderTask
            m_saveFolderMenu.Click -= onRepresentatorClick;

            //SettingsTask
            m_saveSettingsMenu.Click -= onRepresentatorClick;

            // FolderTask
            m_newFolderMenu.Click -= onRepresentatorClick;
            m_deleteFolderMenu.Click -= onRepresentatorClick;

            // ViewTask
            m_refreshMenu.Click -= onRepresentatorClick;

            // OperateTask
            m_operateMenu.Click -= onRepresentatorClick;

            // HelpTask
            m_helpMenu.Click -= onRepresentatorClick;
        }

        /// <summary>
        /// Handles the click event raised by IActionRepresentator impl instance.
        /// All the higher level action are executed by this method.
        /// </summary>
        /// <param name="sender">Represeantator's reference.</param>
        /// <param name="args">Event arguments.</param>
        private void onRepresentatorClick(object sender, System.EventArgs args)
        {
            // Only items that implement IActionRepresentator carry an action. Clicks from any
            // other sender, such as the top-level menus, are ignored.
            var repr = (sender as IActionRepresentator);

            if (repr == null)
            {
                return;
            }

            // An item whose RepresentedAction has not been assigned does nothing when clicked. The
            // menu can therefore be shown before actions are bound to it.
            if (repr.RepresentedAction == null)
            {
                return;
            }

            // Fire the action event
            repr.RepresentedAction.execute();
        }
    }
}
