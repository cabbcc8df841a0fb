using System;
using System.ServiceModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using RalviVik.BPW.DesignerResources.Resources;
using RalviVik.Common.Logging;
using RalviVik.Activities;
using RalviVik.Platform.Bpw.Schemas;
using GalaSoft.MvvmLight.Threading;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            this.Dispatcher.UnhandledException += OnDispatcherUnhandledException;
        }

        /// <summary>
        /// Runs once before the first App is created, so DispatcherHelper is ready before any
        /// window or view model uses it.
        /// </summary>
        static App() {
            DispatcherHelper.Initialize();
        }


        /// <summary>
        ///     This method is used to catch almost all exceptions that are left unhandled while working in the designer.
        ///     If a token expired exception occured, we display the login form and not the designer; for all other exceptions we
        ///     show a message.
        /// </summary>
        private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Every FaultException<ExceptionDetail> is treated as an expired session, logged as
            // Critical, and answered by reopening the login.
            bool isSecurityException = e.Exception is FaultException<ExceptionDetail>;
            DWLogLevel level = isSecurityException ? DWLogLevel.Critical : DWLogLevel.Error;
            string errorMessage = $"An unhandled exception occurred: {e.Exception.Message}";
            DWLog.Exception(level, e.Exception, errorMessage);
            // Marking it handled keeps the application running after the error.
            e.Handled = true;
            // Resets any wait cursor left by the failed operation.
            if (Current.MainWindow != null)
                Current.MainWindow.Cursor = Cursors.Arrow;

            if (isSecurityException) //security exception - probably token expired
            {
                MessageBox.Show(
                    WfDesignerLanguages.DWBPW_MSG_LoginTokenExpired,
                    WfDesignerLanguages.DWBPW_MSG_LoginTokenExpiredTitle, MessageBoxButton.OK,
                    MessageBoxImage.Warning);
                if (Current.MainWindow != null)
                {
                    // Explicit shutdown keeps the application alive while no window is open. It is
                    // restored right after, so closing the new login ends the application.
                    Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
                    Current.MainWindow.Close();
                    Current.ShutdownMode = ShutdownMode.OnLastWindowClose;
                }

                Current.MainWindow = new LogInForm(); // reconnect to the server with a new login
                Current.MainWindow.Show();
            }
            else
            {
                // Errors from PresentationCore are already logged above, but no message is shown.
                if (e.Exception.Source == "PresentationCore") return; // Wpf internel error that don't need to be handled.

                MessageBox.Show(errorMessage, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        public static BpwService PlatformTaskListClient => Global.CurrentSession.PlatformBpwService;

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            InitLocalization();
        }

        /// <summary>
        /// Initialize the language used for the whole designer
        /// </summary>
        private void InitLocalization()
        {
            // Resource strings follow the regional culture, so the UI language matches the user's
            // format settings.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

            // Must come after the culture is set, so activity names are read in that language.
            InitGlobalVariables();

        }

        private void InitGlobalVariables()
        {
            Globals.AssignToName = WfDesignerLanguages.DWBPW_ActivityName_AssignTo;
            Globals.AssignmentName = WfDesignerLanguages.DWBPW_ActivityName_Assignment;
            Globals.TaskName = WfDesignerLanguages.DWBPW_ActivityName_Task;
            Globals.ParallelTaskName = WfDesignerLanguages.DWBPW_ActivityName_ParallelTask;
            Globals.EmailName = WfDesignerLanguages.DWBPW_ActivityName_Email;
            Globals.ExternalCodeName = WfDesignerLanguages.DWBPW_ActivityName_ExternalCode;
            Globals.IfElseName = WfDesignerLanguages.DWBPW_ActivityName_IfElse;
            Globals.ExportToXmlName = WfDesignerLanguages.DWBPW_ActivityName_ExportToXML;
            Globals.AssignDataName = WfDesignerLanguages.DWBPW_ActivityName_AssignData;
        }
    }

}
