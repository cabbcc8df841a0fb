namespace DrabeTia.Client
{
    /// <summary>
    /// Summary description for DragonDraAudioLengthChanged.
    /// </summary>
    internal delegate void DragonDraAudioLengthChanged(int length);
}
