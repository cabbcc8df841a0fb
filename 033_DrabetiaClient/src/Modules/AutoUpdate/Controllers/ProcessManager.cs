using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DrabeTia.Client.Modules.AutoUpdate.Controllers
{
    /// <summary>
    /// Starts the installer as a process of its own (kernel32 CreateProcess), so that it runs on
    /// when the client closes.
    /// </summary>
    internal static class ProcessManager
    {
        /// <summary>
        /// Returns false on failure, and SetLastError lets Marshal.GetLastWin32Error give the
        /// reason. The command line is a StringBuilder because the function may write into that
        /// buffer.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern bool CreateProcess(string lpApplicationName, StringBuilder lpCommandLine,
            SecurityAttributes lpProcessAttributes, SecurityAttributes lpThreadAttributes, bool bInheritHandles,
            int dwCreationFlags, IntPtr lpEnvironment, string lpCurrentDirectory,
            [In] StartupInfo lpStartupInfo, [Out] ProcessInformation lpProcessInformation);
    }

    /// <summary>
    /// Declared as a class so that it goes by reference and null can stand for no attributes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal class SecurityAttributes
    {
        public int nLength;
        public IntPtr lpSecurityDescriptor;
        public bool bInheritHandle;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal class StartupInfo
    {
        /// <summary>
        /// The function reads the structure's size from cb, so every new instance carries it
        /// already set.
        /// </summary>
        public int cb = Marshal.SizeOf(typeof(StartupInfo));
        public string lpReserved;
        public string lpDesktop;
        public string lpTitle;
        public int dwX;
        public int dwY;
        public int dwXSize;
        public int dwYSize;
        public int dwXCountChars;
        public int dwYCountChars;
        public int dwFillAttribute;
        public int dwFlags;
        public short wShowWindow;
        public short cbReserved2;
        public IntPtr lpReserved2;
        public IntPtr hStdInput;
        public IntPtr hStdOutput;
        public IntPtr hStdError;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal class ProcessInformation
    {
        public IntPtr hProcess;
        public IntPtr hThread;
        public int dwProcessId;
        public int dwThreadId;
    }
}
