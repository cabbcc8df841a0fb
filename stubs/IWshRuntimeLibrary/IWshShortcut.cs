// Stand-in for the Windows Script Host shortcut (IWshShortcut of IWshRuntimeLibrary): the members that
// the callers set, and Save, which writes the shortcut file at the path asked, holding its target.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Arguments { get; set; }
        string Description { get; set; }
        string WorkingDirectory { get; set; }
        string IconLocation { get; set; }
        int WindowStyle { get; set; }
        void Save();
    }

    public class WshShortcut : IWshShortcut
    {
        private readonly string m_sPathLink;

        public WshShortcut(string sPathLink)
        {
            m_sPathLink = sPathLink;
        }

        public string TargetPath { get; set; }
        public string Arguments { get; set; }
        public string Description { get; set; }
        public string WorkingDirectory { get; set; }
        public string IconLocation { get; set; }
        public int WindowStyle { get; set; }

        /// <summary>
        /// Writes the shortcut as "Name=Value" lines, target first. A missing folder fails here,
        /// as it does for the real object.
        /// </summary>
        public void Save()
        {
            File.WriteAllLines(m_sPathLink, new[]
            {
                "TargetPath=" + TargetPath,
                "Arguments=" + Arguments,
                "Description=" + Description,
                "WorkingDirectory=" + WorkingDirectory,
                "IconLocation=" + IconLocation,
                "WindowStyle=" + WindowStyle,
            });
        }
    }
}
