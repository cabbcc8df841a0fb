namespace DrabeTia.Client.Events.HotKeys
{
    /// <summary>
    /// Result of asking who holds a hotkey combination.
    /// </summary>
    public enum HotKeyOwner
    {
        /// <summary>
        /// Hotkey is not registered in the target application.
        /// Error in RegisterHotKey or the key combination is already in use.
        /// </summary>
        None,
        /// <summary>
        /// Hotkey was registered in this application.
        /// </summary>
        ThisApplication,
        /// <summary>
        /// Hotkey was registered in another application.
        /// </summary>
        AnotherApplication,
    }
}
