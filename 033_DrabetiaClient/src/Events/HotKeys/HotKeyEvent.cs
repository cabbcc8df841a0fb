/*
 * Prism event that carries the HotKeyBinding that was pressed; HotKeyCommands publishes it.
 */
using Microsoft.Practices.Prism.Events;

namespace DrabeTia.Client.Events.HotKeys
{
	public class HotKeyEvent : CompositePresentationEvent<HotKeyBinding>
	{ }
}
