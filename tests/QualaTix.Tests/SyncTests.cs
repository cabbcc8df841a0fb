using System;
using System.IO;
using System.Linq;
using QualaTix.NSNoteFiles;
using QualaTix.SyncComServices;
using SyncComServer;
using Xunit;

namespace QualaTix.Tests
{
    /// <summary>
    /// SYNCCREATE, SYNCOPEN and SYNC as the desktop program starts them, on a data folder in the
    /// desktop format, against the SyncCom stand-in with a subscription the test made valid.
    /// </summary>
    [Collection("QualaTix")]
    public class SyncTests : IDisposable
    {
        private const string UserGUID = "{0B7E2C44-91A3-4D5F-8E26-3C1F9A7D0B58}";
        private static readonly DateTime T0 = new DateTime(2020, 5, 7, 13, 4, 9, DateTimeKind.Utc);
        private static readonly DateTime T1 = T0.AddDays(1);
        private static readonly DateTime T2 = T0.AddDays(2);

        private readonly SyncComStore store = new SyncComStore();
        private readonly int userID;
        private readonly int port = ProgramRun.FreePort();
        private readonly SyncComHost host;
        private readonly DesktopData desktop = new DesktopData();

        public SyncTests()
        {
            userID = store.AddUser(UserGUID);
            store.SetSubscriptionValid(UserGUID, true);
            host = new SyncComHost(store, port);
        }

        public void Dispose()
        {
            host.Dispose();
            desktop.Dispose();
        }

        private SyncComNoteBookInfo LinkedMainNoteBook()
        {
            SyncComNoteBookInfo noteBook = store.CreateNoteBook(userID, "BravoTroMain");
            store.Link(new SyncComNoteBookLinkInfo
            {
                OnlineNoteBookID = noteBook.NoteBookID,
                DesktopNoteBookGUID = DesktopData.DesktopGUID,
                DesktopNoteBookName = "BravoTroMain",
                DesktopGUID = DesktopData.DesktopGUID
            });
            return noteBook;
        }

        private void PutOnlineNote(int noteBookID, string guid, bool synced, string html, DateTime syncTime, DateTime textTime)
        {
            store.PutNote(new SyncComNoteInfo
            {
                NoteBookID = noteBookID, NoteGUID = guid, CreatedDate = T0,
                UpdateSync = true, IsSynced = synced, LastSyncEditUT = syncTime,
                UpdateText = true, NoteHTML = html, NoteTEXT = string.Empty, LastTextEditUT = textTime,
                UpdateSources = true, LastSourcesEditUT = T0, UpdateTags = true, LastTagsEditUT = T0,
                UpdateCats = true, LastCatEditUT = T0
            });
        }

        private SyncComNoteInfo OnlineNote(string guid)
        {
            return store.Notes.Single(n => n.Info.NoteGUID == guid).Info;
        }

        [Fact]
        public void SyncCreateCreatesAndLinksOnlineNoteBooksAndUploadsTheNotes()
        {
            desktop.AddDatabase("DB000010", "Research", "{7A0C5E21-3D4B-4E6F-9A18-2B5C7D9E0F31}");
            desktop.WriteNotes("DB000010", "DAY05072020.dat", DesktopData.Note(7, "{N-RESEARCH-1}",
                @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0 Lens \b focal\b0  length\par}", "Lens focal length", T1, "Science", "Optics"));
            NSSource source = new NSSource { SourceID = 1011, TheGUID = "{S-DESKTOP-1}", LastModDate = T1 };
            source.AuthorsIDsList.Add(2);
            source.FieldsList.Add("Journal of Optics");
            NSCustomSourceType type = new NSCustomSourceType { TheGUID = "{T-DESKTOP-1}", Name = "Interview", LastModDate = T1 };
            type.Fields.Add(new NSCustomSourceField { Name = "Interviewee", Type = 0, Ending = 0 });
            desktop.WriteSources("DB000010", new NSAuthor { AuthorID = 2, FirstName = "Ada", LastName = "Lovelace" }, source, type);

            ProgramResult result = ProgramRun.Start(port, desktop.Args("SYNCCREATE", UserGUID, 100));

            Assert.Empty(result.Messages);
            SyncComNoteBookInfo[] noteBooks = store.GetNoteBooks(userID);
            Assert.Equal(new[] { "BravoTroMain", "Research" }, noteBooks.Select(n => n.Name).OrderBy(n => n));
            Assert.True(noteBooks.Single(n => n.Name == "BravoTroMain").IsDefault);
            SyncComNoteBookInfo research = noteBooks.Single(n => n.Name == "Research");
            Assert.Equal("{7A0C5E21-3D4B-4E6F-9A18-2B5C7D9E0F31}", research.NoteBookLinksList.Single().DesktopNoteBookGUID);
            Assert.Equal(DesktopData.DesktopGUID, noteBooks.Single(n => n.Name == "BravoTroMain").NoteBookLinksList.Single().DesktopNoteBookGUID);

            SyncInfoList syncList = desktop.ReadSyncList("DB000010");
            Assert.Equal(research.NoteBookID, syncList.OnlineNoteBookID);
            Assert.Equal("{N-RESEARCH-1}", syncList.TheList.Single().NoteGUID);
            Assert.True(File.Exists(desktop.File("_NSMAIN_", "Sync.dat")));

            SyncComNoteInfo uploaded = OnlineNote("{N-RESEARCH-1}");
            Assert.Equal(research.NoteBookID, uploaded.NoteBookID);
            Assert.True(uploaded.IsSynced);
            Assert.Contains("focal", uploaded.NoteHTML);
            Assert.Contains("<strong>", uploaded.NoteHTML);
            Assert.Equal(new[] { "Science", "Optics" }, uploaded.CategorySet1.Select(c => c.Name));
            Assert.Equal(T1, uploaded.LastTextEditUT.ToUniversalTime());

            SyncComSourceInfo uploadedSource = store.GetSources(research.NoteBookID).Single();
            Assert.Equal("{S-DESKTOP-1}", uploadedSource.SourceGUID);
            Assert.Equal("Lovelace", uploadedSource.Authors.Single().LastName);
            Assert.Equal("Journal of Optics", uploadedSource.Fields[0]);
            SyncComCustomSourceTypeInfo uploadedType = store.GetCustomSourceTypes(research.NoteBookID).Single();
            Assert.Equal("Interview", uploadedType.Name);
            Assert.Equal("Interviewee", uploadedType.Fields.Single().Name);
        }

        [Fact]
        public void SyncOpenDownloadsNewOnlineNotesAndUploadsNewDesktopNotes()
        {
            SyncComNoteBookInfo noteBook = LinkedMainNoteBook();
            PutOnlineNote(noteBook.NoteBookID, "{N-ONLINE-1}", true, "<p>Online <b>bold</b> &amp; plain</p>", T1, T1);
            OnlineNote("{N-ONLINE-1}").NoteSourceInfoList = new[] { new SyncComNoteSourceInfo { SourceGUID = "{S-ONLINE-1}", NoteInfo = "p. 12" } };
            OnlineNote("{N-ONLINE-1}").LastSourcesEditUT = T1;
            store.PutSources(new[] { new SyncComSourceInfo
            {
                NoteBookID = noteBook.NoteBookID, SourceGUID = "{S-ONLINE-1}", LastModDate = T1, Format = 1, Type = 1, ManualDate = string.Empty,
                CustomTypeInfo = new SyncComCustomSourceTypeInfo { NoteBookID = noteBook.NoteBookID, TheGUID = string.Empty, Name = string.Empty },
                Fields = new ArrayOfString { "A History of Light" },
                Authors = new[] { new SyncComAuthorInfo { FirstName = "Grace", MiddleName = string.Empty, LastName = "Hopper" } }
            } });
            store.PutCustomSourceTypes(new[] { new SyncComCustomSourceTypeInfo
            {
                NoteBookID = noteBook.NoteBookID, TheGUID = "{T-ONLINE-1}", Name = "Letter", LastModDate = T1,
                Fields = new[] { new SyncComCustomSourceFieldInfo { Name = "Recipient", Value = string.Empty } }
            } });
            desktop.WriteNotes("_NSMAIN_", "DAY05072020.dat", DesktopData.Note(7, "{N-DESKTOP-1}",
                @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0 Desktop \i words\i0\par}", "Desktop words", T0));
            desktop.WriteSyncList("_NSMAIN_", noteBook.NoteBookID, "BravoTroMain", DesktopData.DesktopGUID,
                DesktopData.Info("{N-DESKTOP-1}", 7, "DAY05072020.dat", T0));

            ProgramResult result = ProgramRun.Start(port, desktop.Args("SYNCOPEN", UserGUID, 100));

            Assert.Empty(result.Messages);
            SyncInfoList syncList = desktop.ReadSyncList("_NSMAIN_");
            SyncInfo downloaded = syncList.GetByNoteGUID("{N-ONLINE-1}");
            Assert.Equal(101, downloaded.LocalID);
            Assert.Equal(2112, downloaded.SyncStatus);
            Assert.Equal(T1, downloaded.LastTextEditUT);
            NSSource source = desktop.ReadSources("_NSMAIN_").GetSourceByGUID("{S-ONLINE-1}");
            Assert.Equal("A History of Light", source.FieldsList[0]);
            Assert.Equal("Hopper", desktop.ReadAuthors("_NSMAIN_").GetAuthorByID(source.AuthorsIDsList.Single()).LastName);
            Assert.Equal("Letter", desktop.ReadSourceTypes("_NSMAIN_").GetTypeByGUID("{T-ONLINE-1}").Name);
            Assert.Equal(string.Format("SRC{0:D10}.dat", source.SourceID), downloaded.FileName);
            NSNote note = desktop.ReadNote("_NSMAIN_", downloaded);
            Assert.Equal(101, note.NoteID);
            Assert.Equal("p. 12", note.GetSourceNoteInfo("{S-ONLINE-1}"));
            Assert.Contains(@"\b bold\b0", note.RtfInfo);
            Assert.Contains("& plain", note.RtfInfo);

            SyncComNoteInfo uploaded = OnlineNote("{N-DESKTOP-1}");
            Assert.Contains("<em>words</em>", uploaded.NoteHTML);
            Assert.Equal(T0, uploaded.LastSyncEditUT.ToUniversalTime());
            Assert.Equal(2, store.GetNoteSyncInfos(noteBook.NoteBookID).Length);
        }

        [Fact]
        public void SyncKeepsTheNewerEditAndCarriesDeletionsBothWays()
        {
            SyncComNoteBookInfo noteBook = LinkedMainNoteBook();
            int nb = noteBook.NoteBookID;
            // Edited on both sides since the last sync at T0: the newer text wins.
            PutOnlineNote(nb, "{N-ONLINE-NEWER}", true, "<p>online wins</p>", T0, T2);
            PutOnlineNote(nb, "{N-DESKTOP-NEWER}", true, "<p>online loses</p>", T0, T1);
            // Deleted on the desktop (the deletion is a newer sync edit), and taken out of sync online.
            PutOnlineNote(nb, "{N-DELETED-HERE}", true, "<p>gone</p>", T0, T0);
            PutOnlineNote(nb, "{N-UNSYNCED-THERE}", false, "<p>unsynced</p>", T1, T0);

            string rtf = @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0 desktop text\par}";
            desktop.WriteNotes("_NSMAIN_", "DAY05072020.dat",
                DesktopData.Note(7, "{N-ONLINE-NEWER}", rtf, "desktop text", T1),
                DesktopData.Note(10, "{N-DESKTOP-NEWER}", @"{\rtf1\ansi desktop wins\par}", "desktop wins", T2),
                DesktopData.Note(13, "{N-UNSYNCED-THERE}", rtf, "desktop text", T0));
            SyncInfo onlineNewer = DesktopData.Info("{N-ONLINE-NEWER}", 7, "DAY05072020.dat", T0);
            onlineNewer.LastTextEditUT = T1;
            SyncInfo desktopNewer = DesktopData.Info("{N-DESKTOP-NEWER}", 10, "DAY05072020.dat", T0);
            desktopNewer.LastTextEditUT = T2;
            SyncInfo deleted = DesktopData.Info("{N-DELETED-HERE}", 4, "DAY05072020.dat", T0);
            deleted.DeleteStatus = 2112;
            deleted.LastSyncEditUT = T1;
            desktop.WriteSyncList("_NSMAIN_", nb, "BravoTroMain", DesktopData.DesktopGUID, onlineNewer, desktopNewer, deleted,
                DesktopData.Info("{N-UNSYNCED-THERE}", 13, "DAY05072020.dat", T0));

            ProgramResult result = ProgramRun.Start(port, desktop.Args("SYNC", UserGUID, 100));

            Assert.Empty(result.Messages);
            SyncInfoList syncList = desktop.ReadSyncList("_NSMAIN_");

            Assert.Contains("online wins", desktop.ReadNote("_NSMAIN_", syncList.GetByNoteGUID("{N-ONLINE-NEWER}")).RtfInfo);
            Assert.Equal(T2, syncList.GetByNoteGUID("{N-ONLINE-NEWER}").LastTextEditUT);
            Assert.Equal("<p>online wins</p>", OnlineNote("{N-ONLINE-NEWER}").NoteHTML);

            Assert.Contains("desktop wins", OnlineNote("{N-DESKTOP-NEWER}").NoteHTML);
            Assert.Equal(T2, OnlineNote("{N-DESKTOP-NEWER}").LastTextEditUT.ToUniversalTime());
            Assert.Contains("desktop wins", desktop.ReadNote("_NSMAIN_", syncList.GetByNoteGUID("{N-DESKTOP-NEWER}")).RtfInfo);

            Assert.Null(syncList.GetByNoteGUID("{N-DELETED-HERE}"));
            Assert.False(OnlineNote("{N-DELETED-HERE}").IsSynced);

            Assert.Equal(-1, syncList.GetByNoteGUID("{N-UNSYNCED-THERE}").SyncStatus);
            Assert.Contains("desktop text", desktop.ReadNote("_NSMAIN_", syncList.GetByNoteGUID("{N-UNSYNCED-THERE}")).RtfInfo);
        }

        [Fact]
        public void SyncListKeepsNoteBookNamesWithCommas()
        {
            string path = desktop.File("_NSMAIN_", "Sync.dat");
            SyncInfoList written = SyncInfoList.InitializeNew(5, "Work, online", DesktopData.DesktopGUID, "Work, desktop", path);
            written.LastSyncDate = new DateTime(2020, 5, 7, 13, 4, 9);
            written.SaveInfo();

            SyncInfoList read = desktop.ReadSyncList("_NSMAIN_");

            Assert.Equal("Work, online", read.OnlineNoteBookName);
            Assert.Equal("Work, desktop", read.DesktopNoteBookName);
            Assert.Equal(written.LastSyncDate, read.LastSyncDate);
            Assert.Equal(DesktopData.DesktopGUID, read.DesktopNoteBookGUID);
        }

        [Fact]
        public void WithoutAValidSubscriptionTheSyncStops()
        {
            store.SetSubscriptionValid(UserGUID, false);
            SyncComNoteBookInfo noteBook = LinkedMainNoteBook();
            desktop.WriteNotes("_NSMAIN_", "DAY05072020.dat", DesktopData.Note(7, "{N-DESKTOP-1}", @"{\rtf1 text\par}", "text", T0));
            desktop.WriteSyncList("_NSMAIN_", noteBook.NoteBookID, "BravoTroMain", DesktopData.DesktopGUID,
                DesktopData.Info("{N-DESKTOP-1}", 7, "DAY05072020.dat", T0));
            byte[] syncFile = File.ReadAllBytes(desktop.File("_NSMAIN_", "Sync.dat"));

            ProgramResult result = ProgramRun.Start(port, desktop.Args("SYNC", UserGUID, 100));

            Assert.Equal(new[] { "Subcription Not Active: Sorry, but your BravoTroOnline Subcription is no longer active.\n\n" +
                "The BravoTro Sync feature requires an active BravoTroOnline Subscription." }, result.Messages);
            Assert.Empty(store.Notes);
            Assert.Equal(syncFile, File.ReadAllBytes(desktop.File("_NSMAIN_", "Sync.dat")));
        }
    }
}
