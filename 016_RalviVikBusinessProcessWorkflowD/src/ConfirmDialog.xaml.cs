using System.Windows;
using System.Windows.Input;
using RalviVik.BusinessProcessWorkflow.Designer.Controls;
using RalviVik.Presentation.Controls;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
	/// <summary>
	/// Interaction logic for ConfirmDialog.xaml
	/// </summary>
	public partial class ConfirmDialog : DWDialog
	{
		/// <summary>
		/// This instance is replaced in the constructor by the one declared in the XAML resources,
		/// so commands and answers go through the resource instance.
		/// </summary>
		ConfirmDialogViewModel _viewModel = new ConfirmDialogViewModel();

		/// <summary>
		/// Which was the answer of user
		/// </summary>
		public ConfirmDialogViewModel.ReturnedCommands UserANswer
		{
			get { return _viewModel.UserAnswer; }
		}

		/// <summary>
		/// Initialize a new instance of this class
		/// </summary>
		public ConfirmDialog()
		{
			InitializeComponent();
			this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			// The XAML resource instance is used so that bindings in the markup and the command
			// bindings below share one view model.
			_viewModel = this.Resources["viewModel"] as ConfirmDialogViewModel;

            // Command bindings route Cancel, No and Yes to handlers on the view model that record
            // the answer the UserANswer property reports.
            this.CommandBindings.Add(new CommandBinding(_viewModel.CancelCommand, _viewModel.SetCancelHandler));
            this.CommandBindings.Add(new CommandBinding(_viewModel.NoCommand, _viewModel.SetNoHandler));
            this.CommandBindings.Add(new CommandBinding(_viewModel.YesCommand, _viewModel.SetYesHandler));

			// Each button both runs its command, which records the answer, and raises Click, which
			// closes the dialog.
			this.btnYes.Command = _viewModel.YesCommand;
			this.btnNo.Command = _viewModel.NoCommand;
		}

		/// <summary>
		/// Closes the dialog
		/// </summary>
		public void CloseDialog(object sender, RoutedEventArgs e)
		{
			this.Close();
		}
	}
}
