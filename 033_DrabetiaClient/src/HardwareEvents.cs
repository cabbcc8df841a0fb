using System;
using System.Linq;
using DrabeTia.Client.Commands.Playbar;
using DrabeTia.Client.InputDevice;
using DrabeTia.Client.SRSynching;
using DrabeTia.Client.Windows.InputDevice;
using DrabeTia.Libraries.Diagnostics;
using Drabetia.Dictation.Core.Commands;
using Action = DrabeTia.Client.InputDevice.Action;
using ButtonBehavior = DrabeTia.Client.InputDevice.ButtonBehavior;

namespace DrabeTia.Client
{
    /// <summary>
    /// Turns the buttons of the typist's input device into the playbar's commands, as the
    /// button mappings say: a trigger does its action on press, a held (momentary) button its
    /// action on press and the complimentary one on release, a toggle the two on alternate presses.
    /// Play and resume start playing, stop and pause stop playing or winding, fast forward and
    /// rewind wind; nothing happens while no job is being typed or the job ignores the device.
    /// </summary>
    public class HardwareEvents : IDisposable
    {
        private readonly DeviceManager deviceManager;
        /// <summary>
        /// The button whose toggle is on, or null when none is. Pressing a different toggle button
        /// switches it on and does its action without first doing the complimentary action of the
        /// one that was on.
        /// </summary>
        private string toggledButton;
        /// <summary>
        /// The last wind command started. Stop and pause run it again to end winding, so it must
        /// still hold the command that started the current wind.
        /// </summary>
        private CommandBase windCommand;

        public HardwareEvents(DeviceManager deviceManager, DeviceActionMappingSet actionMappingSet)
        {
            this.deviceManager = deviceManager;
            ActionMappingSet = actionMappingSet;
            deviceManager.ButtonDown += DeviceManagerOnButtonDown;
            deviceManager.ButtonUp += DeviceManagerOnButtonUp;
            // Started only after both handlers are attached, so a press that arrives at once is
            // not lost.
            deviceManager.Start();
        }

        public DeviceManager HardwareDeviceManager
        {
            get { return deviceManager; }
        }

        public DeviceActionMappingSet ActionMappingSet { get; set; }

        private DeviceActionMapping FindMapping(string button)
        {
            if (ActionMappingSet == null)
                return null;
            // The button names are compared case-insensitively, and when a button has more than
            // one mapping only the first counts.
            return ActionMappingSet.FirstOrDefault(mapping => String.Equals(mapping.Button, button, StringComparison.OrdinalIgnoreCase));
        }

        private static Action Complimentary(DeviceActionMapping mapping)
        {
            var pair = mapping as DeviceActionMappingPair;
            if (pair != null)
                return pair.Complimentary;
            return mapping.Action != null ? mapping.Action.ComplimentaryAction : null;
        }

        private void DeviceManagerOnButtonDown(object sender, DeviceButtonEventArgs e)
        {
            var mapping = FindMapping(e.Button.Name);
            if (mapping == null)
                return;

            if (mapping.Behavior == ButtonBehavior.Toggle)
            {
                bool on = toggledButton != mapping.Button;
                toggledButton = on ? mapping.Button : null;
                Execute(on ? mapping.Action : Complimentary(mapping));
            }
            else
            {
                Execute(mapping.Action);
            }
        }

        private void DeviceManagerOnButtonUp(object sender, DeviceButtonEventArgs e)
        {
            var mapping = FindMapping(e.Button.Name);
            if (mapping != null && mapping.Behavior == ButtonBehavior.Momentary)
            {
                Execute(Complimentary(mapping));
            }
        }

        private void Execute(Action action)
        {
            var playbar = ApplicationCommands.PlaybarJob;
            if (action == null || playbar == null || playbar.currentJob.IgnoreHardwareEvents
                || playbar.currentJob.TypingStatus != TypingStatusEnum.Typing)
                return;

            Logger.Debug("HardwareEvents: " + action.Name);
            var state = playbar.currentJob.AudioState;
            if (action == Actions.PLAY || action == Actions.RESUME)
            {
                // Play is one command for both starting and stopping, so it runs only when the
                // state needs the change.
                if (state != AudioStates.playing)
                    ApplicationCommands.Play.Execute();
            }
            else if (action == Actions.STOP || action == Actions.PAUSE)
            {
                if (state == AudioStates.playing)
                    ApplicationCommands.Play.Execute();
                else if (state == AudioStates.winding && windCommand != null)
                    windCommand.Execute();
            }
            else if (action == Actions.FASTFORWARD || action == Actions.FASTREWIND)
            {
                var command = action == Actions.FASTFORWARD ? ApplicationCommands.Forward : ApplicationCommands.Rewind;
                // Pressing the same wind direction while winding does nothing; the other direction
                // switches to it.
                if (state != AudioStates.winding || windCommand != command)
                {
                    windCommand = command;
                    command.Execute();
                }
            }
        }

        public void Dispose()
        {
            deviceManager.ButtonDown -= DeviceManagerOnButtonDown;
            deviceManager.ButtonUp -= DeviceManagerOnButtonUp;
            deviceManager.Stop();
        }
    }
}
