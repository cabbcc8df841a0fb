/*
 * Redirects type lookups during binary deserialization of typist hardware data, so data saved
 * under an old assembly name still resolves. The assembly name is looked up in one map and the
 * type name in another, and each falls back to the name as given. The namespace map is empty, so
 * type names currently pass through unchanged.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace DrabeTia.Client.Modules.Configuration
{
    public class TypistHardwareXmlSerializationBinder : SerializationBinder
    {
        private readonly IDictionary<string, string> mapOldAssemblyNameToNewAssemblyName = new Dictionary<string, string>()
        {
            { "DrabeTia.Client.InputDevice", "Drabetia.Dictation.Client.InputDevice" }
        };

        private readonly IDictionary<string, string> mapOldNamespaceToNewNamespace = new Dictionary<string, string>()
        {
        };

        public override System.Type BindToType(string assemblyName, string typeName)
        {
            string actualAssemblyName = null;
            // TryGetValue leaves the out value null when there is no match, which makes the ??
            // below fall back to the name as received.
            mapOldAssemblyNameToNewAssemblyName.TryGetValue(assemblyName, out actualAssemblyName);
            Assembly assembly = Assembly.Load(actualAssemblyName ?? assemblyName);

            string actualTypeName = null;
            mapOldNamespaceToNewNamespace.TryGetValue(typeName, out actualTypeName);
            // Assembly.GetType returns null instead of throwing when the type is not found in that
            // assembly.
            System.Type retType = assembly.GetType(actualTypeName ?? typeName);

            return retType;
        }
    }
}
