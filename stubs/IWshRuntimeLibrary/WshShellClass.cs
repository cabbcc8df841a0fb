// Stand-in for the Windows Script Host shell object (WshShellClass of IWshRuntimeLibrary), which is COM
// and not served: CreateShortcut hands back a shortcut that Save writes as a plain text file.
namespace IWshRuntimeLibrary
{
    public class WshShellClass
    {
        /// <summary>
        /// Returns a shortcut for the given .lnk path; nothing is written until Save.
        /// </summary>
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }
}
