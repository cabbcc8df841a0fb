/*
 * Decides whether a key plus modifier combination can be used as a global hot key. Validate runs
 * its checks in a fixed order: structural problems first, then ownership as reported by the
 * injected binder, then lists of keys that are refused with Shift alone, with Alt and Control
 * together, with Alt alone or with Ctrl alone. The first failing check decides the result. The
 * validator owns the binder and disposes it along with itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DrabeTia.Client.Events.HotKeys
{
    public class HotKeyValidator : IDisposable
    {
	    private readonly IHotKeyBinder binder;
	    private readonly IEnumerable<Keys> modifierKeys = new Keys[] { Keys.ShiftKey, Keys.ControlKey, Keys.LWin, Keys.RWin, Keys.Menu, Keys.Alt, Keys.ShiftKey, Keys.Control };
	    private readonly IEnumerable<int> needNonShiftModifier = RangeTo(Keys.D0, Keys.Z + 1)
		    .Concat(RangeTo(Keys.NumPad0, Keys.NumPad9 + 1))
		    .Concat(RangeTo(Keys.Oem1, Keys.Oem102 + 1))
		    .Concat(RangeTo(Keys.Space, Keys.Home + 1))
		    .Concat(new int[] { (int) Keys.Insert })
		    .Concat(new int[] { (int) Keys.Help })
		    .Concat(new int[] { (int) Keys.Multiply })
		    .Concat(new int[] { (int) Keys.Add })
		    .Concat(new int[] { (int) Keys.Subtract })
		    .Concat(new int[] { (int) Keys.Divide })
		    .Concat(new int[] { (int) Keys.Decimal })
		    .Concat(new int[] { (int) Keys.Return })
		    .Concat(new int[] { (int) Keys.Escape })
		    .Concat(new int[] { (int) Keys.NumLock })
		    .Concat(new int[] { (int) Keys.Scroll })
		    .Concat(new int[] { (int) Keys.Pause })
		    .Concat(new int[] { (int) Keys.Delete })
		    .Concat(new int[] { (int) Keys.Tab })
		    .Concat(new int[] { (int) Keys.F10 });
	    private readonly IEnumerable<int> needNonAltModifier = Enumerable.Empty<int>()
		    .Concat(new int[] { (int) Keys.Tab })
		    .Concat(new int[] { (int) Keys.F4 })
		    .Concat(new int[] { (int) Keys.Down })
		    .Concat(new int[] { (int) Keys.Space })
		    .Concat(new int[] { (int) Keys.OemMinus })
		    .Concat(new int[] { (int) Keys.F6 })
		    .Concat(new int[] { (int) Keys.Return });
	    private readonly IEnumerable<int> needNonCtrlModifier = Enumerable.Empty<int>()
		    .Concat(new int[] { (int) Keys.A })
		    .Concat(new int[] { (int) Keys.C })
		    .Concat(new int[] { (int) Keys.X })
		    .Concat(new int[] { (int) Keys.V })
		    .Concat(new int[] { (int) Keys.Z })
		    .Concat(new int[] { (int) Keys.B })
		    .Concat(new int[] { (int) Keys.U })
		    .Concat(new int[] { (int) Keys.I })
		    .Concat(new int[] { (int) Keys.Escape })
		    .Concat(new int[] { (int) Keys.Tab })
		    .Concat(new int[] { (int) Keys.F4 });
	    /// <summary>
	    /// Digit keys D0 to D9, refused when the binding has both Alt and Control set.
	    /// </summary>
	    private readonly IEnumerable<int> needNonAltGrModifier = RangeTo(Keys.D0, Keys.D9 + 1);

	    public HotKeyValidator(IHotKeyBinder binder)
	    {
		    this.binder = binder;
	    }

	    public HotKeyValidity Validate(HotKeyBinding hotKeyBinding)
	    {
		    if (hotKeyBinding.Key == Keys.None)
		    {
			    return HotKeyValidity.Invalid;
		    }

		    if (hotKeyBinding.Modifiers == KeyModifiers.None)
		    {
			    return HotKeyValidity.Invalid;
		    }

		    // A binding whose main key is itself a modifier key, such as Shift or a Windows key,
		    // is refused.
		    if (modifierKeys.Any(keys => keys.Equals(hotKeyBinding.Key)))
		    {
			    return HotKeyValidity.Invalid;
		    }

		    // Ownership is checked before the key lists, so a combination that is already
		    // registered reports where it is registered rather than InvalidCombination.
		    HotKeyOwner owner = binder.GetHotKeyOwner(hotKeyBinding);
		    if (owner == HotKeyOwner.ThisApplication)
		    {
			    return HotKeyValidity.RegisteredInThisApplication;
		    }
		    if (owner == HotKeyOwner.AnotherApplication)
		    {
			    return HotKeyValidity.RegisteredInAnotherApplication;
		    }

		    // The Shift, Alt and Ctrl checks compare Modifiers for exact equality, so they apply
		    // only when that one modifier is used. Ctrl+C is refused while Ctrl+Shift+C passes all
		    // of them.
		    if (hotKeyBinding.Modifiers == KeyModifiers.Shift && needNonShiftModifier.Contains((int) hotKeyBinding.Key))
		    {
			    return HotKeyValidity.InvalidCombination;
		    }

		    if (hotKeyBinding.Alt && hotKeyBinding.Control && needNonAltGrModifier.Contains((int) hotKeyBinding.Key))
		    {
			    return HotKeyValidity.InvalidCombination;
		    }

		    if (hotKeyBinding.Modifiers == KeyModifiers.Alt && needNonAltModifier.Contains((int) hotKeyBinding.Key))
		    {
			    return HotKeyValidity.InvalidCombination;
		    }

		    if (hotKeyBinding.Modifiers == KeyModifiers.Control && needNonCtrlModifier.Contains((int) hotKeyBinding.Key))
		    {
			    return HotKeyValidity.InvalidCombination;
		    }

		    return HotKeyValidity.Valid;
	    }

	    /// <summary>
	    /// Returns the integers from from up to, but not including, to, which is why callers pass
	    /// the last key plus one. RangeTo(Keys.D0, Keys.D9 + 1) yields 48 to 57, the ten digit
	    /// keys.
	    /// </summary>
	    internal static IEnumerable<int> RangeTo(Keys from, Keys to)
	    {
		    return Enumerable.Range((int) from, to - from);
	    }

	    /// <summary>
	    /// Disposing the validator disposes the binder passed to the constructor, so any other user
	    /// of that binder loses it at the same time.
	    /// </summary>
	    public void Dispose()
	    {
		    Dispose(true);
	    }

	    private void Dispose(bool disposing)
	    {
		    if (disposing && binder != null)
		    {
			    binder.Dispose();
		    }
	    }
    }
}
