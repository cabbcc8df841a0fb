/*
 * Exception with no message or data, recognised only by its type when caught.
 */
using System;

namespace DrabeTia.Client.Events.HotKeys
{
	class HotKeyAlreadyRegisteredException : Exception
	{
		public HotKeyAlreadyRegisteredException()
		{ }
	}
}
