using System;
using System.Reflection;

namespace RalviVik.BPW.Infrastructure.DynamicInvokeMethods
{
    /// <summary>
    /// Event data of AssemblyChangedEventHandler: the assembly that changed.
    /// </summary>
    public class AssemblyChangedEventArgs : EventArgs
    {
        public AssemblyChangedEventArgs(Assembly assembly)
        {
            Assembly = assembly;
        }

        public Assembly Assembly { get; private set; }
    }
}
