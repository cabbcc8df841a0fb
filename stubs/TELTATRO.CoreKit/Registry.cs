// Stand-in for the registry helper of the maker's shared core kit (TELTATRO.CoreKit.Registry), which
// can't be had: RegisterFileExtension links a file extension to a ProgID in HKEY_CLASSES_ROOT.
namespace TELTATRO.CoreKit
{
    public static class Registry
    {
        /// <summary>
        /// Writes HKCR\.ext (default value: progId) and HKCR\progId (default value: description).
        /// The extension may be given with or without its leading dot.
        /// </summary>
        public static void RegisterFileExtension(string extension, string progId, string description)
        {
            string sExtension = extension.StartsWith(".") ? extension : "." + extension;

            using (Microsoft.Win32.RegistryKey oKey = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(sExtension))
            {
                oKey.SetValue("", progId);
            }
            using (Microsoft.Win32.RegistryKey oKey = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(progId))
            {
                oKey.SetValue("", description);
            }
        }
    }
}
