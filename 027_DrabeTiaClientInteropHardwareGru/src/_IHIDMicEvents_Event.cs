namespace DrabeTia.Client.Interop.Hardware.Grundig
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The managed event interface of the HID microphone's COM events, implemented by
    /// _IHIDMicEvents_EventProvider.
    /// </summary>
    [ComVisible(false)]
    public interface _IHIDMicEvents_Event
    {
    }
}
