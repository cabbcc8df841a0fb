using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace DrabeTia.Client.Playbar.Properties.Views
{
    /// <summary>
    /// The job files the typist opened from the properties view (PlaybarJob checks them before
    /// the job is closed), and the shell call with which the view takes the small icon of a job
    /// file's type.
    /// </summary>
    public partial class PropertiesView
    {
        /// <summary>The full paths of the opened files, as keys (and values).</summary>
        public static readonly Hashtable FileList = new Hashtable();

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        internal static class Win32
        {
            [Flags]
            public enum SHGFI : uint
            {
                Icon = 0x000000100,
                LargeIcon = 0x000000000,
                SmallIcon = 0x000000001
            }

            [DllImport("shell32.dll", CharSet = CharSet.Auto)]
            public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, SHGFI uFlags);
        }
    }
}
