// Stand-in for the RalviVik.Gapi.FileCabinet namespace of the document server's client library (not to be had).
using System;
using RalviVik.Gapi.Command.FileCabinet;
using RalviVik.Gapi.Common;

namespace RalviVik.Gapi.FileCabinet
{
    /// <summary>Field types of the server (the names of both client versions that call it).</summary>
    public enum RalviVikType
    {
        Unknown,
        Unsupported,
        Text,
        Varchar,
        Memo,
        LongText,
        Keywords,
        Date,
        Number,
        Double
    }

    public enum FileCabinetFieldFlags
    {
        IsDocumentNameField,
        StringTableLookup
    }

    public interface IFileCabinetField
    {
        string Name { get; }
        string DatabaseName { get; }
        RalviVikType RalviVikType { get; }
        IGapiList<FileCabinetFieldFlags> GetFlags();
    }

    public interface IFileCabinetCommands
    {
        IFileCabinetStorageCommand newStorage();
    }

    public interface IFileCabinet
    {
        Guid Guid { get; }
        string Name { get; }
        IGapiList<IFileCabinetField> Fields { get; }
        IFileCabinetCommands Commands { get; }
    }
}
