using System.Windows;
using System.Windows.Input;
using RalviVik.BPW.DesignerResources.Resources;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// A static class that stores our RoutedUICommands for use in the Application shell
    /// </summary>
    public static class DesignerApplicationShellCommands
    {
        /// <summary>
        /// The command name is the identifier used for routing and input bindings; the description
        /// is display text only.
        /// </summary>
        private const string _cmdName_HelpAppShell = "HelpShell";
        private const string _cmdDescript_HelpAppShell = "Open help";

        private const string _cmdName_Duplicate = "Duplicate";
        private const string _cmdDescript_Duplicate = "Duplicates the item";

        private const string _cmdName_Publish = "Publish";
        private const string _cmdDescript_Publish = "Publish the item";

        private const string _cmdName_Unpublish = "Unpublish";
        private const string _cmdDescript_Unpublish = "Unpublish the item";

        private const string _cmdName_Import = "Import";
        private const string _cmdDescript_Import = "Import an item";

        private const string _cmdName_Export = "Export";
        private const string _cmdDescript_Export = "Export the item";

        private const string _cmdName_EditViewModelSettings = "Settings";
        private const string _cmdDescript_EditViewModelSettings = "Edit settings";

        private const string _cmdName_Debug = "Debug";
        private const string _cmdDescript_Debug = "Start debugging";

        private const string _cmdName_StopDebug = "Stop";
        private const string _cmdDescript_StopDebug = "Stop debugging";

        private const string _cmdName_EditPermissions = "EditPermissions";
        private const string _cmdDescript_EditPermissions = "Edit permissions";

        /// <summary>
        /// RevertBack has no description constant because its text comes from the localized
        /// resources at startup.
        /// </summary>
        private const string _cmdName_RevertBack = "RevertBack";

        private const string _cmdName_StopWorkflow = "StopWorkflow";
        private const string _cmdDescript_StopWorkflow = "Stop workflow";

        private const string _cmdName_ShowInWebClient = "ShowInWebClient";
        private const string _cmdDescript_ShowInWebClient = "Show in Web Client";

        private const string _cmdName_CopyInstanceID = "CopyInstanceID";
        private const string _cmdDescript_CopyInstanceID = "Copy Instance ID";

        private const string _cmdName_UserVoice = "UserVoice";
        private const string _cmdDescript_UserVoice = "Open User Voice";

        /// <summary>
        /// Commands are created once per process and shared by every window, so bindings compare
        /// against these same instances.
        /// </summary>
        static DesignerApplicationShellCommands()
        {
            //description is shown for information reasons
            Duplicate = new RoutedUICommand(_cmdDescript_Duplicate, _cmdName_Duplicate, typeof(DesignerApplicationShellCommands));
            // The owner type passed to each command ties it to this class for lookup.
            Publish = new RoutedUICommand(_cmdDescript_Publish, _cmdName_Publish, typeof(DesignerApplicationShellCommands));
            Unpublish = new RoutedUICommand(_cmdDescript_Unpublish, _cmdName_Unpublish, typeof(DesignerApplicationShellCommands));
            Import = new RoutedUICommand(_cmdDescript_Import, _cmdName_Import, typeof(DesignerApplicationShellCommands));
            Export = new RoutedUICommand(_cmdDescript_Export, _cmdName_Export, typeof(DesignerApplicationShellCommands));
            EditViewModelSettings = new RoutedUICommand(_cmdDescript_EditViewModelSettings, _cmdName_EditViewModelSettings, typeof(DesignerApplicationShellCommands));
            Debug = new RoutedUICommand(_cmdDescript_Debug, _cmdName_Debug, typeof(DesignerApplicationShellCommands));
            StopDebug = new RoutedUICommand(_cmdDescript_StopDebug, _cmdName_StopDebug, typeof(DesignerApplicationShellCommands));
            EditPermissions = new RoutedUICommand(_cmdDescript_EditPermissions, _cmdName_EditPermissions, typeof(DesignerApplicationShellCommands));
            // The localized label is read when this class is first used, so a later culture change
            // does not update it.
            RevertBack = new RoutedUICommand(WfDesignerLanguages.DWBPW_LBL_CopyAndCreateNewVersion, _cmdName_RevertBack, typeof(DesignerApplicationShellCommands));
            HelpShell = new RoutedUICommand(_cmdDescript_HelpAppShell, _cmdName_HelpAppShell, typeof(DesignerApplicationShellCommands));
            StopWorkflow = new RoutedUICommand(_cmdDescript_StopWorkflow, _cmdName_StopWorkflow, typeof(DesignerApplicationShellCommands));
            ShowInWebClient = new RoutedUICommand(_cmdDescript_ShowInWebClient, _cmdName_ShowInWebClient, typeof(DesignerApplicationShellCommands));
            CopyInstanceID = new RoutedUICommand(_cmdDescript_CopyInstanceID, _cmdName_CopyInstanceID, typeof(DesignerApplicationShellCommands));
            // Each property has a private setter, so commands are assigned only in this static
            // constructor.
            UserVoice = new RoutedUICommand(_cmdDescript_UserVoice, _cmdName_UserVoice, typeof(DesignerApplicationShellCommands));
        }

        /// <summary>
        /// Gets the command that executes a item duplication.
        /// </summary>
        public static RoutedUICommand Duplicate
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the command that publishes an item
        /// </summary>
        public static RoutedUICommand Publish
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the command that unpublishes an item
        /// </summary>
        public static RoutedUICommand Unpublish
        {
            get;
            private set;
        }

        /// <summary>
        /// A command to import the item by opening a import window
        /// </summary>
        public static RoutedUICommand Import
        {
            get;
            private set;
        }

        /// <summary>
        /// A command to export the item by opening a export window
        /// </summary>
        public static RoutedUICommand Export
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the command that edits the settings of the viewmodel
        /// </summary>
        public static RoutedUICommand EditViewModelSettings
        {
            get;
            private set;
        }

        /// <summary>
        /// Command that executes a debug command to the selected viewmodel
        /// </summary>
        public static RoutedUICommand Debug
        {
            get;
            private set;
        }

        /// <summary>
        /// Command that executes a stop debug command to the selected viewmodel
        /// </summary>
        public static RoutedUICommand StopDebug
        {
            get;
            private set;
        }

        /// <summary>
        /// Command that executes an edit permissions command to the selected viewmodel
        /// </summary>
        public static RoutedUICommand EditPermissions
        {
            get;
            private set;
        }

        /// <summary>
        /// Command that executes a revert back to a selected version of a workflow
        /// </summary>
        public static RoutedUICommand RevertBack
        {
            get;
            private set;
        }

        /// <summary>
        /// Command that opens the help of the designer application shell.
        /// </summary>
        public static RoutedUICommand HelpShell
        {
            get;
            private set;
        }

        /// <summary>
        /// Command that stops the monitoring of an instance.
        /// </summary>
        public static RoutedUICommand StopWorkflow
        {
            get;
            private set;
        }

        /// <summary>
        /// Command that shows the instance in the web client.
        /// </summary>
        public static RoutedUICommand ShowInWebClient
        {
            get;
            private set;
        }

        /// <summary>
        /// Command that copies the selected instance id.
        /// </summary>
        public static RoutedUICommand CopyInstanceID
        {
            get;
            private set;
        }

        /// <summary>
        /// Command that opens the User Voice site
        /// </summary>
        public static RoutedUICommand UserVoice
        {
            get;
            private set;
        }
    }
}
