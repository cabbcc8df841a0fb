/*
 * Declares a P/Invoke binding to mscoree.dll's StrongNameSignatureVerificationEx, passing the path
 * as a Unicode string and marshaling all three Boolean values as single bytes.
 */
using System.Runtime.InteropServices;

namespace ImUpdate.Core
{
    internal class NativeMethods
    {
        [DllImport("mscoree.dll", EntryPoint = "StrongNameSignatureVerificationEx", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static extern bool StrongNameSignatureVerificationEx(string filePath, [MarshalAs(UnmanagedType.U1)] bool forceVerification, [MarshalAs(UnmanagedType.U1)] ref bool wasVerified);
    }
}
