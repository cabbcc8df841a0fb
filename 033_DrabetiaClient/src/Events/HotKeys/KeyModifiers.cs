/*
 * Modifier keys as bit flags that can be combined, e.g. Control | Shift is 0x6.
 */
using System;

namespace DrabeTia.Client.Events.HotKeys
{
    [Flags]
    public enum KeyModifiers : uint
    {
        None = 0x0,
        Alt = 0x1,
        Control = 0x2,
        Shift = 0x4,
        Win = 0x8,
    }
}
