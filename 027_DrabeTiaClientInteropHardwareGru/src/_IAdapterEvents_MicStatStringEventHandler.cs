/*
 * Declares the handler signature for an event that receives two strings, each marshalled as a COM
 * BSTR.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig
{
    using System.Runtime.InteropServices;
    
    
    [ComVisible(false)]
    public delegate void _IAdapterEvents_MicStatStringEventHandler([MarshalAs(UnmanagedType.BStr)] string str, [MarshalAs(UnmanagedType.BStr)] string LastString);
}
