// Stand-in for the DevExpress wizard (DevExpress.XtraWizard.WizardControl, BaseWizardPage, WizardPage,
// WelcomeWizardPage, CompletionWizardPage and their event arguments), a third-party library no registry
// serves. The wizard is a Windows Forms control showing one page at a time under a title bar, with
// Help, Back, Next (Finish on the last page) and Cancel buttons: Next and Back raise NextClick/PrevClick
// and, unless handled, move to the neighbouring page through SelectedPageChanging (which may cancel); Finish, Cancel and Help raise FinishClick, CancelClick and HelpClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraWizard
{
	public enum WizardStyle
	{
		Wizard97,
		WizardAero
	}

	public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

	public delegate void WizardButtonClickEventHandler(object sender, WizardButtonClickEventArgs e);

	public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

	public class WizardButtonClickEventArgs : EventArgs
	{
		public WizardButtonClickEventArgs(BaseWizardPage page)
		{
			Page = page;
		}

		public BaseWizardPage Page { get; private set; }

		/// <summary>Set by a handler to stop the wizard's own action for the button.</summary>
		public bool Handled { get; set; }
	}

	public class WizardCommandButtonClickEventArgs : WizardButtonClickEventArgs
	{
		public WizardCommandButtonClickEventArgs(BaseWizardPage page)
			: base(page)
		{
		}
	}

	public class WizardPageChangingEventArgs : EventArgs
	{
		public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page)
		{
			PrevPage = prevPage;
			Page = page;
		}

		/// <summary>The page the wizard moves to.</summary>
		public BaseWizardPage Page { get; private set; }

		/// <summary>The page the wizard leaves.</summary>
		public BaseWizardPage PrevPage { get; private set; }

		/// <summary>Set by a handler to stay on PrevPage.</summary>
		public bool Cancel { get; set; }
	}

	public class WizardAppearanceCollection
	{
		internal WizardAppearanceCollection()
		{
			PageTitle = new AppearanceObject();
		}

		public AppearanceObject PageTitle { get; private set; }
	}

	[ToolboxItem(false)]
	public class BaseWizardPage : Panel
	{
		public BaseWizardPage()
		{
			Dock = DockStyle.Fill;
		}

		/// <summary>The page's title, shown in the wizard's title bar.</summary>
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; (Parent as WizardControl)?.UpdateChrome(); }
		}
	}

	[ToolboxItem(false)]
	public class WizardPage : BaseWizardPage
	{
	}

	[ToolboxItem(false)]
	public class WelcomeWizardPage : BaseWizardPage
	{
	}

	[ToolboxItem(false)]
	public class CompletionWizardPage : BaseWizardPage
	{
	}

	public class WizardControl : Control, ISupportInitialize
	{
		private readonly Panel titlePanel;
		private readonly Label titleLabel;
		private readonly Panel buttonPanel;
		private readonly Button helpButton;
		private readonly Button prevButton;
		private readonly Button nextButton;
		private readonly Button cancelButton;
		private int selectedIndex;
		private string nextText = "&Next >";
		private bool initializing;

		public WizardControl()
		{
			Pages = new List<BaseWizardPage>();
			Appearance = new WizardAppearanceCollection();
			Dock = DockStyle.Fill;

			titleLabel = new Label { Dock = DockStyle.Fill, Font = new Font(Font.FontFamily, 12f), TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(8, 0, 0, 0) };
			titlePanel = new Panel { Dock = DockStyle.Top, Height = 44 };
			titlePanel.Controls.Add(titleLabel);

			helpButton = new Button { Text = "Help", Anchor = AnchorStyles.Left | AnchorStyles.Bottom, Visible = false, AutoSize = true };
			prevButton = new Button { Text = "< &Back", Anchor = AnchorStyles.Right | AnchorStyles.Bottom, AutoSize = true };
			nextButton = new Button { Anchor = AnchorStyles.Right | AnchorStyles.Bottom, AutoSize = true };
			cancelButton = new Button { Text = "Cancel", Anchor = AnchorStyles.Right | AnchorStyles.Bottom, AutoSize = true };
			buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 44 };
			buttonPanel.Controls.AddRange(new Control[] { helpButton, prevButton, nextButton, cancelButton });
			buttonPanel.Resize += delegate { LayoutButtons(); };

			helpButton.Click += delegate { HelpClick?.Invoke(this, new WizardButtonClickEventArgs(SelectedPage)); };
			prevButton.Click += delegate { OnPrevClick(); };
			nextButton.Click += delegate { OnNextClick(); };
			cancelButton.Click += delegate { CancelClick?.Invoke(this, new CancelEventArgs()); };

			Controls.Add(titlePanel);
			Controls.Add(buttonPanel);
		}

		public List<BaseWizardPage> Pages { get; private set; }

		public WizardAppearanceCollection Appearance { get; private set; }

		public WizardStyle WizardStyle { get; set; }

		public string NextText
		{
			get { return nextText; }
			set { nextText = value; UpdateChrome(); }
		}

		public string HelpText
		{
			get { return helpButton.Text; }
			set { helpButton.Text = value; LayoutButtons(); }
		}

		public bool HelpVisible
		{
			get { return helpButton.Visible; }
			set { helpButton.Visible = value; }
		}

		private const string FinishText = "&Finish";

		public BaseWizardPage SelectedPage
		{
			get { return selectedIndex >= 0 && selectedIndex < Pages.Count ? Pages[selectedIndex] : null; }
			set
			{
				int index = Pages.IndexOf(value);
				if(index >= 0)
				{
					SelectedPageIndex = index;
				}
			}
		}

		/// <summary>Changing it moves to that page (SelectedPageChanging may cancel the move).</summary>
		public int SelectedPageIndex
		{
			get { return selectedIndex; }
			set { MoveTo(value); }
		}

		public event CancelEventHandler CancelClick;

		public event CancelEventHandler FinishClick;

		public event WizardCommandButtonClickEventHandler NextClick;

		public event WizardCommandButtonClickEventHandler PrevClick;

		public event WizardButtonClickEventHandler HelpClick;

		public event WizardPageChangingEventHandler SelectedPageChanging;

		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
			titlePanel.SendToBack();
			buttonPanel.SendToBack();
			foreach(BaseWizardPage page in Pages)
			{
				if(page.Parent != this)
				{
					Controls.Add(page);
				}
			}
			ShowSelected();
		}

		/// <summary>
		/// The designer sizes the wizard while its layout is suspended and resumes it without a layout pass (Mono then
		/// keeps the title and buttons at their first size): lay them out once the window exists.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			PerformLayout();
		}

		/// <summary>Next: NextClick, then (unless handled) the next page, or FinishClick on the last page.</summary>
		private void OnNextClick()
		{
			var args = new WizardCommandButtonClickEventArgs(SelectedPage);
			NextClick?.Invoke(this, args);
			if(args.Handled)
			{
				return;
			}
			if(selectedIndex >= Pages.Count - 1)
			{
				FinishClick?.Invoke(this, new CancelEventArgs());
			}
			else
			{
				MoveTo(selectedIndex + 1);
			}
		}

		private void OnPrevClick()
		{
			var args = new WizardCommandButtonClickEventArgs(SelectedPage);
			PrevClick?.Invoke(this, args);
			if(!args.Handled && selectedIndex > 0)
			{
				MoveTo(selectedIndex - 1);
			}
		}

		private void MoveTo(int index)
		{
			if(initializing || Pages.Count == 0)
			{
				selectedIndex = index;
				return;
			}
			if(index < 0 || index >= Pages.Count || index == selectedIndex)
			{
				return;
			}
			BaseWizardPage previous = SelectedPage;
			BaseWizardPage page = Pages[index];
			var changing = new WizardPageChangingEventArgs(previous, page);
			SelectedPageChanging?.Invoke(this, changing);
			if(changing.Cancel || SelectedPage != previous)
			{
				return;
			}
			selectedIndex = index;
			ShowSelected();
		}

		private void ShowSelected()
		{
			BaseWizardPage selected = SelectedPage;
			foreach(BaseWizardPage page in Pages)
			{
				page.Visible = page == selected;
			}
			if(selected != null)
			{
				selected.BringToFront();
			}
			UpdateChrome();
		}

		internal void UpdateChrome()
		{
			BaseWizardPage selected = SelectedPage;
			titleLabel.Text = selected != null ? selected.Text : Text;
			titleLabel.ForeColor = Appearance.PageTitle.GetForeColor(ForeColor);
			titleLabel.Font = Appearance.PageTitle.GetFont(titleLabel.Font);
			prevButton.Enabled = selectedIndex > 0;
			nextButton.Text = selectedIndex >= Pages.Count - 1 && Pages.Count > 0 ? FinishText : nextText;
			LayoutButtons();
		}

		private void LayoutButtons()
		{
			int right = buttonPanel.ClientSize.Width - 8;
			foreach(Button button in new[] { cancelButton, nextButton, prevButton })
			{
				button.Width = Math.Max(80, button.PreferredSize.Width);
				right -= button.Width;
				button.Location = new Point(right, (buttonPanel.Height - button.Height) / 2);
				right -= button == nextButton ? 12 : 4;
			}
			helpButton.Width = Math.Max(80, helpButton.PreferredSize.Width);
			helpButton.Location = new Point(8, (buttonPanel.Height - helpButton.Height) / 2);
		}
	}
}
