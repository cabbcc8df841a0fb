using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils.Menu;
using DrabeTia.Client.Properties;

namespace DrabeTia.Client.Events.HotKeys
{
	/// <summary>
	/// Text box that captures a key combination instead of text. The typed characters are swallowed
	/// and the text shows the binding.
	/// </summary>
	public class HotKeyInputControl : TextEdit
	{
		private HotKeyValidator validator;

		/// <summary>
		/// We just set a dumb stubbed out context menu so as
		/// we can inihibt the creation of the real context menu,
		/// which is an implementation detail.
		/// </summary>
		public HotKeyInputControl()
		{
			this.dummy = new ContextMenu();
			this.ContextMenu = this.dummy;
			this.Text = "None";

			KeyPress += HotkeyControl_KeyPress;
			KeyUp += this.OnKeyUp;

			this.hotKeyTranslator = new HotKeyTranslator();
		}

		private readonly ContextMenu dummy;

		/// <summary>
		/// The setter ignores the value it is given and always keeps the stub menu, so no real
		/// context menu can be put in its place.
		/// </summary>
		public override ContextMenu ContextMenu
		{
			get { return this.dummy; }
			set { base.ContextMenu = this.dummy; }
		}

		public void Clear()
		{
			this.HotKey = HotKeyBinding.None;
		}

		private readonly HotKeyTranslator hotKeyTranslator;

		private HotKeyBinding hotKey;
		public HotKeyBinding HotKey
		{
			get { return this.hotKey; }
			set
			{
				bool shouldRedraw = !value.Equals(this.hotKey);
				this.hotKey = value;
				if(shouldRedraw)
				{
					// Redraw runs only when the value changes. Callers that need a refresh for an
					// equal value call Redraw themselves.
					this.Redraw();	
				}
			}
		}

		internal void OnKeyUp(object sender, KeyEventArgs e)
		{
			// Backspace or Delete clears the binding instead of being captured as a key.
			if(e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
			{
				this.ResetHotkey();
				return;
			}
			HotKeyBinding binding = new HotKeyBinding(e);
			
			var validity = this.Validate(binding);
			if(validity == HotKeyValidity.Invalid)
			{
				return;
			}

			this.HotKey = binding;
			this.Redraw();
		}

		internal HotKeyValidity Validate(HotKeyBinding binding)
		{
			if(this.validator == null)
			{
				// The binder is found lazily through the parent's container under the name
				// "HotKeyBinder", so the control must be sited before the first validation.
				var hotKeyBinder = this.Parent.Container.Components["HotKeyBinder"] as IHotKeyBinder;
				if(hotKeyBinder == null)
				{
					throw new InvalidOperationException("Couldn't get a hot key binder");
				}
				this.validator = new HotKeyValidator(hotKeyBinder);
			}
			return this.validator.Validate(binding);
		}

		private static void HotkeyControl_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Stops typed characters from reaching the text.
			e.Handled = true;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Someone's pressed delete, let's remove the binding and return...
			if (keyData == Keys.Delete || keyData == (Keys.Delete | Keys.Control))
			{
				this.ResetHotkey();
				
				// The result of this call doesn't really matter, since the key press is being handled.
				return true;
			}

			// We dont want to be able to paste with Shift + Insert!
			if(keyData == (Keys.Insert | Keys.Shift))
			{
				return true;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		public void ResetHotkey()
		{
			this.HotKey = HotKeyBinding.None;
			this.Redraw();
		}

		private void Redraw()
		{
			this.Text = this.hotKeyTranslator.Translate(this.HotKey);
		}
	}
}
