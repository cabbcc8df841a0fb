/*
 * Event arguments that carry the pressed hot key binding, which stays settable after construction.
 */
using System;

namespace DrabeTia.Client.Events.HotKeys
{
	public class HotKeyReceivedEventArgs : EventArgs
	{
		public HotKeyBinding Binding { get; set; }

		public HotKeyReceivedEventArgs(HotKeyBinding binding)
		{
			this.Binding = binding;
		}
	}
}
