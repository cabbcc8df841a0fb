using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalvoTia.ST
{
	/// <summary>
	/// The suggestion dialog of SpellWord in interactive mode: shows the word not found
	/// (CurInputWord) and the suggestions (SugWord[0..TotalSugWords)), and leaves the user's
	/// choice in StResult (ST_IGNORE, ST_REPLACE, ST_INPUT, ST_ADD, ST_EXIT, with ST_ALL for the
	/// "All" buttons) and the replacement in StReplace. It opens at DlgX/DlgY once it has been
	/// placed, and keeps its place there for the next word.
	/// </summary>
	internal class spldlg_suggest : Form
	{
		private readonly SpellTime st;
		private readonly TextBox NotFound = new TextBox();
		private readonly TextBox ChangeTo = new TextBox();
		private readonly ListBox Suggestions = new ListBox();

		public spldlg_suggest(SpellTime SpellTimeObj)
		{
			st = SpellTimeObj;
			Text = "Spelling";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(400, 230);

			NotFound.Name = "NotFound";
			ChangeTo.Name = "ChangeTo";
			Suggestions.Name = "Suggestions";
			AddLabel("Not in dictionary:", 10, 12);
			NotFound.SetBounds(120, 10, 170, 20);
			NotFound.ReadOnly = true;
			AddLabel("Change to:", 10, 42);
			ChangeTo.SetBounds(120, 40, 170, 20);
			AddLabel("Suggestions:", 10, 72);
			Suggestions.SetBounds(120, 70, 170, 150);
			Suggestions.SelectedIndexChanged += delegate
			{
				if (Suggestions.SelectedIndex >= 0)
					ChangeTo.Text = (string)Suggestions.SelectedItem;
			};
			Controls.AddRange(new Control[] { NotFound, ChangeTo, Suggestions });

			AddButton("Ignore", 10, SpellTime.ST_IGNORE);
			AddButton("Ignore All", 40, SpellTime.ST_IGNORE | SpellTime.ST_ALL);
			AcceptButton = AddButton("Change", 70, SpellTime.ST_REPLACE);
			AddButton("Change All", 100, SpellTime.ST_REPLACE | SpellTime.ST_ALL);
			AddButton("Add", 130, SpellTime.ST_ADD);
			Button cancel = AddButton("Cancel", 190, SpellTime.ST_EXIT);
			cancel.DialogResult = DialogResult.Cancel;
			CancelButton = cancel;
		}

		protected override void OnLoad(EventArgs e)
		{
			// SpellWord sets CurInputWord after creating the dialog, so the words are read here.
			NotFound.Text = st.CurInputWord;
			for (int i = 0; i < st.TotalSugWords; i++)
				Suggestions.Items.Add(st.SugWord[i]);
			if (Suggestions.Items.Count > 0)
				Suggestions.SelectedIndex = 0;
			else
				ChangeTo.Text = st.CurInputWord;

			if ((st.DlgX >= 0) && (st.DlgY >= 0))
			{
				StartPosition = FormStartPosition.Manual;
				Location = new Point(st.DlgX, st.DlgY);
			}
			else
				StartPosition = FormStartPosition.CenterScreen;
			base.OnLoad(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			st.DlgX = Left;
			st.DlgY = Top;
			base.OnFormClosed(e);
		}

		private void AddLabel(string text, int x, int y)
		{
			Label label = new Label();
			label.Text = text;
			label.SetBounds(x, y + 3, 105, 20);
			Controls.Add(label);
		}

		private Button AddButton(string text, int y, int result)
		{
			Button button = new Button();
			button.Text = text;
			button.SetBounds(305, y, 85, 25);
			button.DialogResult = DialogResult.OK;
			button.Click += delegate { Choose(result); };
			Controls.Add(button);
			return button;
		}

		// A changed word that is none of the suggestions is the user's own input.
		private void Choose(int result)
		{
			st.StReplace = "";
			if ((result & SpellTime.ST_REPLACE) != 0)
			{
				st.StReplace = ChangeTo.Text;
				if (!Suggestions.Items.Contains(ChangeTo.Text))
					result = (result & ~SpellTime.ST_REPLACE) | SpellTime.ST_INPUT;
			}
			st.StResult = result;
		}
	}
}
