using System;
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
            using (var wordExpander = new WordExpander.WordExpander(clsTypistSettings.UserWorkingDirectory))
            {
                wordExpander.ShowDialog();
            }
        }
    }
}
