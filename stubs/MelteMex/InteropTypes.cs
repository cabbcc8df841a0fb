// Stand-in for the types of the audio engine's COM type library MelteMex (library 3BEA4229-57BF-4552-A045-1E5452D7412B)
// that the typist client uses with the engine: the enums of its calls and its event interface with the
// handler types. 033 holds the compiler's embedded copy of them (src/MelteMex/_IWSVoxEvents.cs, marked
// as embedded interop types), which can't meet a managed engine in another assembly; these are the same
// types with the same values, defined where the engine is.
namespace MelteMex
{
    public enum AuthorOrTypist
    {
        wsTypist = 1,
        wsAuthor = 2,
    }

    public enum BlockMarkFlag
    {
        wsBlockStart = 0,
        wsBlockEnd = 1,
    }

    public enum CloseFlag
    {
        wsCancel = 0,
        wsUpdate = 1,
    }

    /// <summary>The engine's events: Notify with a notice code, PositionChanged with a peak value.</summary>
    public interface _IWSVoxEvents_Event
    {
        event _IWSVoxEvents_NotifyEventHandler Notify;
        event _IWSVoxEvents_PositionChangedEventHandler PositionChanged;
    }

    public delegate void _IWSVoxEvents_NotifyEventHandler(int NotifyNo);

    public delegate void _IWSVoxEvents_PositionChangedEventHandler(int PeakValue);
}
