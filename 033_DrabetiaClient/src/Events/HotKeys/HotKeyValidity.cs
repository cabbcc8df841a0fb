namespace DrabeTia.Client.Events.HotKeys
{
    /// <summary>
    /// Summary description for HotKeyValidity.
    /// </summary>
    public enum HotKeyValidity
    {
        /// <summary>
        /// Values differ from HotKeyOwner, so mapping between them must be explicit.
        /// </summary>
        Invalid,
        Valid,
        RegisteredInAnotherApplication,
        InvalidCombination,
        RegisteredInThisApplication,
    }
}
