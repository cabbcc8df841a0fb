/*
 * Code-behind for a modal window that edits a workflow name. The constructor seeds the text box
 * with the current name, and loading the box focuses it and selects its text. OK accepts the text
 * only when it is not blank and the design service reports no workflow with that name. On
 * acceptance CurrentName holds the new text and DialogResult is true; Cancel sets DialogResult to
 * false.
 */
using System.Windows;
using RalviVik.BusinessProcessWorkflow.Designer;
using RalviVikBusinessProcessServer;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
	/// <summary>
	/// Interaction logic for ChangeNameDialog.xaml
	/// </summary>
	public partial class ChangeNameDialog : Window
	{
		/// <summary>
		/// Last accepted name; put back into the text box after an entry is rejected.
		/// </summary>
		private string _name;

		#region Public Properties

		public string CurrentName
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		#endregion

		#region Constructor(s)

		public ChangeNameDialog(string name)
		{
			_name = name;
			InitializeComponent();
			// Must follow InitializeComponent, which creates tbName.
			tbName.Text = _name;
		}

		#endregion

		#region Methods

		protected void tbName_Loaded(object sender, RoutedEventArgs e)
		{
			System.Windows.Input.Keyboard.Focus(tbName);
			tbName.SelectAll();
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}

		private void btnOK_Click(object sender, RoutedEventArgs e)
		{
			// Acceptance needs both a negative answer from the design service for the current
			// session and a non-blank entry.
			if (!Global.CurrentSession.BpwDesignServiceClient.WorkflowNameExists(Global.CurrentSession.ClientServiceSession, tbName.Text)
                && !(string.IsNullOrWhiteSpace(tbName.Text) || string.IsNullOrEmpty(tbName.Text)))
			{
				_name = tbName.Text;
				AssignAndClose();
			}
			else if (string.IsNullOrWhiteSpace(tbName.Text) || string.IsNullOrEmpty(tbName.Text))
            {
                MessageBox.Show(RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ERR_MSG_NameEmpty);
                tbName.Text = _name;
            }
			else
			{
                MessageBox.Show(RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ERR_MSG_NameNotUnique);
				tbName.Text = _name;
			}
		}

		private void AssignAndClose()
		{
			DialogResult = true;
			Close();
		}

		#endregion
	}
}
