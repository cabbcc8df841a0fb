using System;
using System.Security;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.InteropServices;
namespace RalviVik.IO
{
    [SuppressUnmanagedCodeSecurity]
    public static class ConsoleManager
    {
        private const string Kernel32_DllName = "kernel32.dll";

        [DllImport(Kernel32_DllName)]
        private static extern bool AllocConsole();

        [DllImport(Kernel32_DllName)]
        private static extern bool FreeConsole();

        [DllImport(Kernel32_DllName)]
        private static extern IntPtr GetConsoleWindow();

        [DllImport(Kernel32_DllName)]
        private static extern int GetConsoleOutputCP();

        /// <summary>
        /// True whenever the process has a console window, whether attached or allocated.
        /// </summary>
        public static bool HasConsole
        {
            get { return GetConsoleWindow() != IntPtr.Zero; }
        }

        public static bool AttachToParent()
        {
            return AttachConsole(ATTACH_PARENT_PROCESS);
        }

        /// <summary>
        ///Creates a new console instance if the process is not attached to a console already.
        /// </summary>
        public static void Show()
        {
            // Attaching to the parent's console reuses it; only when that fails is a new one
            // allocated. Either way Console's cached writers must be rebuilt so output reaches the
            // console window.
            if (!AttachConsole(ATTACH_PARENT_PROCESS)) { AllocConsole(); }
            InvalidateOutAndError();
        }

        /// <summary>
        /// If the process has a console attached to it, it will be detached and no longer visible. Writing to the System.Console is still possible, but no output will be shown.
        /// </summary>
        public static void Hide()
        {
            if (HasConsole)
            {
                // Writers are swapped for TextWriter.Null before the console is freed, so later
                // Console writes succeed silently instead of going to a detached handle.
                SetOutAndErrorNull();
                FreeConsole();
            }
        }

        /// <summary>
        /// Toggling decides from HasConsole alone, so a console attached from the parent is freed
        /// too.
        /// </summary>
        public static void Toggle()
        {
            if (HasConsole)
            {
                Hide();
            }
            else
            {
                Show();
            }
        }

        private static void InvalidateOutAndError()
        {
            Type type = typeof(Console);

            // This reads private Console fields by name; if the runtime lacks them, GetField
            // returns null and the SetValue calls below throw.
            System.Reflection.FieldInfo _out = type.GetField("_out",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);

            System.Reflection.FieldInfo _error = type.GetField("_error", //can be done with iterator as well
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);

            System.Reflection.MethodInfo _InitializeStdOutError = type.GetMethod("InitializeStdOutError",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);

            // Clearing the cached writers first lets InitializeStdOutError create fresh ones bound
            // to the newly allocated console.
            _out.SetValue(null, null);
            _error.SetValue(null, null);

            _InitializeStdOutError.Invoke(null, new object[] { true });  //recreates the _out and _error objects
        }

        private static void SetOutAndErrorNull()
        {
            Console.SetOut(TextWriter.Null);
            Console.SetError(TextWriter.Null);
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool AttachConsole(uint dwProcessId);
        /// <summary>
        /// This equals uint.MaxValue, the value AttachConsole takes to mean the parent process.
        /// </summary>
        private const uint ATTACH_PARENT_PROCESS = 4294967295;
    }
}
