/*
 * Converts the button settings of a TypistConfiguration to and from a DeviceActionMappingSet kept
 * as a SOAP-formatted XML file. Serialize writes one mapping per enabled button (Play, Stop,
 * FastForward, Rewind, Record), converting this side's SupportedActions and ButtonBehavior into
 * the InputDevice types. Deserialize reads the file if it exists, looks up each button by name,
 * and converts the mapping back. When a button has no mapping, the result depends on whether the
 * file was present at all. Only Play, FastForward and Rewind get working defaults, and only when
 * no file exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using DrabeTia.Client.InputDevice;
using Drabetia.Dictation.Core.Services.Serialization;
using Drabetia.Dictation.Data.Configuration;
using Drabetia.Dictation.Data.Enums;
using ButtonBehavior = Drabetia.Dictation.Data.Enums.ButtonBehavior;

namespace DrabeTia.Client.Modules.Configuration
{
    public class TypistHardwareXmlSerializer : IConfigurationSerializer
    {
        /// <summary>
        /// The default constructor points this at DeviceMapping.xml in a Drabetia folder under the
        /// roaming application data folder.
        /// </summary>
        private readonly string filename;
        /// <summary>
        /// A single formatter instance serves both reading and writing, so both directions use the
        /// same assembly style, type format and binder.
        /// </summary>
        private readonly SoapFormatter formatter;

        public TypistHardwareXmlSerializer()
            : this (Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Drabetia", "DeviceMapping.xml"))
        {
        }

        public TypistHardwareXmlSerializer(string filename)
        {
            this.filename = filename;

            // Simple assembly format and XsdString type format are set together with a custom
            // binder. The binder is used when reading types back from the stored XML.
            formatter = new SoapFormatter
                            {
                                AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple,
                                TypeFormat = System.Runtime.Serialization.Formatters.FormatterTypeStyle.XsdString,
                                Binder = new TypistHardwareXmlSerializationBinder()
                            };
        }

        public void Serialize<T>(T configuration)
        {
            // Only a TypistConfiguration is accepted, even though the method is generic. Any other
            // type is rejected with ArgumentException.
            var settings = configuration as TypistConfiguration;

            if (settings == null)
                throw new ArgumentException("The passed model was not an expected TypistConfiguration. Actual type was: " + configuration.GetType(), "configuration");

            var d = new DirectoryInfo(Path.GetDirectoryName(filename));
            if (!d.Exists)
                d.Create();

            // Mappings are gathered into a new, empty set, so the file holds only what is enabled
            // in these settings.
            var set = GetDeviceActionMappingSet(settings, new DeviceActionMappingSet());
            // FileMode.Create overwrites an existing file, so buttons disabled since the last save
            // are no longer stored.
            using (var stream = new FileStream(filename, FileMode.Create, FileAccess.Write))
                formatter.Serialize(stream, set);
        }

        public void Deserialize<T>(T configuration)
        {
            var settings = configuration as TypistConfiguration;

            if (settings == null)
                throw new ArgumentException("The passed model was not an expected TypistConfiguration. Actual type was: " + configuration.GetType(), "configuration");

            // The list starts empty, so when no file exists every lookup below finds nothing and
            // the no-file branches run.
            var set = new List<DeviceActionMapping>();

            var file = File.Exists(filename);
            if (file)
            {

                using (var fsExport = new FileStream(filename, FileMode.Open, FileAccess.Read))
                    try
                    {
                        // If the root object is not a DeviceActionMappingSet, the cast fails
                        // inside the try. That failure is rewrapped like any read error, with a
                        // message asking the user to repair or delete the file. The stream is
                        // still disposed by the using.
                        set = ((DeviceActionMappingSet)formatter.Deserialize(fsExport)).ToList();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(
                            @"DeviceMapping.xml (e.g. AppData\Roaming\Drabetia\) has incorrect elements, please repair or delete it and try logging in again.",
                            ex);
                    }
            }
            // This tells apart "never saved" (defaults apply) from "saved without this button".
            // Serialize omits disabled buttons, so a missing button means it was disabled.
            var noDeviceMappingXml = !file;

            // The name match ignores case, and if the file lists "Play" more than once, the first
            // entry wins.
            var play = set.FirstOrDefault(mapping => mapping.Button.Equals("Play", StringComparison.OrdinalIgnoreCase));
            // default Play behaviour
            if (play != null)
            {
                settings.PlayAction = ConvertSystemAction(play.Action);
                settings.PlayBehavior = ConvertBehaviour(play.Behavior);
                // If the mapping is not a DeviceActionMappingPair, PlayComplementaryAction keeps
                // whatever value the settings object already had.
                var pair = play as DeviceActionMappingPair;
                if (pair != null)
                    settings.PlayComplementaryAction = ConvertSystemAction(pair.Complimentary);
            }
            else
                if (noDeviceMappingXml)
                {
                    settings.PlayAction = SupportedActions.PLAY;
                    settings.PlayBehavior = ButtonBehavior.PressHold;
                    settings.PlayComplementaryAction = SupportedActions.STOP;
                }
                else
                {
                    settings.PlayAction = SupportedActions.DISABLED;
                    settings.PlayBehavior = ButtonBehavior.None;
                    settings.PlayComplementaryAction = SupportedActions.DISABLED;
                }

            // Unlike Play, a missing Stop mapping is disabled whether or not the file exists.
            var stop = set.FirstOrDefault(mapping => mapping.Button.Equals("Stop", StringComparison.OrdinalIgnoreCase));
            if (stop != null)
            {
                settings.StopAction = ConvertSystemAction(stop.Action);
                settings.StopBehavior = ConvertBehaviour(stop.Behavior);
                var pair = stop as DeviceActionMappingPair;
                if (pair != null)
                    settings.StopComplementaryAction = ConvertSystemAction(pair.Complimentary);
            }
            else
            {
                settings.StopAction = SupportedActions.DISABLED;
                settings.StopBehavior = ButtonBehavior.None;
                settings.StopComplementaryAction = SupportedActions.DISABLED;
            }

            var forward = set.FirstOrDefault(mapping => mapping.Button.Equals("FastForward", StringComparison.OrdinalIgnoreCase));
            if (forward != null)
            {
                settings.FastForwardAction = ConvertSystemAction(forward.Action);
                settings.FastForwardBehavior = ConvertBehaviour(forward.Behavior);
                var pair = forward as DeviceActionMappingPair;
                if (pair != null)
                    settings.FastForwardComplementaryAction = ConvertSystemAction(pair.Complimentary);
            }
            else
                if (noDeviceMappingXml)
                {
                    settings.FastForwardAction = SupportedActions.FASTFORWARD;
                    settings.FastForwardBehavior = ButtonBehavior.PressHold;
                    settings.FastForwardComplementaryAction = SupportedActions.STOP;
                }
                else
                {
                    settings.FastForwardAction = SupportedActions.DISABLED;
                    settings.FastForwardBehavior = ButtonBehavior.None;
                    settings.FastForwardComplementaryAction = SupportedActions.DISABLED;
                }

            var rewind = set.FirstOrDefault(mapping => mapping.Button.Equals("Rewind", StringComparison.OrdinalIgnoreCase));
            if (rewind != null)
            {
                settings.RewindAction = ConvertSystemAction(rewind.Action);
                settings.RewindBehavior = ConvertBehaviour(rewind.Behavior);
                var pair = rewind as DeviceActionMappingPair;
                if (pair != null)
                    settings.RewindComplementaryAction = ConvertSystemAction(pair.Complimentary);
            }
            else
                if (noDeviceMappingXml)
                {
                    settings.RewindAction = SupportedActions.FASTREWIND;
                    settings.RewindBehavior = ButtonBehavior.PressHold;
                    settings.RewindComplementaryAction = SupportedActions.STOP;
                }
                else
                {
                    settings.RewindAction = SupportedActions.DISABLED;
                    settings.RewindBehavior = ButtonBehavior.None;
                    settings.RewindComplementaryAction = SupportedActions.DISABLED;
                }

            // Record, like Stop, has no enabled default; a missing mapping is always disabled.
            var record = set.FirstOrDefault(mapping => mapping.Button.Equals("Record", StringComparison.OrdinalIgnoreCase));
            if (record != null)
            {
                settings.RecordAction = ConvertSystemAction(record.Action);
                settings.RecordBehavior = ConvertBehaviour(record.Behavior);
                var pair = record as DeviceActionMappingPair;
                if (pair != null)
                    settings.RecordComplementaryAction = ConvertSystemAction(pair.Complimentary);
            }
            else
            {
                settings.RecordAction = SupportedActions.DISABLED;
                settings.RecordBehavior = ButtonBehavior.None;
                settings.RecordComplementaryAction = SupportedActions.DISABLED;
            }
        }

        /// <summary>
        /// Mappings are appended to the caller's set rather than a new one, in the order Play,
        /// Stop, FastForward, Rewind, Record. A button whose main action is DISABLED is left out
        /// entirely.
        /// </summary>
        public DeviceActionMappingSet GetDeviceActionMappingSet(ITypistConfiguration settings, DeviceActionMappingSet set)
        {
            if (set == null)
                throw new ArgumentNullException("set");

            if (settings.PlayAction != SupportedActions.DISABLED)
            {
                var mapping = GetDeviceActionMappingPair("Play", settings.PlayAction, settings.PlayComplementaryAction, settings.PlayBehavior);
                set.Add(mapping);
            }

            if (settings.StopAction != SupportedActions.DISABLED)
            {
                var mapping = GetDeviceActionMappingPair("Stop", settings.StopAction, settings.StopComplementaryAction, settings.StopBehavior);
                set.Add(mapping);
            }

            if (settings.FastForwardAction != SupportedActions.DISABLED)
            {
                var mapping = GetDeviceActionMappingPair("FastForward", settings.FastForwardAction, settings.FastForwardComplementaryAction, settings.FastForwardBehavior);
                set.Add(mapping);
            }

            if (settings.RewindAction != SupportedActions.DISABLED)
            {
                var mapping = GetDeviceActionMappingPair("Rewind", settings.RewindAction, settings.RewindComplementaryAction, settings.RewindBehavior);
                set.Add(mapping);
            }

            if (settings.RecordAction != SupportedActions.DISABLED)
            {
                var mapping = GetDeviceActionMappingPair("Record", settings.RecordAction, settings.RecordComplementaryAction, settings.RecordBehavior);
                set.Add(mapping);
            }

            return set;
        }

        internal DeviceActionMappingPair GetDeviceActionMappingPair(string buttonName, SupportedActions action, SupportedActions complementary, ButtonBehavior behaviour)
        {
            var inputAction = ConvertSystemAction(action);
            // DISABLED has no case in ConvertSystemAction and would throw, so a disabled
            // complementary action is saved as NONE. On reading it back, it returns as
            // SupportedActions.NONE, not DISABLED.
            var compAction = ConvertSystemAction(complementary == SupportedActions.DISABLED ? SupportedActions.NONE : complementary);
            var behavior = ConvertBehaviour(behaviour);
            return new DeviceActionMappingPair(inputAction, compAction, buttonName, behavior);
        }

        /// <summary>
        /// None and Press both map to DoNothing. Because the reverse conversion turns DoNothing
        /// into Press, a saved None comes back as Press. Any behaviour not listed throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private InputDevice.ButtonBehavior ConvertBehaviour(ButtonBehavior buttonBehavior)
        {
            switch (buttonBehavior)
            {
                case ButtonBehavior.None:
                case ButtonBehavior.Press:
                    return InputDevice.ButtonBehavior.DoNothing;
                case ButtonBehavior.ShiftWheel:
                    return InputDevice.ButtonBehavior.ShiftwheelHold;
                case ButtonBehavior.PressHold:
                    return InputDevice.ButtonBehavior.PressHold;
                default:
                    throw new ArgumentOutOfRangeException("buttonBehavior");
            }
        }

        /// <summary>
        /// Converts a stored InputDevice behaviour back to this side's ButtonBehavior. An unlisted
        /// value throws, which Deserialize passes on to its caller.
        /// </summary>
        private ButtonBehavior ConvertBehaviour(InputDevice.ButtonBehavior buttonBehavior)
        {
            switch (buttonBehavior)
            {
                case InputDevice.ButtonBehavior.DoNothing:
                    return ButtonBehavior.Press;
                case InputDevice.ButtonBehavior.ShiftwheelHold:
                    return ButtonBehavior.ShiftWheel;
                case InputDevice.ButtonBehavior.PressHold:
                    return ButtonBehavior.PressHold;
                default:
                    throw new ArgumentOutOfRangeException("buttonBehavior");
            }
        }

        /// <summary>
        /// SupportedActions.DISABLED has no case and throws here. GetDeviceActionMappingSet only
        /// calls this for enabled main actions, and GetDeviceActionMappingPair swaps a DISABLED
        /// complementary action for NONE before calling.
        /// </summary>
        public static SystemAction ConvertSystemAction(SupportedActions action)
        {
            switch (action)
            {
                case SupportedActions.NONE:
                    return InputDevice.Actions.NONE;
                case SupportedActions.STOP:
                    return InputDevice.Actions.STOP;
                case SupportedActions.PLAY:
                    return InputDevice.Actions.PLAY;
                case SupportedActions.PAUSE:
                    return InputDevice.Actions.PAUSE;
                case SupportedActions.RESUME:
                    return InputDevice.Actions.RESUME;
                case SupportedActions.FASTREWIND:
                    return InputDevice.Actions.FASTREWIND;
                case SupportedActions.FASTFORWARD:
                    return InputDevice.Actions.FASTFORWARD;
                case SupportedActions.STEPFORWARD:
                    return InputDevice.Actions.STEPFORWARD;
                case SupportedActions.RECORD:
                    return InputDevice.Actions.RECORD;
                case SupportedActions.STEPREWIND:
                    return InputDevice.Actions.STEPREWIND;
                default:
                    throw new ArgumentOutOfRangeException("action");
            }
        }

        /// <summary>
        /// Checks the stored action against each InputDevice.Actions value in turn and returns the
        /// first match. An action that matches none of them throws ArgumentOutOfRangeException.
        /// </summary>
        internal static SupportedActions ConvertSystemAction(InputDevice.Action action)
        {
            if (action == InputDevice.Actions.FASTFORWARD)
                return SupportedActions.FASTFORWARD;

            if (action == InputDevice.Actions.FASTREWIND)
                return SupportedActions.FASTREWIND;

            if (action == InputDevice.Actions.NONE)
                return SupportedActions.NONE;
            
            if (action == InputDevice.Actions.PAUSE)
                return SupportedActions.PAUSE;

            if (action == InputDevice.Actions.PLAY)
                return SupportedActions.PLAY;

            if (action == InputDevice.Actions.RECORD)
                return SupportedActions.RECORD;

            if (action == InputDevice.Actions.RESUME)
                return SupportedActions.RESUME;

            if (action == InputDevice.Actions.STEPFORWARD)
                return SupportedActions.STEPFORWARD;

            if (action == InputDevice.Actions.STEPREWIND)
                return SupportedActions.STEPREWIND;

            if (action == InputDevice.Actions.STOP)
                return SupportedActions.STOP;
            
            throw new ArgumentOutOfRangeException("action");
        }

        /// <summary>
        /// Always reports Machine as the source of these settings.
        /// </summary>
        public ConfigurationSource Sources
        {
            get
            {
                return ConfigurationSource.Machine;
            }
        }

    }
}
