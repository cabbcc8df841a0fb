using System.ComponentModel;
using System.Windows.Input;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    /// <summary>
    /// Holds the choice made in a confirm dialog. Setting UserAnswer raises PropertyChanged so
    /// bound views see the new choice. Until a choice is made the answer is 0, which matches none
    /// of yes (1), no (2) or cancel (3).
    /// </summary>
    public class ConfirmDialogViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the user action
        /// </summary>
        public ReturnedCommands UserAnswer { get { return this.userAnswer; } set { this.userAnswer = value; this.OnPropertyChanged("UserAnswer"); } }

        /// <summary>
        /// Confirm dialog message
        /// </summary>
        public string CofirmDialogMessage { get; set; }

        /// <summary>
        /// Gets or sets the field to represent the user's action
        /// </summary>
        public ReturnedCommands userAnswer;

        /// <summary>
        /// Use enum to save current command
        /// </summary>
        public enum ReturnedCommands { yes = 1, no, cancel };

        /// <summary>
        /// Create Command for YesButton
        /// </summary>
        public ICommand YesCommand = new RoutedCommand("YesCommand", typeof(ConfirmDialogViewModel));

        /// <summary>
        /// Create Command for NoButton
        /// </summary>
        public ICommand NoCommand = new RoutedCommand("NoCommand", typeof(ConfirmDialogViewModel));

        /// <summary>
        /// Create Command for CancelButton
        /// </summary>
        public ICommand CancelCommand = new RoutedCommand("CancelCommand", typeof(ConfirmDialogViewModel));

        /// <summary>
        /// Set YesButton Event Handler
        /// </summary>
        public void SetYesHandler(object sender, ExecutedRoutedEventArgs e)
        {
            // Matches the ExecutedRoutedEventHandler signature so it can serve as the Executed
            // handler for YesCommand.
            this.userAnswer = ReturnedCommands.yes;
        }

        /// <summary>
        /// Set NoButton Event Handler
        /// </summary>
        public void SetNoHandler(object sender, ExecutedRoutedEventArgs e)
        {
            this.userAnswer = ReturnedCommands.no;
        }

        /// <summary>
        /// Set CancelButton Event Handler
        /// </summary>
        public void SetCancelHandler(object sender, ExecutedRoutedEventArgs e)
        {
            this.userAnswer = ReturnedCommands.cancel;
        }

        /// <summary>
        /// Raises the PropertyChanged event for the given property
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The event is null while nobody is subscribed, so raising it without this check would
            // throw.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Event for changing property
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
