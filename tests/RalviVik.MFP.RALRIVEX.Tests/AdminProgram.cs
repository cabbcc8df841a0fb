using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using RalviVik.MFP.RALRIVEX.Administration;
using RalviVik.MFP.RALRIVEX.Common.Data;

namespace RalviVik.MFP.RALRIVEX.Tests
{
    /// <summary>
    /// The administration program (006) from behind its logon: the logon repeats until the document
    /// server grants the licence, which its stand-in never does, so MainForm's constructor can't be
    /// passed. This builds the form as that constructor does (initializeComponent, then the actions
    /// and their bindings to the menu and tool-strip items of createAndBindActions, line for line)
    /// without running the logon action.
    /// </summary>
    internal sealed class AdminProgram : IDisposable
    {
        private static readonly BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public MainForm Form { get; private set; }
        public MainTabControl Tabs { get { return Form.MainTabControl; } }
        public SettingsPanel Settings { get { return Tabs.SettingsPanel; } }
        public FoldersMainPanel Folders { get { return Tabs.FoldersMainPanel; } }
        public TemplatesMainPanel Templates { get { return Tabs.TemplatesMainPanel; } }
        public MainMenuStrip Menu { get { return Field<MainMenuStrip>("m_mainMenuStrip"); } }
        public MainToolStripFolders FoldersToolStrip { get { return Field<MainToolStripFolders>("m_mainToolStripFolders"); } }
        public MainToolStripTemplates TemplatesToolStrip { get { return Field<MainToolStripTemplates>("m_mainToolStripTemplates"); } }
        public MainToolStripSettings SettingsToolStrip { get { return Form.MainToolStripSettings; } }

        public LoadAction Load { get; private set; }
        public TestOperativeUserAction TestOperativeUser { get; private set; }
        public ResetServiceAction ResetService { get; private set; }
        public CheckFolderAccessibilityAction CheckFolderAccess { get; private set; }
        public AddFolderAction AddFolder { get; private set; }
        public DeleteFolderAction DeleteFolder { get; private set; }
        public DeleteTemplateAction DeleteTemplate { get; private set; }
        public NavigateFolderAction NavigateFolder { get; private set; }
        public NavigateTemplateAction NavigateTemplate { get; private set; }
        public IAction SaveAll { get { return Form.SaveAllAction; } }
        public IAction Refresh { get { return Form.RefreshAction; } }
        public IAction NewTemplate { get { return Form.NewTemplateAction; } }

        public AdminProgram()
        {
            // a fresh session: no data, no document server client (as at the program's start)
            DataProvider.IXDARELData = new IXDARELDataSet();
            DataProvider.GapiWrapper = null;

            MainForm form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
            typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(form, null);
            Form = form;
            typeof(MainForm).GetMethod("initializeComponent", Private).Invoke(form, null);

            // createAndBindActions, less the logon at its end
            TestOperativeUser = Add("m_testOperativeUserAction", new TestOperativeUserAction(form));
            Tabs.SettingsPanel.TestConnectionAction = TestOperativeUser;
            Add("m_logOperativeUserAction", new LogOperativeUserAction(form)).addRepresentator(Menu.LogOperativeUserMenu);
            SaveAllAction saveAll = Add("m_saveAllAction", new SaveAllAction(form));
            saveAll.addRepresentator(SettingsToolStrip.SaveItem);
            saveAll.addRepresentator(Menu.SaveSettingsMenu);
            saveAll.addRepresentator(FoldersToolStrip.SaveItem);
            saveAll.addRepresentator(Menu.SaveFolderMenu);
            saveAll.addRepresentator(TemplatesToolStrip.SaveItem);
            saveAll.addRepresentator(Menu.SaveTemplatesMenu);
            CheckFolderAccess = Add("m_checkFolderAccessibilityAction", new CheckFolderAccessibilityAction(form));
            Tabs.FoldersMainPanel.FolderDetailsPanel.TestFolderAccessAction = CheckFolderAccess;
            ResetService = Add("m_resetServiceAction", new ResetServiceAction(form));
            ResetService.addRepresentator(SettingsToolStrip.ResetServiceItem);
            ResetService.addRepresentator(FoldersToolStrip.ResetServiceItem);
            ResetService.addRepresentator(TemplatesToolStrip.ResetServiceItem);
            ResetService.addRepresentator(Menu.OperateMenu);
            Add("m_openHelpAction", new OpenHelpAction(form)).addRepresentator(Menu.HelpMenu);
            AddFolder = Add("m_addFolderAction", new AddFolderAction(form));
            AddFolder.addRepresentator(FoldersToolStrip.NewItem);
            AddFolder.addRepresentator(Menu.NewFolderMenu);
            NavigateFolder = Add("m_navigateFolderAction", new NavigateFolderAction(form));
            Tabs.FoldersMainPanel.FolderGridPanel.NavigateFolderAction = NavigateFolder;
            NavigateTemplate = Add("m_navigateTemplateAction", new NavigateTemplateAction(form));
            Tabs.TemplatesMainPanel.TemplateGridPanel.NavigateTemplateAction = NavigateTemplate;
            DeleteFolder = Add("m_deleteFolderAction", new DeleteFolderAction(form));
            DeleteFolder.addRepresentator(FoldersToolStrip.DeleteItem);
            DeleteFolder.addRepresentator(Menu.DeleteFolderMenu);
            Add("m_exitAction", new ExitAction(form));
            RefreshAction refresh = Add("m_refreshAction", new RefreshAction(form));
            refresh.addRepresentator(TemplatesToolStrip.RefreshItem);
            refresh.addRepresentator(SettingsToolStrip.RefreshItem);
            refresh.addRepresentator(FoldersToolStrip.RefreshItem);
            refresh.addRepresentator(Menu.RefreshMenu);
            NewTemplateAction newTemplate = Add("m_newTemplateAction", new NewTemplateAction(form));
            newTemplate.addRepresentator(TemplatesToolStrip.NewItem);
            newTemplate.addRepresentator(Menu.NewTemplateMenu);
            DeleteTemplate = Add("m_deleteTemplateAction", new DeleteTemplateAction(form));
            DeleteTemplate.addRepresentator(TemplatesToolStrip.DeleteItem);
            DeleteTemplate.addRepresentator(Menu.DeleteTemplateMenu);

            // startApplication, which the logon's end starts
            form.contextChanged();
            form.Enabled = true;
            form.Visible = true;
            Load = Add("m_loadAction", new LoadAction(form));
        }

        /// <summary>
        /// Selects the tab page as a click on its tab does (under Mono the page left selected when
        /// LoadAction removes the others is not shown until it is selected again).
        /// </summary>
        public void Select(TabPage page)
        {
            Tabs.SelectedIndex = -1;
            Tabs.SelectedTab = page;
            Application.DoEvents();
        }

        private T Field<T>(string field)
        {
            return (T)typeof(MainForm).GetField(field, Private).GetValue(Form);
        }

        private T Add<T>(string field, T action) where T : AbstractAction
        {
            typeof(MainForm).GetField(field, Private).SetValue(Form, action);
            ((System.Collections.ArrayList)typeof(MainForm).GetField("m_actions", Private).GetValue(Form)).Add(action);
            return action;
        }

        public void Dispose()
        {
            // hidden first: Mono's TabControl fails when its pages are disposed while it can take focus
            Form.Hide();
            Form.Dispose();
            RalviVik.MFP.RALRIVEX.ChannelFactory.ChannelFactory.destroyChannel();
            if (DataProvider.GapiWrapper != null)
            {
                DataProvider.GapiWrapper.Dispose();
                DataProvider.GapiWrapper = null;
            }
        }
    }

    /// <summary>
    /// Answers the program's message boxes (StandardMessageBox: a dialog form without control box)
    /// and other modal dialogs while an action runs, and keeps their texts.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();
        private readonly Queue<DialogResult> m_answers = new Queue<DialogResult>();
        private readonly HashSet<Form> m_answered = new HashSet<Form>();

        /// <summary>The texts of the message boxes shown, in order.</summary>
        public List<string> Messages { get; } = new List<string>();

        /// <summary>Called for a modal form that is no message box (e.g. the new template dialog).</summary>
        public Action<Form> OnOtherDialog { get; set; }

        public Dialogs(params DialogResult[] answers)
        {
            foreach (DialogResult answer in answers) m_answers.Enqueue(answer);
            m_timer.Interval = 100;
            m_timer.Tick += onTick;
            m_timer.Start();
        }

        /// <summary>The answer to the next message box (later ones get OK).</summary>
        public void Answer(DialogResult answer)
        {
            m_answers.Enqueue(answer);
        }

        private void onTick(object sender, EventArgs e)
        {
            foreach (Form form in new List<Form>(Application.OpenForms.All()))
            {
                if (!form.Visible || !form.Modal || m_answered.Contains(form)) continue;
                if (form.ControlBox || form.FormBorderStyle != FormBorderStyle.FixedDialog)
                {
                    if (OnOtherDialog != null) OnOtherDialog(form);
                    continue;
                }
                m_answered.Add(form);
                TextBox text = findTextBox(form);
                Messages.Add(text == null ? string.Empty : text.Text);
                DialogResult answer = m_answers.Count > 0 ? m_answers.Dequeue() : DialogResult.OK;
                foreach (Control control in form.Controls)
                {
                    Button button = control as Button;
                    if (button != null && button.Tag is DialogResult && (DialogResult)button.Tag == answer)
                    {
                        button.PerformClick();
                    }
                }
                // (under Mono a click on a button of a form not yet laid out may not arrive; the
                // buttons' handler sets the form's result the same way)
                if (form.DialogResult == DialogResult.None) form.DialogResult = answer;
                return;
            }
        }

        private static TextBox findTextBox(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is TextBox) return (TextBox)control;
                TextBox inner = findTextBox(control);
                if (inner != null) return inner;
            }
            return null;
        }

        public void Dispose()
        {
            m_timer.Stop();
            m_timer.Dispose();
        }
    }

    internal static class FormCollectionExtensions
    {
        public static IEnumerable<Form> All(this FormCollection forms)
        {
            foreach (Form form in forms) yield return form;
        }
    }

    /// <summary>Runs a test body on its own STA thread, as a Windows Forms program runs.</summary>
    internal static class Ui
    {
        public static void Run(Action body)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                // No Windows Forms synchronization context on this thread: under the test runner's
                // AppDomains, Mono's WCF client intermittently fails ("Attempted to access an unloaded
                // AppDomain") or hangs when its completions are posted to it.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                try { body(); }
                catch (Exception e) { failure = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromSeconds(30)))
                throw new TimeoutException("UI test did not end");
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }
    }
}
