using System;
using System.Windows;
using RalviVik.UploadService.Gui.Configuration;

namespace RalviVik.UploadService.Gui
{
    /// <summary>Edits the server connection; OK only with complete settings (ConnectionConfigurationValidator).</summary>
    public partial class ConnectionConfigurationDialog : Window
    {
        private readonly ConnectionConfigurationDialogViewModel viewModel;

        public ConnectionConfigurationDialog(ConnectionConfigurationDialogViewModel viewModel)
        {
            InitializeComponent();
            this.viewModel = viewModel;
            DataContext = viewModel;
            // A PasswordBox can't be bound: it is filled and read here.
            PasswordField.Password = viewModel.Password;
            // Cleared after the PasswordBox is filled, so opening the dialog by itself does not
            // count as a change; only the user's edits do.
            viewModel.IsModified = false;
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            viewModel.Password = PasswordField.Password;
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            // An incomplete connection keeps the dialog open and lists every error at once.
            if (viewModel.IsComplete)
                DialogResult = true;
            else
                MessageBox.Show(this, string.Join(Environment.NewLine, viewModel.GetErrorMessages()), Title, MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }
}
