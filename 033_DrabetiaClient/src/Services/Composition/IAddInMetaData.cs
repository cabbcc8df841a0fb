namespace Drabetia.Client.Services.Composition
{
    /// <summary>
    /// The metadata an add-in exports with its contract ([ExportMetadata("Name", ...)]): the name
    /// the typist chooses it by.
    /// </summary>
    public interface IAddInMetaData
    {
        string Name { get; }
    }
}
