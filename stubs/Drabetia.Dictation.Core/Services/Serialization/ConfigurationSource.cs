// Stand-in for the configuration framework of the dictation core library
// (Drabetia.Dictation.Core.Services.Serialization), which is not in the repository: the places a setting
// can come from or go to. Each serializer names its places; the aggregate picks serializers by them.
using System;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    [Flags]
    public enum ConfigurationSource
    {
        None = 0,

        /// <summary>The program's application settings (its .config file).</summary>
        Defaults = 1,

        /// <summary>The server's settings: the typist's login record and the settings kept per scope.</summary>
        Database = 2,

        /// <summary>The machine-wide registry settings.</summary>
        Registry = 4,

        /// <summary>What the client writes out for the typist's session (the scripts file in the working folder).</summary>
        Typist = 8,

        /// <summary>The typist's own settings kept per user in the registry on this machine.</summary>
        User = 16,

        /// <summary>Settings kept per machine and user in files (e.g. the device mappings).</summary>
        Machine = 32,

        All = Defaults | Database | Registry | Typist | User | Machine
    }
}
