using System;
using System.Linq;
using System.Windows.Forms;

namespace DrabeTia.Client
{
    /// <summary>The word expander's command: its dictionary editor for the typist's working folder.</summary>
    public partial class FormMain
    {
        partial void InitializeWordExpander()
        {
            var button = new ToolStripButton("Word expander") { Name = "toolStripButtonWordExpander", DisplayStyle = ToolStripItemDisplayStyle.Text };
            button.Click += toolStripButtonWordExpander_Click;
            toolStrip.Items.Insert(toolStrip.Items.IndexOf(toolStripButtonReport), button);
        }

        private void toolStripButtonWordExpander_Click(object sender, EventArgs e)
        {
            // The dictionary window is shown without blocking; the expander saves the list when it is disposed,
            // so it lives until its window closes (the window closes with the main window).
            var wordExpander = new WordExpander.WordExpander(clsTypistSettings.UserWorkingDirectory);
            wordExpander.ShowDialog();
            Form window = Application.OpenForms.OfType<WordExpander.FormEditDictionary>().Last();
            window.FormClosed += (s, args) => wordExpander.Dispose();
            FormClosed += (s, args) => window.Close();
        }
    }
}
