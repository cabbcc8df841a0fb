/*
 * Data-contract-serialized settings for a web connection: integration ID, base URL, and whether
 * Windows login is used.
 */
using System.Runtime.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    [DataContract]
    public class WebConnectionData
    {
        [DataMember]
        public string IntegrationId { get; set; }

        [DataMember]
        public string BaseUrl { get; set; }

        [DataMember]
        public bool UseWindowsLogin { get; set; }
    }

}
