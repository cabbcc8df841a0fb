// Stand-in for the online SyncCom service (031_QualaTix's sync server), run by hand:
//   mono SyncComServer.exe [user-sync-guid ...]
// listens on 127.0.0.1 at the port of the "Port" setting (SyncComServer.exe.config) with an
// in-memory store holding the given users (no valid subscription), until Enter is pressed.
using System;
using System.Configuration;

namespace SyncComServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = int.Parse(ConfigurationManager.AppSettings["Port"]);
            SyncComStore store = new SyncComStore();
            foreach (string syncGUID in args)
            {
                Console.WriteLine("user {0}: {1}", store.AddUser(syncGUID), syncGUID);
            }
            using (SyncComHost host = new SyncComHost(store, port))
            {
                Console.WriteLine("SyncCom stand-in listening on {0}; press Enter to stop.", host.Address);
                Console.ReadLine();
            }
        }
    }
}
