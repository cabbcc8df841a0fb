// Stand-in for the RalviVik.Gapi.WebBasket namespace of the document server's client library (not to be had).
using System;
using RalviVik.Gapi.Command.WebBasket;
using RalviVik.Gapi.FileCabinet;

namespace RalviVik.Gapi.WebBasket
{
    /// <summary>The fixed fields of a document in a web basket.</summary>
    public enum WebBasketFields
    {
        Subject
    }

    public interface IWebBasketCommands
    {
        IWebBasketStorageCommand newStorage();
    }

    public interface IWebBasket
    {
        Guid Guid { get; }
        string Name { get; }
        bool IsUser();
        IFileCabinet AssignedFileCabinet { get; }
        IWebBasketCommands Commands { get; }
    }
}
