/*
 * Contract for registering and unregistering hot key bindings, checking whether a binding is
 * registered and reporting which application owns it; implementations are disposable.
 */
using System;

namespace DrabeTia.Client.Events.HotKeys
{
    /// <summary>
    /// Summary description for IHotKeyBinder.
    /// </summary>
    public interface IHotKeyBinder : IDisposable
    {
        int RegisterHotKey(HotKeyBinding binding);
        void UnregisterHotKey(HotKeyBinding binding);

        bool IsHotKeyRegistered(HotKeyBinding binding);
        /// <summary>
        /// Answers None, ThisApplication or AnotherApplication for the given binding.
        /// </summary>
        HotKeyOwner GetHotKeyOwner(HotKeyBinding binding);
    }
}
