/*
 * Wraps a System.Version in a serializable data-contract class and formats it as a three-part
 * Major.Minor.Build string.
 */
using System;
using System.Runtime.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    [DataContract]
    public class RalvivikVersion
    {
        private Version version;

        [DataMember]
        public Version Version
        {
            // Lazily fills a null field with new Version(), so readers and ToString never see
            // null.
            get { return version ?? (version = new Version()); }
            set { version = value; }
        }

        public RalvivikVersion() { }

        public RalvivikVersion(Version ver)
        {
            version = ver;
        }

        public override string ToString()
        {
            // Revision is dropped, and Build is -1 when unset, so a default instance prints
            // 0.0.-1.
            return Version.Major + "." + Version.Minor + "." + Version.Build;
        }
    }
}
