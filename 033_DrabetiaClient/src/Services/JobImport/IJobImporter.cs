namespace Drabetia.Client.Services.JobImport
{
    /// <summary>
    /// The contract an importer add-in exports (with its Name) to bring jobs in from elsewhere;
    /// the client only lists the importers and keeps the typist's choice.
    /// </summary>
    public interface IJobImporter
    {
    }
}
