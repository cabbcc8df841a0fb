using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace ImUpdate.Core
{
    internal partial class Decompressor
    {
        private static MemoryStream inputStream;
        private static MemoryStream outputStream;
        private static Object syncRoot;
        private static int minimum;
        private static int maximum;
        static Decompressor() {
            Decompressor.minimum = int.MaxValue;
            Decompressor.maximum = int.MinValue;
            Decompressor.inputStream = null;
            Decompressor.outputStream = null;
            Decompressor.syncRoot = new object();
        }
    }
    internal class ModuleHandleCacheW
    {
        private static ModuleHandle moduleHandle;

        static ModuleHandleCacheW() {
            if (typeof(MulticastDelegate) != null) {
                ModuleHandleCacheW.moduleHandle = System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
            }
        }
    }
    internal class ModuleHandleCacheY
    {
        private static ModuleHandle moduleHandle;

        static ModuleHandleCacheY() {
            if (typeof(MulticastDelegate) != null) {
                ModuleHandleCacheY.moduleHandle = System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
            }
        }
    }
    internal class ModuleHandleCacheZ
    {
        private static ModuleHandle moduleHandle;
        static ModuleHandleCacheZ() {
            if (typeof(MulticastDelegate) != null) {
                ModuleHandleCacheZ.moduleHandle = System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
            }
        }
    }
    internal class NativeMethods2
    {
        internal const uint ProcessQueryInformation = 1024u;
        internal const uint FlagValue64 = 64u;
        internal const int NullValue = 0;
        private static bool isChecked;
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "SetLastError", ExactSpelling = true)]
        internal static extern void SetLastError(uint errorCode);
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "CloseHandle", ExactSpelling = true)]
        internal static extern int CloseHandle(IntPtr handle);
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "OpenProcess", ExactSpelling = true)]
        internal static extern IntPtr OpenProcess(uint desiredAccess, int inheritHandle, uint processId);
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetCurrentProcessId", ExactSpelling = true)]
        internal static extern uint GetCurrentProcessId();
        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = CharSet.Auto, EntryPoint = "LoadLibrary", SetLastError = true)]
        internal static extern IntPtr LoadLibrary(string fileName);
        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = CharSet.Ansi, EntryPoint = "GetProcAddress", ExactSpelling = true)]
        internal static extern NativeMethods2.QueryProcessInformationDelegate GetQueryProcessInformation(IntPtr module, string procName);
        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = CharSet.Ansi, EntryPoint = "GetProcAddress", ExactSpelling = true)]
        internal static extern NativeMethods2.QueryDebugPortDelegate GetQueryDebugPort(IntPtr module, string procName);
        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = CharSet.Ansi, EntryPoint = "GetProcAddress", ExactSpelling = true)]
        internal static extern NativeMethods2.CheckRemoteDebuggerPresentDelegate GetCheckRemoteDebuggerPresent(IntPtr module, string procName);
        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = CharSet.Ansi, EntryPoint = "GetProcAddress", ExactSpelling = true)]
        internal static extern NativeMethods2.IsDebuggerPresentDelegate GetIsDebuggerPresent(IntPtr module, string procName);
        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = CharSet.Ansi, EntryPoint = "GetProcAddress", ExactSpelling = true)]
        internal static extern NativeMethods2.OutputDebugStringDelegate GetOutputDebugString(IntPtr module, string procName);
        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = CharSet.Ansi, EntryPoint = "GetProcAddress", ExactSpelling = true)]
        internal static extern NativeMethods2.EnumCallbackDelegate GetEnumCallback(IntPtr module, string procName);
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = CharSet.Auto, EntryPoint = "GetClassName")]
        internal static extern int GetClassName(IntPtr window, System.Text.StringBuilder className, int maxCount);
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        internal class ProcessBasicInformation
        {
            internal IntPtr Reserved1;
            internal IntPtr PebBaseAddress;
            internal IntPtr Reserved2;
            internal IntPtr Reserved3;
            internal IntPtr UniqueProcessId;
            internal IntPtr InheritedFromUniqueProcessId;
        }
        internal delegate int QueryProcessInformationDelegate(IntPtr ProcessHandle, int ProcessInformationClass, NativeMethods2.ProcessBasicInformation ProcessInformation, uint ProcessInformationLength, out uint ReturnLength);
        internal delegate int QueryDebugPortDelegate(IntPtr ProcessHandle, int ProcessInformationClass, out uint debugPort, uint ProcessInformationLength, out uint ReturnLength);
        internal delegate int IsDebuggerPresentDelegate();
        internal delegate void OutputDebugStringDelegate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string lpOutputString);
        internal delegate int CheckRemoteDebuggerPresentDelegate(IntPtr hProcess, ref int pbDebuggerPresent);
        internal delegate int EnumWindowsProc(IntPtr wnd, IntPtr lParam);
        internal delegate int EnumCallbackDelegate(NativeMethods2.EnumWindowsProc lpEnumFunc, IntPtr lParam);
    }
    internal class ActionCodeTable
    {
        internal static Dictionary<string, int> Codes;
    }
}
