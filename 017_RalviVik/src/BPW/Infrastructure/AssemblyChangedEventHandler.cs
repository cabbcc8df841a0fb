/*
 * Signature for handlers of an event whose arguments are
 * DynamicInvokeMethods.AssemblyChangedEventArgs.
 */
namespace RalviVik.BPW.Infrastructure
{
    public delegate void AssemblyChangedEventHandler(object sender, DynamicInvokeMethods.AssemblyChangedEventArgs e);
}
