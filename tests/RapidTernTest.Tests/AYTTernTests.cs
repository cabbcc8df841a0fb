using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CalvoTia.TE;
using Keyoti.RapidSpell;
using RapidTernTest;
using Xunit;

// The controls share Mono's one Windows Forms driver: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RapidTernTest.Tests
{
    /// <summary>An AYTTern shown in a form, as a program hosts it.</summary>
    public class AYTTernTests : IDisposable
    {
        private readonly Form form = new Form { Width = 400, Height = 300 };
        private readonly AYTTern editor = new AYTTern { Dock = DockStyle.Fill };

        public AYTTernTests()
        {
            form.Controls.Add(editor);
            // Shown and pumped so that the editor has a handle and laid-out lines before any
            // position or menu test.
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private ToolStripItem Item(string text)
        {
            foreach (ToolStripItem item in editor.cmsPopupMenu.Items)
                if (item.Text == text)
                    return item;
            // An unknown caption throws, so a renamed menu item fails the test instead of being
            // skipped.
            throw new ArgumentException(text);
        }

        private bool[] EditingItemsEnabledOnOpening()
        {
            // The items are enabled as the menu opens, so they are read while it is shown. It is
            // closed again before the next opening.
            editor.cmsPopupMenu.Show(editor, new Point(10, 10));
            Application.DoEvents();
            bool[] enabled = { Item("Undo").Enabled, Item("Cut").Enabled, Item("Paste").Enabled, Item("Delete").Enabled,
                               Item("Copy").Enabled, Item("Select All").Enabled };
            editor.cmsPopupMenu.Close();
            Application.DoEvents();
            return enabled;
        }

        [Fact]
        public void ContextMenu_InReadOnlyModeKeepsOnlyCopyAndSelectAll()
        {
            Assert.Same(editor.cmsPopupMenu, editor.ContextMenuStrip);

            editor.ReadOnlyMode = true;
            Assert.True(editor.ReadOnly);
            // The order is Undo, Cut, Paste, Delete, Copy, Select All.
            Assert.Equal(new[] { false, false, false, false, true, true }, EditingItemsEnabledOnOpening());

            editor.ReadOnlyMode = false;
            Assert.Equal(new[] { true, true, true, true, true, true }, EditingItemsEnabledOnOpening());
        }

        [Fact]
        public void ContextMenu_SelectAllThenDeleteEmptiesTheText()
        {
            editor.Text = "some words\nand more";

            Item("Select All").PerformClick();
            Assert.Equal(editor.Text, editor.SelectedText);
            Item("Delete").PerformClick();

            Assert.Equal("", editor.Text);
            // Unlike Cut, Delete must leave no text on the clipboard.
            Assert.False(Clipboard.ContainsText());
        }

        [Fact]
        public void CharIndexAndPixelPosition_RoundTrip()
        {
            editor.Text = "first line\nsecond line\nthird";

            // "first line\n" is 11 characters, so 11 opens line two. "second line\n" is 12, so 23
            // opens line three.
            foreach (int index in new[] { 0, 3, 11, 14, 23, 27 })
            {
                Point p = editor.GetPosFromCharIndex(index);
                Assert.Equal(index, editor.GetCharIndexFromPos(p));
            }
            Assert.True(editor.GetPosFromCharIndex(14).Y > editor.GetPosFromCharIndex(3).Y);
            // Index 14 lies 3 characters into the line that starts at 11.
            Assert.True(editor.GetPosFromCharIndex(14).X > editor.GetPosFromCharIndex(11).X);
        }

        [Fact]
        public void Selection_IsSetAndReplacedThroughLinesAndColumns()
        {
            editor.Text = "first line\r\nsecond line\r\nthird";
            // 30 characters less the two "\r".
            Assert.Equal(28, editor.TextLength); // carriage returns do not count

            editor.SelectionStart = 18;
            // 18 is 11 plus the 7 of "second ". The 9 characters are "line", "\n" and "thir".
            editor.SelectionLength = 9;
            Assert.Equal(18, editor.SelectionStart);
            Assert.Equal("line\nthir", editor.SelectedText);
            Assert.Equal(1, editor.GetLineFromCharIndex(editor.SelectionStart));

            editor.SelectedText = "LINE";
            // The selection is replaced, and the text keeps "\n" without the "\r".
            Assert.Equal("first line\nsecond LINEd", editor.Text);

            editor.SelectionStart = 6;
            // Moving the start drops the selection length to 0. Changing HideSelection must keep
            // the start.
            Assert.Equal(0, editor.SelectionLength);
            editor.HideSelection = false;
            Assert.Equal(6, editor.SelectionStart);
        }

        /// <summary>Raises the editor's Action notice as the editor engine does.</summary>
        private void RaiseAction(int type, int id)
        {
            // Action is the private delegate field of Tern, and calling it stands in for the
            // editor engine.
            FieldInfo field = typeof(Tern).GetField("Action", BindingFlags.Instance | BindingFlags.NonPublic);
            ((EventAction)field.GetValue(editor))(editor, type, id);
        }

        /// <summary>
        /// Each type and id pair raises at most one event, and some pairs raise none.
        /// </summary>
        [Theory]
        [InlineData(3, 0, "H")]
        [InlineData(2, 0, "V")]
        [InlineData(15, 0, "F")]
        [InlineData(1, 602, "V")]
        [InlineData(1, 606, "T")]
        [InlineData(1, 763, "T")]
        [InlineData(1, 604, "")]
        [InlineData(4, 32, "T")]
        [InlineData(4, 65, "")]
        [InlineData(7, 1, "T")]
        [InlineData(11, 0, "")]
        public void EditorActions_ReachTheSpellCheckerEvents(int type, int id, string expected)
        {
            string raised = "";
            IAYTTextBox box = editor;
            editor.HScrolled += (s, e) => raised += "H";
            editor.VScrolled += (s, e) => raised += "V";
            editor.FormatChanged += (s, e) => raised += "F";
            // Subscribed through IAYTTextBox, whose TextChanged is the one the spell checker sees.
            box.TextChanged += (s, e) => raised += "T";

            RaiseAction(type, id);

            Assert.Equal(expected, raised);
        }

        [Fact]
        public void EditorAction_WithoutScrollSubscriberFallsThroughTheChain()
        {
            string raised = "";
            editor.VScrolled += (s, e) => raised += "V";

            RaiseAction(3, 0); // no HScrolled subscriber: nothing
            // With only a VScrolled subscriber, this pair still reaches it.
            RaiseAction(1, 603);

            Assert.Equal("V", raised);
        }
    }
}
