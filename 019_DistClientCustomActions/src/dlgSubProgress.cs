/*
 * Wraps the designer's label and progress bar in a small dialog, with setter-only text properties
 * and a progress value clamped to the bar's range before display.
 */
using System;
using System.Windows.Forms;

namespace DistClient_CustomActions
{
	public partial class dlgSubProgress
	{

		public dlgSubProgress()
		{
			Load += new System.EventHandler(dlgSubProgress_Load);
			InitializeComponent();
		}

		public string Descr
		{
			set { this.lblDescr.Text = value; }
		}
		public string CurrentStep
		{
			set
			{
				this.lblCurrentStep.Text = value;
				// Update repaints at once, so the new step shows even while the caller's work
				// blocks the message loop.
				Update();
			}
		}
		public string Caption
		{
			set { this.Text = value; }
		}
		public int MinimumValue
		{
			get { return this.pbProgress.Minimum; }
			set { this.pbProgress.Minimum = value; }
		}
		public int MaximumValue
		{
			get { return this.pbProgress.Maximum; }
			set { this.pbProgress.Maximum = value; }
		}
		public int Value
		{
			get { return this.pbProgress.Value; }
			set
			{
				// Out-of-range values are clamped rather than passed on, since ProgressBar.Value
				// throws for them; with a range of 0–100, setting 150 stores 100.
				if (value < this.pbProgress.Minimum)
				{
					value = this.pbProgress.Minimum;
				}
				else if (value > this.pbProgress.Maximum)
				{
					value = this.pbProgress.Maximum;
				}
				this.pbProgress.Value = value;
				Update();
			}
		}

		private void dlgSubProgress_Load(object sender, System.EventArgs e)
		{
			this.TopMost = true;
		}

	}
}
