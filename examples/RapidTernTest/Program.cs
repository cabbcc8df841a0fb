// Example of 024's AYTTern: a window with the spell-check editor control and its context menu
// (right-click in the text). It prints the editor notices that reach the spell checker's events.
using System;
using System.Windows.Forms;
using RapidTernTest;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        Application.EnableVisualStyles();
        Form form = new Form { Text = "AYTTern example", Width = 520, Height = 320 };
        AYTTern editor = new AYTTern { Dock = DockStyle.Fill };
        form.Controls.Add(editor);

        Keyoti.RapidSpell.IAYTTextBox box = editor;
        box.TextChanged += (s, e) => Console.WriteLine("TextChanged: " + editor.TextLength + " characters");
        editor.VScrolled += (s, e) => Console.WriteLine("VScrolled");

        editor.Text = "Type here; right-click for Undo, Cut, Copy, Paste, Delete and Select All.\nA second line.";
        editor.SelectionStart = 5;
        editor.SelectionLength = 4;
        Console.WriteLine("Selected: '" + editor.SelectedText + "' at line " + editor.GetLineFromCharIndex(editor.SelectionStart));
        Application.Run(form);
    }
}
