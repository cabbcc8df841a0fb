/*
 * DevExpress validation rule for HotKeyInputControl values. It first asks the control's own
 * validator about the binding, then checks for clashes with a fixed set of sibling controls. On
 * each failure it sets ErrorText to the matching resource string.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DrabeTia.Client.Properties;

namespace DrabeTia.Client.Events.HotKeys
{
	public class HotKeyValidationRule : ValidationRule
	{
		private readonly HotKeyInputControl[] controls;

		public HotKeyValidationRule(params HotKeyInputControl[] controls)
		{
			this.controls = controls;
		}

		/// <summary>
		/// Controls that are not hot key inputs pass, and so does an empty binding. Bindings that
		/// are invalid, form an invalid combination, or are taken by another application fail.
		/// </summary>
		public override bool Validate(Control control, object value)
		{
			var thisHotKeyInputControl = control as HotKeyInputControl;

			if(thisHotKeyInputControl == null)
			{
				return true;
			}

			if(thisHotKeyInputControl.HotKey.Equals(HotKeyBinding.None))
			{
				return true;
			}

			switch(thisHotKeyInputControl.Validate(thisHotKeyInputControl.HotKey))
			{
				case HotKeyValidity.Invalid:
					this.ErrorText = Properties.Resources.HotKeyValidationInvalid;
					return false;
				case HotKeyValidity.Valid:
				case HotKeyValidity.RegisteredInThisApplication:
					// Bindings that are valid or already owned by this application fail only when
					// a different listed control holds the same binding. The first Equals check
					// keeps a control from clashing with itself.
					if(this.controls.Any(inputControl => !inputControl.Equals(thisHotKeyInputControl) && inputControl.HotKey.Equals(thisHotKeyInputControl.HotKey)))
					{
						this.ErrorText = Properties.Resources.HotKeyValidationClashes;
						return false;
					}
					return true;

				case HotKeyValidity.RegisteredInAnotherApplication:
					this.ErrorText = Properties.Resources.HotKeyValidationAlreadyRegistered;
					return false;

				case HotKeyValidity.InvalidCombination:
					this.ErrorText = Properties.Resources.HotKeyValidationInvalidCombination;
					return false;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
	}
}
