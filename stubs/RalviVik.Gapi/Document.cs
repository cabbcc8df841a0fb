// Stand-in for the RalviVik.Gapi.Document and .Command.* namespaces of the document server's client library (not to be had).
using System;
using RalviVik.Gapi.Command.Document;
using RalviVik.Gapi.Common;
using RalviVik.Gapi.FileCabinet;
using RalviVik.Gapi.WebBasket;

namespace RalviVik.Gapi.Document
{
    public interface IUnfiledDocumentSection
    {
        /// <summary>The section's content file.</summary>
        string Filename { get; }
    }

    public interface IUnfiledDocumentCommands
    {
        IModifyMetaDataCommand newModifyMetaData();
    }

    /// <summary>A document built from local files, not yet stored.</summary>
    public interface IUnfiledDocument
    {
        IGapiList<IUnfiledDocumentSection> Sections { get; }
        IUnfiledDocumentCommands Commands { get; }
    }
}

namespace RalviVik.Gapi.Command.Document
{
    /// <summary>Collects field values; Execute checks them against their types and sets them on the document.</summary>
    public interface IModifyMetaDataCommand
    {
        void SetFieldData(IFileCabinetField field, object value);
        void SetFieldData(string fieldName, RalviVikType type, object value);
        void SetFieldData(WebBasketFields field, string value);
        void Execute();
    }
}

namespace RalviVik.Gapi.Command.FileCabinet
{
    using RalviVik.Gapi.Document;

    public interface IFileCabinetStorageCommand : IDisposable
    {
        IUnfiledDocument UnfiledDocument { get; set; }
        bool ImageProcessing { get; set; }
        void Execute();
    }
}

namespace RalviVik.Gapi.Command.WebBasket
{
    using RalviVik.Gapi.Document;

    public interface IWebBasketStorageCommand : IDisposable
    {
        IUnfiledDocument UnfiledDocument { get; set; }
        bool ImageProcessing { get; set; }
        void Execute();
    }
}
