using System.Windows;
using RalviVik.UploadService.Gui.Configuration;

namespace RalviVik.UploadService.Gui
{
    /// <summary>Edits one watcher: name, source (plugin, folder, minimum age), interval, flags and destination.</summary>
    public partial class WatcherConfigurationDialog : Window
    {
        public WatcherConfigurationDialog(WatcherConfigurationDialogViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
