/*
 * Component that links global hot keys to commands. It owns a hidden message window and a
 * HotKeyBinder that registers keys against that window's handle. AddMapping registers a key with
 * Windows and then stores its command. When the window reports a press, OnHotKeyPressed runs the
 * mapped command and publishes a HotKeyEvent through the event aggregator. Initialize must run
 * before any press is handled, because it wires up the window and fetches the event. Dispose
 * releases the registrations before it releases the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Events;
using DrabeTia.Client.Properties;
using Drabetia.Dictation.Core.Commands;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Events.HotKeys
{
	public class HotKeyCommands : Component, IHotKeyBinder
	{
		private readonly IEventAggregator	eventAggregator;
		private HotKeyEvent hotKeyEvent;

		internal readonly IDictionary<HotKeyBinding, ICommand> CommandBindings;
		private readonly MessagePumpWindow	messagePumpWindow;

		private readonly HotKeyBinder hotKeyBinder;

		public HotKeyCommands(IEventAggregator eventAggregator)
		{
			this.eventAggregator = eventAggregator;
			this.CommandBindings = new Dictionary<HotKeyBinding, ICommand>();
			this.messagePumpWindow = new MessagePumpWindow();
			this.hotKeyBinder = new HotKeyBinder(this.messagePumpWindow);
		}

		public HotKeyCommands() : this(new EventAggregator())
		{
		}

		public bool Disabled { get; set; }

		/// <summary>
		/// The handler is attached before the window is initialized so that no press reported
		/// during setup is missed. Fetching hotKeyEvent here is what stops OnHotKeyPressed from
		/// throwing.
		/// </summary>
		public void Initialize()
		{
			this.messagePumpWindow.HotKeyPressed += (sender, args) => this.OnHotKeyPressed(args.Binding);
			this.messagePumpWindow.Initialize();
			this.hotKeyEvent = eventAggregator.GetEvent<HotKeyEvent>();
		}

		/// <summary>
		/// If the component is Disabled or the key has no mapping, nothing happens. Otherwise the
		/// command runs only if CanExecute returns true, but the HotKeyEvent is published either
		/// way.
		/// </summary>
		internal void OnHotKeyPressed(HotKeyBinding hotKey)
		{
			if (this.hotKeyEvent == null)
			{
				throw new InvalidOperationException(
					"The hot key event has not been fetched from the event aggregator. Was Initialize() not called?");
			}

			if (this.Disabled)
			{
				return;
			}

			// Dont do anything with this hotkey.
			if(!this.CommandBindings.ContainsKey(hotKey))
			{
				return;
			}

			ICommand command;
			if (!this.CommandBindings.TryGetValue(hotKey, out command))
			{
				Logger.Warning("Hot Key binding of {0} was removed right when we were about to fire the command.", hotKey);
				return;
			}
			if (command.CanExecute())
			{
				command.Execute();
			}
				
			this.hotKeyEvent.Publish(hotKey);
		}

		/// <summary>
		/// The binder is disposed first because unregistering uses the message window's handle,
		/// which must still be valid at that point.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(this.hotKeyBinder != null)
				{
					this.hotKeyBinder.Dispose();
				}

				if(this.messagePumpWindow != null)
				{
					this.messagePumpWindow.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Registration happens before the command is stored, so if registration throws, the
		/// mapping is never added. Adding a binding that is already mapped keeps its existing id
		/// and replaces its command.
		/// </summary>
		public void AddMapping(HotKeyBinding hotKeyBinding, ICommand command)
		{
			if (command == null)
			{
				throw new ArgumentNullException("command");
			}

			this.hotKeyBinder.RegisterHotKey(hotKeyBinding);
			this.CommandBindings[hotKeyBinding] = command;
		}

		public int RegisterHotKey(HotKeyBinding binding)
		{
			return this.hotKeyBinder.RegisterHotKey(binding);
		}

		public void UnregisterHotKey(HotKeyBinding binding)
		{
			this.hotKeyBinder.UnregisterHotKey(binding);
		}

		public bool IsHotKeyRegistered(HotKeyBinding binding)
		{
            return this.hotKeyBinder.IsHotKeyRegistered(binding);
		}

		public void AddMappings(HotKeyBindings bindings)
		{
			foreach(KeyValuePair<HotKeyBinding, CommandBase> pair in bindings)
			{
				this.AddMapping(pair.Key, pair.Value);
			}
		}

		/// <summary>
		/// This empties only the command map. Keys stay registered with Windows, but presses on
		/// them now do nothing because they have no mapping.
		/// </summary>
		public void ClearMappings()
		{
			this.CommandBindings.Clear();
		}

		public HotKeyOwner GetHotKeyOwner(HotKeyBinding binding)
		{
			return this.hotKeyBinder.GetHotKeyOwner(binding);
		}
	}
}
