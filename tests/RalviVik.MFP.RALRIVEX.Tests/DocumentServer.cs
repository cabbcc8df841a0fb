using System;
using System.IO;

namespace RalviVik.MFP.RALRIVEX.Tests
{
    /// <summary>
    /// The data folder of the document server stand-in (stubs/RalviVik.Gapi), named by the environment
    /// variable RALVIVIK_GAPI_DATA: an admin, an operative user, and a file cabinet with one store dialog.
    /// </summary>
    public sealed class DocumentServer : IDisposable
    {
        public const string CabinetGuid = "11111111-1111-1111-1111-111111111111";
        public const string StoreDialogGuid = "22222222-2222-2222-2222-222222222222";
        public string Folder { get; private set; }

        public DocumentServer()
        {
            // A fresh GUID-named folder for each instance, so runs never read each other's
            // server.xml.
            Folder = Path.Combine(Path.GetTempPath(), "mfp-gapi-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Path.Combine(Folder, "server.xml"),
                "<Server name='DocServer' host='127.0.0.1' port='9123' organization='Org'>" +
                "<User name='anna' password='secret' admin='true' />" +
                "<User name='op' password='pw123' admin='false' />" +
                "<FileCabinet guid='" + CabinetGuid + "' name='Archive'>" +
                "<Field name='Name' databaseName='DOCNAME' type='Text' />" +
                "<Field name='Date' databaseName='DOCDATE' type='Date' />" +
                "<Field name='Amount' databaseName='AMOUNT' type='Number' />" +
                "<Field name='Company' databaseName='COMPANY' type='Text' flags='StringTableLookup' />" +
                "<StoreDialog guid='" + StoreDialogGuid + "' name='Store invoice'>" +
                "<Field label='Name' internalName='DOCNAME' cabinetField='DOCNAME' visible='true' readonly='false' />" +
                "<Field label='Date' internalName='DOCDATE' cabinetField='DOCDATE' visible='true' readonly='false' />" +
                "<Field label='Amount' internalName='AMOUNT' cabinetField='AMOUNT' visible='true' readonly='false' />" +
                "<Field label='Company' internalName='COMPANY' cabinetField='COMPANY' visible='true' readonly='false' />" +
                "</StoreDialog></FileCabinet></Server>");
            // Set only after server.xml is written, so no reader finds the folder empty. The
            // variable is process-wide: it points at this folder until another instance sets it
            // again.
            Environment.SetEnvironmentVariable("RALVIVIK_GAPI_DATA", Folder);
        }

        public void Dispose()
        {
            // The IOException of a file still open is swallowed, so disposal never fails a test.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
