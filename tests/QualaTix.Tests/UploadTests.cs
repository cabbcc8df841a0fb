using System;
using System.IO;
using System.Linq;
using SyncComServer;
using Xunit;

namespace QualaTix.Tests
{
    /// <summary>UPLOAD, as the desktop program starts it, against the SyncCom stand-in.</summary>
    [Collection("QualaTix")]
    public class UploadTests
    {
        private const string UserGUID = "{3F6A1D92-0C57-4B8E-A2D4-95E07B1C6F13}";

        /// <summary>
        /// Two notes queued in Upload.dat from the desktop notebook "Work": the form links with the
        /// server, preselects the online notebook of that name and uploads both notes into it.
        /// </summary>
        [Fact]
        public void TwoQueuedNotesArriveInTheChosenNoteBook()
        {
            SyncComStore store = new SyncComStore();
            int userID = store.AddUser(UserGUID);
            store.SetSubscriptionValid(UserGUID, true);
            // BravoTroMain also exists, so "Work" must be chosen by its name rather than taken as
            // the only notebook.
            store.CreateNoteBook(userID, "BravoTroMain");
            int work = store.CreateNoteBook(userID, "Work").NoteBookID;
            int port = ProgramRun.FreePort();
            using (new SyncComHost(store, port))
            using (DesktopData desktop = new DesktopData())
            {
                desktop.AddDatabase("WORK", "Work", "{A1B2C3D4-0000-4000-8000-00000000000A}");
                DateTime edited = new DateTime(2020, 7, 5, 10, 0, 0, DateTimeKind.Utc);
                desktop.WriteNotes("WORK", "DAY07052020.dat",
                    DesktopData.Note(7, "{N-7}", @"{\rtf1\ansi first note\par}", "first note", edited),
                    DesktopData.Note(8, "{N-8}", @"{\rtf1\ansi second note\par}", "second note", edited));
                // Each line holds a note ID, the notebook name, the folder and the notes file.
                // Note 9 is not in that file; the upload still succeeds with notes 7 and 8 and
                // reports no message.
                File.WriteAllText(Path.Combine(desktop.Dir, "Upload.dat"),
                    "9,Work,WORK,DAY07052020.dat\r\n7,Work,WORK,DAY07052020.dat\r\n8,Work,WORK,DAY07052020.dat\r\n");

                // UPLOAD takes fewer arguments than SYNC: no highest note ID and no version.
                ProgramResult result = ProgramRun.Start(port, "UPLOAD", UserGUID, DesktopData.DesktopGUID, desktop.Dir, desktop.Dir);

                Assert.False(result.TimedOut);
                Assert.Empty(result.Messages);
                Assert.Equal("Upload Successful!", result.Labels["lblProgressMsg"]);
                // Only the two notes found in the file arrive, both in Work.
                Assert.Equal(new[] { "{N-7}", "{N-8}" }, store.Notes.Select(n => n.Info.NoteGUID).OrderBy(g => g));
                Assert.All(store.Notes, n => Assert.Equal(work, n.Info.NoteBookID));
                Assert.Contains("first note", store.FindNote(work, "{N-7}").Info.NoteHTML);
                Assert.Contains("second note", store.FindNote(work, "{N-8}").Info.NoteHTML);
                // The desktop edit time is carried over as the online text edit time.
                Assert.Equal(edited, store.FindNote(work, "{N-8}").Info.LastTextEditUT.ToUniversalTime());
            }
        }

        [Fact]
        public void AnUnknownSyncGuidIsRefused()
        {
            SyncComStore store = new SyncComStore();
            store.CreateNoteBook(store.AddUser(UserGUID), "BravoTroMain");
            store.SetSubscriptionValid(UserGUID, true);
            int port = ProgramRun.FreePort();
            using (new SyncComHost(store, port))
            using (DesktopData desktop = new DesktopData())
            {
                desktop.WriteNotes("_NSMAIN_", "DAY05072020.dat", DesktopData.Note(7, "{N-1}", @"{\rtf1 text\par}", "text", DateTime.UtcNow));
                File.WriteAllText(Path.Combine(desktop.Dir, "Upload.dat"), "7,BravoTroMain,_NSMAIN_,DAY05072020.dat\r\n");

                // A GUID the store does not know, though the known user's subscription is valid.
                // The program reports it and uploads nothing.
                ProgramResult result = ProgramRun.Start(port, "UPLOAD", "{00000000-1111-2222-3333-444444444444}", DesktopData.DesktopGUID, desktop.Dir, desktop.Dir);

                Assert.Equal(new[] { "Invalid Sync GUID: BravoTroOnline could not validate your Sync GUID.\n\nPlease check in your BravoTro desktop program to make sure you have entered your NSO Sync GUID correctly." }, result.Messages);
                Assert.Empty(store.Notes);
            }
        }
    }
}
