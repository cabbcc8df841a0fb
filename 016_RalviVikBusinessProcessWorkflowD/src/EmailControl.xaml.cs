using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RalviVik.BPW.Infrastructure;
using RalviVik.Presentation.Controls;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// The e-mail settings of a step (task, escalation or e-mail step): recipients, subject and
    /// body, each edited in its mail dialog, and the attachment and link options.
    /// </summary>
    public partial class EmailControl : UserControl
    {
        public EmailControl()
        {
            InitializeComponent();
        }

        private SendEmailSettings Settings
        {
            get { return DataContext as SendEmailSettings; }
        }

        /// <summary>Shows and edits the given settings in place.</summary>
        public void LoadData(SendEmailSettings settings)
        {
            DataContext = settings;
            ShowRecipients();
        }

        private void ShowRecipients()
        {
            // Null settings show an empty box. Otherwise the names are joined with "; ", for
            // example "A; B".
            tbRecipients.Text = Settings == null ? string.Empty : string.Join("; ", Settings.Recipients.Select(r => r.Name));
        }

        private void btnRecipients_Click(object sender, RoutedEventArgs e)
        {
            var owner = Window.GetWindow(this);
            var dialog = new MailRecipientsDialog(Settings.Recipients)
            {
                Owner = owner,
                RalvivikUsers = Global.RalviVikUsers,
                RalvivikRoles = Global.RalviVikRoles,
                AllVariables = owner is DWDesignerDialog ? ((DWDesignerDialog)owner).AllVariables : null,
                ShowSendToTaskOwner = !(owner is EmailActivityDialog)
            };
            // The dialog's result is not checked; the recipient text is re-read from Settings once
            // the dialog closes.
            dialog.ShowDialog();
            ShowRecipients();
        }

        private void btnSubject_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new MailSubjectDialog(Settings.Subject) { Owner = Window.GetWindow(this) };
            // Subject is replaced only on OK, with a new EmailBody built from the wizard's
            // expression.
            if (dialog.ShowDialog() == true)
            {
                Settings.Subject = new EmailBody(((ArithmeticExpressionWizzardVM)dialog.DataContext).Expression);
                RefreshBinding();
            }
        }

        private void btnBody_Click(object sender, RoutedEventArgs e)
        {
            // Task links are offered everywhere except in the e-mail step's dialog.
            var dialog = new MailBodyDialog(Settings.Body) { Owner = Window.GetWindow(this), ShowTaskLinks = !(Window.GetWindow(this) is EmailActivityDialog) };
            if (dialog.ShowDialog() == true)
            {
                Settings.Body = new EmailBody(((ArithmeticExpressionWizzardVM)dialog.DataContext).Expression);
                RefreshBinding();
            }
        }

        private void RefreshBinding()
        {
            // Setting DataContext to null and back makes every binding re-read Settings, so the
            // replaced Subject or Body appears.
            var settings = DataContext;
            DataContext = null;
            DataContext = settings;
        }
    }
}
