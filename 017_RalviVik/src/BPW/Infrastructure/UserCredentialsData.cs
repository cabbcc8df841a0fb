/*
 * Plain holder for a login token; it has no serialization attributes.
 */
using RalviVik.Platform.ServerClient;

namespace RalviVik.BPW.Infrastructure
{
    public class UserCredentialsData
    {
        public string LoginToken { get; set;}
    }
}
