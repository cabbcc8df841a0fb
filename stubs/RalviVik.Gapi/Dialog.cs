// Stand-in for the RalviVik.Gapi.Dialog namespace of the document server's client library (not to be had).
using System;
using RalviVik.Gapi.Common;
using RalviVik.Gapi.FileCabinet;

namespace RalviVik.Gapi.Dialog
{
    public enum DialogType
    {
        Store
    }

    public interface IDialogDefinition
    {
        Guid Guid { get; }
        string Name { get; }
        IGapiList<IDialogField> DialogFields { get; }
    }

    public interface IDialogField
    {
        bool Visible { get; }
        string Label { get; }
        string InternalName { get; }
        IFileCabinetField FileCabinetField { get; }
    }

    public interface IStoreDialogField : IDialogField
    {
        bool Readonly { get; }
    }
}
