/*
 * Produces a binding's display text by returning HotKeyBinding.ToString.
 */
using System.Windows.Forms;

namespace DrabeTia.Client.Events.HotKeys
{
	class HotKeyTranslator
	{
		public string Translate(HotKeyBinding hotKey)
		{
			return hotKey.ToString();
		}
	}
}
