// Stand-in for the device manager of the dictation system's input-device library and the foot
// pedal it drives, which can't be had here: the pedal's buttons are keys of the keyboard, read from
// the client's message loop once the manager is started (F9 Rewind, F10 Play, F11 FastForward,
// F12 Stop, F8 Record). Pressing a key raises ButtonDown once (key repeat is ignored), releasing it
// ButtonUp, with the button.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Drabetia.Client.Services.InputDevice;

namespace Drabetia.Client.Services.InputDevice
{
    /// <summary>A button of an input device: its name (as the mappings name it) and the name shown.</summary>
    public interface IDeviceButton
    {
        string Name { get; }
        string DisplayName { get; }
    }
}

namespace DrabeTia.Client.Windows.InputDevice
{
    public class DeviceButtonEventArgs : EventArgs
    {
        public DeviceButtonEventArgs(IDeviceButton button)
        {
            Button = button;
        }

        public IDeviceButton Button { get; private set; }
    }

    public class DeviceManager : IMessageFilter, IDisposable
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;

        private class KeyButton : IDeviceButton
        {
            public KeyButton(string name, string displayName, Keys key)
            {
                Name = name;
                DisplayName = displayName;
                Key = key;
            }

            public string Name { get; private set; }
            public string DisplayName { get; private set; }
            public Keys Key { get; private set; }
            public bool IsDown;
        }

        private readonly List<KeyButton> buttons = new List<KeyButton>
        {
            new KeyButton("Rewind", "Rewind (F9)", Keys.F9),
            new KeyButton("Play", "Play (F10)", Keys.F10),
            new KeyButton("FastForward", "Fast forward (F11)", Keys.F11),
            new KeyButton("Stop", "Stop (F12)", Keys.F12),
            new KeyButton("Record", "Record (F8)", Keys.F8)
        };

        private bool started;

        public event EventHandler<DeviceButtonEventArgs> ButtonDown;
        public event EventHandler<DeviceButtonEventArgs> ButtonUp;

        public IList<IDeviceButton> Buttons
        {
            get { return buttons.Cast<IDeviceButton>().ToList(); }
        }

        /// <summary>Starts reading the device (the keys of the client's windows).</summary>
        public void Start()
        {
            if (!started)
            {
                Application.AddMessageFilter(this);
                started = true;
            }
        }

        public void Stop()
        {
            if (started)
            {
                Application.RemoveMessageFilter(this);
                started = false;
            }
        }

        /// <summary>A pedal key is the device's: it is not handed on to the window.</summary>
        public bool PreFilterMessage(ref Message m)
        {
            bool down = m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN;
            bool up = m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP;
            if (!down && !up)
            {
                return false;
            }

            var key = (Keys)((int)(long)m.WParam & (int)Keys.KeyCode);
            var button = buttons.FirstOrDefault(b => b.Key == key);
            if (button == null)
            {
                return false;
            }

            if (down && !button.IsDown)
            {
                button.IsDown = true;
                var handler = ButtonDown;
                if (handler != null)
                    handler(this, new DeviceButtonEventArgs(button));
            }
            else if (up && button.IsDown)
            {
                button.IsDown = false;
                var handler = ButtonUp;
                if (handler != null)
                    handler(this, new DeviceButtonEventArgs(button));
            }
            return true;
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
