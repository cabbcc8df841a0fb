// Stand-in for RegistryService of the dictation core library (Drabetia.Dictation.Core.Services.Registry),
// which is not in the repository: reads and writes values of the Windows registry (under Mono the registry
// is kept in files: HKLM under MONO_REGISTRY_PATH, HKCU under ~/.mono/registry).
using Microsoft.Win32;

namespace Drabetia.Dictation.Core.Services.Registry
{
    public class RegistryService
    {
        /// <summary>Writes a value under a key of HKEY_LOCAL_MACHINE or HKEY_CURRENT_USER, creating the key.</summary>
        public void WriteRegistryValue(object value, string valueName, string keyPath, bool localMachine)
        {
            using (var key = Root(localMachine).CreateSubKey(keyPath))
            {
                key.SetValue(valueName, value);
            }
        }

        /// <summary>The value, or null when the key or the value is missing.</summary>
        public object ReadRegistryValue(string valueName, string keyPath, bool localMachine)
        {
            using (var key = Root(localMachine).OpenSubKey(keyPath))
            {
                return key == null ? null : key.GetValue(valueName);
            }
        }

        private static RegistryKey Root(bool localMachine)
        {
            return localMachine ? Microsoft.Win32.Registry.LocalMachine : Microsoft.Win32.Registry.CurrentUser;
        }
    }
}
