/*
 * COM interop declarations for the MelteMex component's events: three int-based enums, the
 * IDispatch event interface with Notify and PositionChanged, the .NET event interface that
 * ComEventInterfaceAttribute maps onto it, and one delegate for each of the two events.
 * TypeIdentifierAttribute marks them as embedded interop types, matched by type library GUID and
 * name, so the runtime treats them as equivalent to the same types from the component's interop
 * assembly. Subscribing to an event of _IWSVoxEvents_Event connects a managed delegate to the COM
 * event source, and each callback arrives with a single int.
 */
using DrabeTia.Libraries.Diagnostics;

namespace MelteMex
{
    /// <summary>
    /// Corresponds to CLSID "3BEA4229-57BF-4552-A045-1E5452D7412B".
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("3bea4229-57bf-4552-a045-1e5452d7412b", "MelteMex.AuthorOrTypist")]
    public enum AuthorOrTypist : int
    {
        /// <summary>
        /// The COM type library fixes these values, so they must not be renumbered.
        /// </summary>
        wsTypist = 1,
        wsAuthor = 2,
    }

    /// <summary>
    /// Corresponds to CLSID "3BEA4229-57BF-4552-A045-1E5452D7412B".
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("3bea4229-57bf-4552-a045-1e5452d7412b", "MelteMex.BlockMarkFlag")]
    public enum BlockMarkFlag : int
    {
        wsBlockStart = 0,
        wsBlockEnd = 1,
    }

    /// <summary>
    /// Corresponds to CLSID "3BEA4229-57BF-4552-A045-1E5452D7412B".
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("3bea4229-57bf-4552-a045-1e5452d7412b", "MelteMex.CloseFlag")]
    public enum CloseFlag : int
    {
        /// <summary>
        /// Here wsCancel is 0 and wsUpdate is 1; the explicit values, not the order of declaration,
        /// set them.
        /// </summary>
        wsUpdate = 1,
        wsCancel = 0,
    }

    /// <summary>
    /// InterfaceIsIDispatch means calls go by DispId, not by vtable slot, so the DispId values
    /// below must match the component's event dispinterface.
    /// </summary>
    [
        System.Runtime.InteropServices.ComImport,
        System.Runtime.InteropServices.TypeIdentifierAttribute(),
        System.Runtime.InteropServices.GuidAttribute("A9982BFD-59C5-4F00-B96D-15AFA0192AF3"),
        System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)
    ]
    public /* interface */ interface _IWSVoxEvents
    {

        /// <summary>
        /// An InternalCall method with no body is the usual form for an imported COM interface
        /// method; the runtime supplies the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Notify([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int NotifyNo);


        /// <summary>
        /// Event with DispId 2, passing one 32-bit int named PeakValue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void PositionChanged([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int PeakValue);
    }

    /// <summary>
    /// Corresponds to C# Interface "MelteMex._IWSVoxEvents".
    /// </summary>
    [
        System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(_IWSVoxEvents), typeof(_IWSVoxEvents)),
        System.Runtime.InteropServices.TypeIdentifierAttribute("3bea4229-57bf-4552-a045-1e5452d7412b", "MelteMex._IWSVoxEvents_Event")
    ]
    public /* interface */ interface _IWSVoxEvents_Event
    {

        /// <summary>
        /// Corresponds to the 'Notify' event method in the _IWSVoxEvents interface.
        /// </summary>
        event _IWSVoxEvents_NotifyEventHandler Notify;

        /// <summary>
        /// Corresponds to the 'PositionChanged' event method in the _IWSVoxEvents interface.
        /// </summary>
        event _IWSVoxEvents_PositionChangedEventHandler PositionChanged;
    }

    /// <summary>
    /// Delegate for the Notify event, which receives NotifyNo marshalled as I4.
    /// </summary>
    [
        System.Runtime.InteropServices.TypeIdentifierAttribute("3bea4229-57bf-4552-a045-1e5452d7412b", "MelteMex._IWSVoxEvents_NotifyEventHandler")
    ]
    public delegate void _IWSVoxEvents_NotifyEventHandler(int NotifyNo);

    /// <summary>
    /// Corresponds to C# Interface "_IWSVoxEvents" event dispinterfaces handler.
    /// </summary>
    [
        System.Runtime.InteropServices.TypeIdentifierAttribute("3bea4229-57bf-4552-a045-1e5452d7412b", "MelteMex._IWSVoxEvents_PositionChangedEventHandler")
    ]
    public delegate void _IWSVoxEvents_PositionChangedEventHandler(int PeakValue);
}
