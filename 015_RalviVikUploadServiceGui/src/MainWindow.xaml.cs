using System;
using System.Linq;
using System.Windows;
using RalviVik.UploadService.Configuration;
using RalviVik.UploadService.Gui.Configuration;
using Config = RalviVik.UploadService.Configuration;

namespace RalviVik.UploadService.Gui
{
    /// <summary>
    /// The watcher list of one configuration file, the connection to the document server (which the
    /// watcher dialog needs for its destinations) and saving.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly XMLConfigurationFile configurationFile;
        private readonly Config.Configuration configuration;
        private readonly MainWindowViewModel viewModel;
        private readonly Model model = new Model(new RalviVikDocumentDestinationNameProvider());
        private bool reconnect;

        public MainWindow(string configurationFilename)
        {
            InitializeComponent();
            configurationFile = XMLConfigurationFile.PrepareConfigFile(configurationFilename);
            configuration = configurationFile.Read();
            // Cast throws for any watcher that is not a StaticWatcher. That is the only watcher
            // type the file maps.
            viewModel = new MainWindowViewModel(configuration.Watchers.Cast<Config.StaticWatcher>());
            DataContext = viewModel;
            // These events can be raised off the UI thread, while the handlers change the view
            // model and show message boxes, so both are invoked through the Dispatcher.
            model.LoginFinishedEventHandler += (sender, e) => Dispatcher.Invoke(new Action(() => LoginFinished(e.ErrorMessage)));
            model.LogoutFinishedEventHandler += (sender, e) => Dispatcher.Invoke(new Action(LogoutFinished));
            // Connecting starts from the constructor. Editing watchers waits for it, because
            // destination names come from the server.
            Connect();
        }

        private void Connect()
        {
            viewModel.ConnectionStatus = MainWindowViewModel.ConnectionStatusType.Connecting;
            model.Login(configuration.Connection);
        }

        private void LoginFinished(string errorMessage)
        {
            if (errorMessage == null)
            {
                viewModel.ConnectionStatus = MainWindowViewModel.ConnectionStatusType.Connected;
                viewModel.RefreshWatcherDestinationNames(model.DocumentDestinationNameProvider);
            }
            else
            {
                viewModel.ConnectionStatus = MainWindowViewModel.ConnectionStatusType.Disconnected;
                MessageBox.Show(this, errorMessage, Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void LogoutFinished()
        {
            viewModel.ConnectionStatus = MainWindowViewModel.ConnectionStatusType.Disconnected;
            // The flag is cleared before Connect, so only the logout requested by OnConnection
            // leads to a new login.
            if (reconnect)
            {
                reconnect = false;
                Connect();
            }
        }

        private void OnConnection(object sender, RoutedEventArgs e)
        {
            var dialogModel = new ConnectionConfigurationDialogViewModel(configuration.Connection);
            // Pressing OK without a change keeps the current session, and no logout happens.
            if (new ConnectionConfigurationDialog(dialogModel) { Owner = this }.ShowDialog() == true && dialogModel.IsModified)
            {
                configuration.Connection = dialogModel.GetConnectionConfiguration();
                viewModel.IsModified = true;
                // Set before Logout is called, so LogoutFinished sees it no matter how soon logout
                // completes.
                reconnect = true;
                viewModel.ConnectionStatus = MainWindowViewModel.ConnectionStatusType.Disconnecting;
                model.Logout();
            }
        }

        private void OnAdd(object sender, RoutedEventArgs e)
        {
            // A null watcher with index -1 means the dialog's result is appended as a new watcher.
            EditWatcher(null, -1);
        }

        private void OnEdit(object sender, RoutedEventArgs e)
        {
            // Editing needs a connection, because the watcher dialog fills its destinations from
            // the server.
            if (Watchers.SelectedIndex >= 0 && viewModel.Connected)
                EditWatcher(viewModel.WatcherCollection[Watchers.SelectedIndex], Watchers.SelectedIndex);
        }

        private void EditWatcher(Config.StaticWatcher watcher, int index)
        {
            var dialogModel = new WatcherConfigurationDialogViewModel(watcher, model.DocumentDestinationNameProvider);
            if (new WatcherConfigurationDialog(dialogModel) { Owner = this }.ShowDialog() == true && dialogModel.IsModified)
            {
                var edited = dialogModel.GetWatcherConfiguration();
                if (index < 0)
                    viewModel.WatcherCollection.Add(edited);
                else
                    viewModel.WatcherCollection[index] = edited;
                viewModel.IsModified = true;
                viewModel.RefreshWatcherDestinationNames(model.DocumentDestinationNameProvider);
                // Re-sorting can move the edited watcher, so the selection is looked up again by
                // name.
                Watchers.SelectedIndex = viewModel.ResortWatchersAndGetIndexOf(edited.Name);
            }
        }

        private void OnRemove(object sender, RoutedEventArgs e)
        {
            if (Watchers.SelectedIndex >= 0)
                viewModel.RemoveWatcherConfiguration(Watchers.SelectedIndex);
        }

        private void OnSave(object sender, RoutedEventArgs e)
        {
            // Copied into the configuration before writing. If the write fails, IsModified stays
            // true and saving can be tried again.
            configuration.Watchers = viewModel.GetWatcherConfigurations().Cast<Watcher>().ToList();
            try
            {
                configurationFile.Write(configuration, false);
                viewModel.IsModified = false;
            }
            catch (ConfigurationFile.ConfigurationFileException ex)
            {
                MessageBox.Show(this, ex.Message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
