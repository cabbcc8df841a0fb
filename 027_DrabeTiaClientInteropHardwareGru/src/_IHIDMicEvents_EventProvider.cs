/*
 * Wraps a COM object's connection point container so event sinks can be attached. The constructor
 * stores the container, and Init uses it to look up one connection point by a fixed GUID and to
 * create the list for sink helpers, so Init must run after construction.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace DrabeTia.Client.Interop.Hardware.Grundig
{
    /// <summary>
    /// This class supports the PIA interface, and is used internally
    /// to wire up event notifications.
    /// </summary>
    internal sealed class _IHIDMicEvents_EventProvider : _IHIDMicEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint cp = null;
            // The Guid(byte[]) constructor needs exactly 16 bytes.
            Guid g = new Guid(new byte[] { 120, 35, 204, 8, 97, 237, 172, 68, 164, 45, 252, 81, 89, 107, 47, 60 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out cp);
            this.m_ConnectionPoint = (IConnectionPoint)cp;
            m_aEventSinkHelpers = new ArrayList();
        }


        public _IHIDMicEvents_EventProvider(Object pc)
        {
            // The cast throws InvalidCastException if pc does not implement
            // IConnectionPointContainer.
            m_ConnectionPointContainer = (IConnectionPointContainer)pc;
        }


        public void Dispose()
        {
            // Only suppresses finalization of this object.
            GC.SuppressFinalize(this);
        }
    }
}
