using RalviVik.Bpw.DataContracts.Enums;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for LogInForm.xaml
    /// </summary>
    public partial class LogInForm : Window
    {
        LoginFormViewModel vm;
        public LogInForm()
        {
            InitializeComponent();
            // The view model must exist before the focus choice below, which reads its
            // authentication method and user name.
            vm = new LoginFormViewModel();
            vm.CloseWindowEvent += new LoginFormViewModel.CloseWindowHandler(vm_CloseWindowEvent);
            this.DataContext = vm;
            // RalviVik login focuses the user name when it is empty, and otherwise the password.
            // Other methods focus the method choice.
            if (vm.SelectedAuthenticationMethod == AuthenticationMethod.RalviVik)
            {
                if (String.IsNullOrEmpty(vm.UserName)) this.txtUserName.Focus();
                else txtPasswd.Focus();
            }
            else cmbAuthentication.Focus();
        }

        private void vm_CloseWindowEvent()
        {
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            vm_CloseWindowEvent();
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape in the password box closes the window like Cancel.
            if (e.Key == Key.Escape) this.btnCancel_Click(sender, e);
        }
    }
}
