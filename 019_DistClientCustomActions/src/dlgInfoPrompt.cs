using System;
using System.Windows.Forms;

namespace DistClient_CustomActions
{
	/// <summary>
	/// Asks the user for one line of text during setup; the caller reads Value after ShowDialog.
	/// </summary>
	public partial class dlgInfoPrompt
	{

		public dlgInfoPrompt()
		{
			InitializeComponent();
		}

		public string Descr
		{
			set { this.lblDescr.Text = value; }
		}
		public string Prompt
		{
			set { this.lblPrompt.Text = value; }
		}
		public string Caption
		{
			set { this.Text = value; }
		}
		public int MaxLength
		{
			set { this.txtValue.MaxLength = value; }
		}
		public string Value
		{
			get { return this.txtValue.Text; }
			set { this.txtValue.Text = value; }
		}

	}
}
