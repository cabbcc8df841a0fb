// Stand-in for the button mappings of the dictation system's input-device library
// (DrabeTia.Client.InputDevice): which action a device button (by name) does and how it behaves.
// They are written to and read from the typist's mapping file with the SOAP formatter, so they
// hold no generic types.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DrabeTia.Client.InputDevice
{
    /// <summary>
    /// How a button acts: a trigger does its action on press; a momentary (held) button does its
    /// action on press and the complimentary one on release; a toggle does them on alternate
    /// presses. The other names are the configuration's and the server's names of the same three.
    /// </summary>
    public enum ButtonBehavior
    {
        Trigger = 0,
        DoNothing = Trigger,
        TRIGGER = Trigger,
        Momentary = 1,
        PressHold = Momentary,
        HOLD = Momentary,
        Toggle = 2,
        ShiftwheelHold = Toggle,
        TOGGLE = Toggle
    }

    [Serializable]
    public class DeviceActionMapping
    {
        public DeviceActionMapping()
        {
        }

        public DeviceActionMapping(Action action, string button, ButtonBehavior behavior)
        {
            Action = action;
            Button = button;
            Behavior = behavior;
        }

        /// <summary>The plain mapping of a pair (its complimentary action dropped), as a trigger.</summary>
        public DeviceActionMapping(DeviceActionMappingPair pair)
            : this(pair.Action, pair.Button, ButtonBehavior.Trigger)
        {
        }

        public Action Action { get; set; }
        public string Button { get; set; }
        public ButtonBehavior Behavior { get; set; }
    }

    [Serializable]
    public class DeviceActionMappingPair : DeviceActionMapping
    {
        public DeviceActionMappingPair()
        {
        }

        public DeviceActionMappingPair(Action action, Action complimentary, string button, ButtonBehavior behavior)
            : base(action, button, behavior)
        {
            Complimentary = complimentary;
        }

        /// <summary>A pair from a plain mapping, held, with its action's complimentary action.</summary>
        public DeviceActionMappingPair(DeviceActionMapping mapping)
            : this(mapping.Action, mapping.Action != null ? mapping.Action.ComplimentaryAction : null, mapping.Button, ButtonBehavior.Momentary)
        {
        }

        public Action Complimentary { get; set; }
    }

    /// <summary>The mappings of a device's buttons.</summary>
    [Serializable]
    public class DeviceActionMappingSet : CollectionBase, IEnumerable<DeviceActionMapping>
    {
        public DeviceActionMappingSet()
        {
        }

        public DeviceActionMappingSet(DeviceActionMappingSet mappings)
        {
            foreach (DeviceActionMapping mapping in (IEnumerable)mappings)
            {
                Add(mapping);
            }
        }

        public DeviceActionMapping this[int index]
        {
            get { return (DeviceActionMapping)List[index]; }
            set { List[index] = value; }
        }

        public int Add(DeviceActionMapping mapping)
        {
            return List.Add(mapping);
        }

        public new IEnumerator<DeviceActionMapping> GetEnumerator()
        {
            foreach (DeviceActionMapping mapping in InnerList)
            {
                yield return mapping;
            }
        }
    }
}
