/*
 * Serializable map from hot key to command. As extra serialization types it supplies the concrete
 * type of every command in ApplicationCommands.Commands, and it computes that sequence once and
 * caches it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Drabetia.Dictation.Core.Commands;
using DrabeTia.Client.Commands.Playbar;

namespace DrabeTia.Client.Events.HotKeys
{
	public class HotKeyBindings : SerializableDictionary<HotKeyBinding, CommandBase>
	{
		private IEnumerable<Type> serializationTypes;

		protected override IEnumerable<Type> GetAdditionalTypes()
		{
			return serializationTypes ?? (serializationTypes = ApplicationCommands.Commands.Values.Select(command => command.GetType()));
		}
	}
}
