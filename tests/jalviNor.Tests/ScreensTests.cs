using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrabeTia.Client;
using DrabeTia.Client.Chat;
using DrabeTia.Client.Modules.Logon.Controllers;
using DrabeTia.Client.Modules.Logon.Models;
using DrabeTia.Client.Modules.Logon.Views;
using DrabeTia.Windows.Forms;
using Xunit;

namespace jalviNor.Tests
{
    /// <summary>
    /// The client's dialogs opened the way their callers open them, answered on the test's thread once shown.
    /// </summary>
    [Collection("Windows Forms")]
    public class ScreensTests
    {
        private static T Find<T>(Control root, string name) where T : Control
        {
            // Searched through all child controls. The name must occur exactly once in the tree.
            return (T)root.Controls.Find(name, true).Single();
        }

        private static void WhenShown(Form form, Action answer)
        {
            // Posted with BeginInvoke so the answer runs from the form's message loop after Shown
            // has finished.
            form.Shown += (sender, e) => form.BeginInvoke(answer);
        }

        [Fact]
        public void LogonControllerShowsTheViewAndOkWritesTheEntriesToTheModel()
        {
            var model = new LogonModel { Username = "typist1", SavePassword = true };
            using (var view = new LogonView { Model = model })
            {
                WhenShown(view, () =>
                {
                    Assert.Equal("typist1", Find<TextEdit>(view, "textEditUsername").Text);
                    Assert.True(Find<CheckEdit>(view, "checkEditSavePassword").Checked);
                    Find<TextEdit>(view, "textEditPassword").Text = "secret";
                    Find<CheckEdit>(view, "checkEditWorkOffline").Checked = true;
                    Find<SimpleButton>(view, "simpleButtonOK").PerformClick();
                });

                // Run shows the view modally and returns when the answer closes it.
                new LogonController(view).Run();
            }

            Assert.Equal(DialogResult.OK, model.DialogResult);
            Assert.Equal("secret", model.Password);
            Assert.True(model.WorkOffline);
            // SavePassword keeps the value the model started with.
            Assert.True(model.SavePassword);
        }

        [Fact]
        public void CancelledLogonLeavesTheEntriesOutOfTheModel()
        {
            var model = new LogonModel { Username = "typist1" };
            using (var view = new LogonView { Model = model })
            {
                WhenShown(view, () =>
                {
                    Find<TextEdit>(view, "textEditUsername").Text = "someone else";
                    Find<SimpleButton>(view, "simpleButtonCancel").PerformClick();
                });

                new LogonController(view).Run();
            }

            Assert.Equal(DialogResult.Cancel, model.DialogResult);
            // On cancel the typed username is not written back. The model keeps "typist1".
            Assert.Equal("typist1", model.Username);
        }

        [Fact]
        public void JobPasswordDialogClosesWithOkOnlyForTheJobsPassword()
        {
            bool openAfterWrongPassword = false, toldItWasWrong = false;
            // Only 1234 closes the dialog. The first try, 4321, must leave it open with the
            // wrong-password label.
            using (var form = new JobPasswordForm(1234))
            {
                WhenShown(form, () =>
                {
                    Find<TextEdit>(form, "textEditPassword").Text = "4321";
                    Find<SimpleButton>(form, "simpleButtonOK").PerformClick();
                    openAfterWrongPassword = form.Visible;
                    toldItWasWrong = Find<LabelControl>(form, "labelControlWrongPassword").Visible;
                    Find<TextEdit>(form, "textEditPassword").Text = "1234";
                    Find<SimpleButton>(form, "simpleButtonOK").PerformClick();
                });

                // ShowDialog returns only after the right password closes the form with OK.
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }

            Assert.True(openAfterWrongPassword);
            Assert.True(toldItWasWrong);
        }

        [Fact]
        public void OptionCardsFilterToThePagesWhoseControlsMatchTheSearch()
        {
            using (var cards = new OptionCardView())
            {
                var playback = new OptionView { Text = "Playback", View = Pane("Rewind on pause (seconds):") };
                var server = new OptionView { Text = "Server", View = Pane("Server address:") };
                // The views are added between BeginInit and EndInit. The first card is selected
                // once EndInit runs.
                cards.BeginInit();
                cards.OptionViews.Add(playback);
                cards.OptionViews.Add(server);
                cards.EndInit();
                var list = Find<ListBoxControl>(cards, "listBoxControlCards");
                Assert.Same(playback, cards.SelectedCard);

                // The filter matches a pane's label text regardless of case: "server address"
                // finds "Server address:".
                cards.Filter("server address");

                Assert.Equal(new object[] { server }, list.Items.Cast<object>());
                Assert.Same(server, cards.SelectedCard);
                Assert.True(((Control)server.View).Visible);
                Assert.False(((Control)playback.View).Visible);

                // An empty filter brings every card back.
                cards.Filter(string.Empty);

                Assert.Equal(2, list.Items.Count);
            }
        }

        [Fact]
        public void ChatWindowShowsReceivedMessagesAndOnlyHidesUntilTheChatIsDisposed()
        {
            var chat = new Chat();
            // With the server unavailable, messages are passed straight in through Message.
            chat.Initialize(Chat.ServerStatus.Unavailable, new SortedList<string, string> { { "Anna", "pc-anna" } }, "typist1", "Blue");
            chat.Show();
            FormChat window = Application.OpenForms.OfType<FormChat>().Single();

            chat.Message("Please type job 1042 first.", "Anna", "pc-anna");
            // Closing only hides the window. It is disposed only when the Chat is.
            window.Close();

            Assert.Contains("Anna: Please type job 1042 first.", Find<MemoEdit>(window, "memoEditConversation").Text);
            Assert.False(window.Visible);
            Assert.False(window.IsDisposed);
            chat.Dispose();
            Assert.True(window.IsDisposed);
        }

        private static XtraOptionsPane Pane(string label)
        {
            var pane = new XtraOptionsPane();
            // The card filter searches this label's text.
            pane.Controls.Add(new LabelControl { Text = label });
            return pane;
        }
    }
}
