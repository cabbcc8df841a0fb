// Stand-in for the RalviVik.Gapi.User namespace of the document server's client library (not to be had).
using RalviVik.Gapi.Common;
using RalviVik.Gapi.Dialog;
using RalviVik.Gapi.FileCabinet;
using RalviVik.Gapi.WebBasket;

namespace RalviVik.Gapi.User
{
    /// <summary>The logged-in user and what the server shows to it.</summary>
    public interface IUser
    {
        bool IsOrganizationAdmin { get; }
        IGapiList<IWebBasket> WebBaskets { get; }
        IGapiList<IFileCabinet> FileCabinets { get; }
        IGapiList<IDialogDefinition> GetFileCabinetDialogs(IFileCabinet fileCabinet, DialogType dialogType);
    }
}
