using System;
using System.IO;
using SyncComServer;
using Xunit;

namespace QualaTix.Tests
{
    /// <summary>VALIDATE, as the desktop program starts it, against the SyncCom stand-in.</summary>
    [Collection("QualaTix")]
    public class ValidateTests
    {
        private const string UserGUID = "{5E1F0C2A-7B64-4C3D-9A51-2F0D8E6B1C47}";
        /// <summary>
        /// VALIDATE is given no data files. The shared temp folder is passed as both folders and is
        /// never deleted.
        /// </summary>
        private readonly string dataDir = Path.GetTempPath();

        private ProgramResult Validate(int port, string syncGUID)
        {
            return ProgramRun.Start(port, "VALIDATE", syncGUID, "{D0000000-0000-0000-0000-000000000001}", dataDir, dataDir);
        }

        [Fact]
        public void KnownGuidWithActiveSubscriptionIsFound()
        {
            SyncComStore store = new SyncComStore();
            store.AddUser(UserGUID);
            store.SetSubscriptionValid(UserGUID, true);
            int port = ProgramRun.FreePort();
            using (new SyncComHost(store, port))
            {
                ProgramResult result = Validate(port, UserGUID);

                Assert.Empty(result.Messages);
                Assert.Equal("Found!", result.Labels["lblProgressMsg"]);
                Assert.Equal("Your Sync GUID was found and is ready to use!", result.Labels["lblSuccessMsg"]);
            }
        }

        [Fact]
        public void UnknownGuidIsNotFound()
        {
            SyncComStore store = new SyncComStore();
            store.AddUser(UserGUID);
            // The subscription is valid, so "not found" in the other test comes from the GUID
            // alone.
            store.SetSubscriptionValid(UserGUID, true);
            int port = ProgramRun.FreePort();
            using (new SyncComHost(store, port))
            {
                ProgramResult result = Validate(port, "{00000000-1111-2222-3333-444444444444}");

                // An unknown GUID shows no message box. Only the labels change.
                Assert.Empty(result.Messages);
                Assert.Equal("Done, not found.", result.Labels["lblProgressMsg"]);
                Assert.Equal("Your Sync GUID could not be found.", result.Labels["lblSuccessMsg"]);
            }
        }

        [Fact]
        public void NoServerGivesTheConnectionError()
        {
            // A free port with no host listening, so the connection fails.
            ProgramResult result = Validate(ProgramRun.FreePort(), UserGUID);

            Assert.Equal(new[] { "Connection Error: There was an error in connecting to the server.  Please check your internet connection and try again." }, result.Messages);
        }
    }
}
