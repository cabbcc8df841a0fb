// Stand-in for IHttpClient of the dictation client core library (Drabetia.Dictation.Client.Core.Services.Http),
// which is not in the repository: the client's HTTP connection to the dictation server, by path relative to
// the server's address. The server side is the dictation server stand-in's.
namespace Drabetia.Dictation.Client.Core.Services.Http
{
    public interface IHttpClient
    {
        /// <summary>The body of a GET of the path.</summary>
        string Get(string relativeUrl);
    }
}
