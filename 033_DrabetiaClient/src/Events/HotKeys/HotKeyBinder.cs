using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace DrabeTia.Client.Events.HotKeys
{
	/// <summary>
	/// Registers system-wide hot keys against the message pump window's handle. The ids are this
	/// class's own keys into the bindings map.
	/// </summary>
	public class HotKeyBinder : IHotKeyBinder
	{
		readonly MessagePumpWindow messagePumpWindow;

		readonly IDictionary<int, HotKeyBinding> bindings;

		/// <summary>
		/// Win32 error codes for a hot key that is already registered and for one that is not
		/// registered.
		/// </summary>
		private const int hotKeyAlreadyRegisteredErrorCode = 1409;

		private const int hotKeyNotRegisteredErrorCode = 1419;

		[DllImport("user32.dll", SetLastError = true)]
		private static extern bool RegisterHotKey(IntPtr windowHandle, int id, uint keyModifiers, uint virtualKey);

		[DllImport("user32.dll", SetLastError = true)]
		private static extern bool UnregisterHotKey(IntPtr windowHandle, int id);

		public HotKeyBinder(MessagePumpWindow messagePumpWindow)
		{
			this.bindings = new Dictionary<int, HotKeyBinding>();
			this.messagePumpWindow = messagePumpWindow;
		}

		public int RegisterHotKey(HotKeyBinding binding)
		{
			lock (bindings)
			{
				if (this.IsHotKeyAlreadyBound(binding))
				{
					return this.GetBindingIdentifier(binding);
				}
				
				// Ids start at 1 and go to max+1, so an id freed by unregistering is not reused
				// unless it was the highest one.
				int availableId = bindings.Count == 0 ? 1 : bindings.Keys.Max() + 1;
				if(!RegisterHotKey(messagePumpWindow.Handle, availableId, (uint) binding.Modifiers, (uint) binding.Key))
				{
					int errorCode	= Marshal.GetLastWin32Error();
					if(errorCode == hotKeyAlreadyRegisteredErrorCode)
					{
						throw new HotKeyAlreadyRegisteredException();
					}
					throw new InvalidOperationException("Couldn’t register the hot key. Error code: " + errorCode);
				}
				bindings[availableId] = binding;
				return availableId;
			}
		}

		private int GetBindingIdentifier(HotKeyBinding binding)
		{
			return this.bindings.Single(pair => pair.Value.Equals(binding)).Key;
		}

		private bool IsHotKeyAlreadyBound(HotKeyBinding binding)
		{
			// SingleOrDefault gives a default pair when nothing matches, so the comparison is
			// against HotKeyBinding.None. It throws if the same binding appears twice.
			return this.bindings.SingleOrDefault(pair => pair.Value.Equals(binding)).Value.Equals(binding);
		}

		public void UnregisterHotKey(HotKeyBinding binding)
		{
			var hotkey = this.bindings.SingleOrDefault(pair => pair.Value.Equals(binding));
			// A binding that is not found gives id 0. Win32 then reports "not registered", which
			// is ignored, and the id check below returns.
			int id = hotkey.Key;
			
			if(!UnregisterHotKey(messagePumpWindow.Handle, id))
			{
				int errorCode = Marshal.GetLastWin32Error();
				if(errorCode != hotKeyNotRegisteredErrorCode)
				{
                    throw new InvalidOperationException("Couldn't unregister the hotkey {0} with id {1}! Error code: " + errorCode);
				}
			}

			// We dont want to remove a non-existent binding...
			if(!this.bindings.ContainsKey(id))
			{
				return;
			}

			lock(this.bindings)
			{
				// Check to see if it still exists, as another thread could have removed it while we were
				// processing unregistering the binding with Win32
				if(this.bindings.ContainsKey(id))
				{
					this.bindings.Remove(id);
				}
			}
		}

		/// <summary>
		/// Checks if a hot key has already been registered by some other application and cannot be overriden.
		/// </summary>
		/// <param name="binding">The hot key binding to check.</param>
		/// <returns>true if the hotkey has been registered by another application; oiherwise, false.</returns>
		public bool IsHotKeyRegistered(HotKeyBinding binding)
		{
			try
			{
				// We need to check if this application already owns the hotkey
				// as a subsequent call to RegisterHotKey would fail from the 
				// perspective of another application binding the same hotkey.
				if(this.IsHotKeyAlreadyBound(binding))
				{
					return true;
				}

				// We need to unbind it once we've checked it...
				this.RegisterHotKey(binding);
				this.UnregisterHotKey(binding);
				return false;
			}
			catch(HotKeyAlreadyRegisteredException)
			{
				return true;
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
		}

		private void Dispose(bool disposing)
		{
			if(!disposing)
			{
				return;
			}

			// ToList takes a copy, because UnregisterHotKey removes entries from the dictionary.
			this.bindings.ToList().ForEach(pair => this.UnregisterHotKey(pair.Value));
		}

		public HotKeyOwner GetHotKeyOwner(HotKeyBinding binding)
		{
			if (IsHotKeyAlreadyBound(binding))
			{
				return HotKeyOwner.ThisApplication;
			}

			// This check tries a real register and unregister, so it briefly takes the key
			// combination.
			if (this.IsHotKeyRegistered(binding))
			{
				return HotKeyOwner.AnotherApplication;
			}

			return HotKeyOwner.None;
		}
	}
}
