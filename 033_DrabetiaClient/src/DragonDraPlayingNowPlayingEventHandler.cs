namespace DrabeTia.Client
{
    /// <summary>
    /// Summary description for DragonDraPlayingNowPlayingEventHandler.
    /// </summary>
    internal delegate void DragonDraPlayingNowPlayingEventHandler(int start, int numchars, int positioninwave);
    /// <summary>
    /// Summary description for DragonPlayingNowPlayingEventHandler.
    /// </summary>
    internal delegate void DragonPlayingNowPlayingEventHandler(int start, int length);
}
