using System.IO;
using SyncComServer;
using Xunit;

namespace QualaTix.Tests
{
    [Collection("QualaTix")]
    public class UploadTests
    {
        private const string UserGUID = "{3F6A1D92-0C57-4B8E-A2D4-95E07B1C6F13}";

        /// <summary>
        /// UploadForm's contact worker is empty in the code, so it never gets a server answer: the
        /// form ends with its connection error, with the server up and a note queued in Upload.dat.
        /// </summary>
        [Fact]
        public void UploadEndsWithItsConnectionError()
        {
            SyncComStore store = new SyncComStore();
            store.AddUser(UserGUID);
            store.SetSubscriptionValid(UserGUID, true);
            int port = ProgramRun.FreePort();
            using (new SyncComHost(store, port))
            using (DesktopData desktop = new DesktopData())
            {
                desktop.WriteNotes("_NSMAIN_", "DAY05072020.dat", DesktopData.Note(7, "{N-1}", @"{\rtf1 text\par}", "text", System.DateTime.UtcNow));
                File.WriteAllText(Path.Combine(desktop.Dir, "Upload.dat"), "7,BravoTroMain,_NSMAIN_,DAY05072020.dat\r\n");

                ProgramResult result = ProgramRun.Start(port, "UPLOAD", UserGUID, DesktopData.DesktopGUID, desktop.Dir, desktop.Dir);

                Assert.Equal(new[] { "Connection Error: There was an error in connecting to the server.  Please check your internet connection and try again." }, result.Messages);
                Assert.Empty(store.Notes);
            }
        }
    }
}
