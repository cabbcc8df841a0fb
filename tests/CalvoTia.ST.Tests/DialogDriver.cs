using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CalvoTia.ST.Tests
{
	/// <summary>
	/// Answers the windows that SpellTime opens on the test's own thread: the suggestion dialog is
	/// handed to the test's callback (by default it is cancelled), every other window (the message boxes) is closed and its
	/// caption kept. It ticks inside the modal loops of ShowDialog and MessageBox.Show.
	/// </summary>
	internal sealed class DialogDriver : IDisposable
	{
		public readonly List<string> Captions = new List<string>();
		public readonly List<string> Suggested = new List<string>();
		private readonly Action<Form> answer;
		private readonly Timer timer = new Timer { Interval = 50 };

		public DialogDriver(Action<Form> answerSuggestion = null)
		{
			answer = answerSuggestion ?? (f => Click(f, "Cancel"));
			timer.Tick += delegate { Tick(); };
			timer.Start();
		}

		private void Tick()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
			{
				if (form.GetType().Name == "spldlg_suggest")
				{
					Suggested.Add(Field(form, "NotFound").Text);
					answer(form);
				}
				else
				{
					Captions.Add(form.Text);
					form.Close();
				}
			}
		}

		public static Control Field(Form dialog, string name)
		{
			return dialog.Controls[name];
		}

		public static void Click(Form dialog, string button)
		{
			dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
		}

		public void Dispose()
		{
			timer.Dispose();
		}
	}
}
