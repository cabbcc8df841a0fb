/*
 * Value type pairing a Windows Forms key with a set of modifiers. It can be built from a key and
 * modifiers, from one packed integer, or from a key event. It renders itself as readable text.
 * Control, Alt and Shift are read-only flags derived from Modifiers and are marked XmlIgnore, so
 * XML serialization stores only Key and Modifiers. Equality is the struct's default value
 * equality, which lets bindings serve as dictionary keys.
 */
using System.Windows.Forms;
using System.Text;
using System.Xml.Serialization;

namespace DrabeTia.Client.Events.HotKeys
{
	public struct HotKeyBinding
	{
		public static HotKeyBinding None = new HotKeyBinding(Keys.None, KeyModifiers.None);

        internal static HotKeyBinding WindowsKeyA = new HotKeyBinding(Keys.A, KeyModifiers.Win);

        internal static HotKeyBinding CtrlAltA = new HotKeyBinding(Keys.A, KeyModifiers.Alt | KeyModifiers.Control);

        internal static HotKeyBinding WindowsExplorer = new HotKeyBinding(Keys.E, KeyModifiers.Win);

		private const string keyDelimiter = " + ";

		public HotKeyBinding(Keys key, KeyModifiers modifiers) : this()
		{
			this.Key = key;
			this.Modifiers = modifiers;
		}

		/// <summary>
		/// The key comes from the upper 16 bits and the modifiers from the lower 16 bits. For
		/// example, 0x00410002 gives Key (Keys)0x41, which is Keys.A, and Modifiers
		/// (KeyModifiers)2.
		/// </summary>
		public HotKeyBinding(int keyFlags) : this()
		{
			this.Key = (Keys)((keyFlags>>16)&0xFFFF);
			this.Modifiers = (KeyModifiers)(keyFlags & 0xFFFF);
		}

		/// <summary>
		/// Only Control, Alt and Shift are copied from the event's modifier keys, so a binding
		/// built this way never carries any other KeyModifiers flag.
		/// </summary>
		public HotKeyBinding(KeyEventArgs args) : this()
		{
			this.Key = args.KeyCode;
			this.Modifiers = KeyModifiers.None;
			if((args.Modifiers & Keys.Control) == Keys.Control)
			{
				this.Modifiers |= KeyModifiers.Control;
			}
			if((args.Modifiers & Keys.Alt) == Keys.Alt)
			{
				this.Modifiers |= KeyModifiers.Alt;
			}
			if((args.Modifiers & Keys.Shift) ==Keys.Shift)
			{
				this.Modifiers |= KeyModifiers.Shift;
			}
		}

		public Keys Key { get; set; }

		[XmlIgnore]
		public bool Control
		{
			get { return (this.Modifiers & KeyModifiers.Control) == KeyModifiers.Control; }
		}

		[XmlIgnore]
		public bool Alt
		{
			get { return (this.Modifiers & KeyModifiers.Alt) == KeyModifiers.Alt; }
		}

		[XmlIgnore]
		public bool Shift
		{
			get { return (this.Modifiers & KeyModifiers.Shift) == KeyModifiers.Shift; }
		}

		public KeyModifiers Modifiers { get; set; }

		/// <summary>
		/// Parts are written in the order Control, Alt, Shift and then the key, joined by " + ".
		/// For example, Control and Shift with A gives "Control + Shift + A", while no modifiers
		/// gives just "A".
		/// </summary>
		public override string ToString()
		{
			if (Modifiers == 0)
			{
				return Key.ToString();
			}

			StringBuilder builder = new StringBuilder();
			if(Control)
			{
				builder.Append(KeyModifiers.Control);
				if (Alt || Shift)
				{
					builder.Append(keyDelimiter);
				}
			}
			if(Alt)
			{
				builder.Append(KeyModifiers.Alt);
				if(Shift)
				{
					builder.Append(keyDelimiter);	
				}
			}
			if(Shift)
			{
				builder.Append(KeyModifiers.Shift);
			}

			builder.Append(keyDelimiter);
			builder.Append(Key);

			return builder.ToString();
		}
	}
}
