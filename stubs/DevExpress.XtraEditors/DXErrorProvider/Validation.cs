// Stand-in for the DevExpress validation components (DevExpress.XtraEditors.DXErrorProvider:
// DXErrorProvider, DXValidationProvider, ValidationRule), a third-party library no registry serves.
// A validation provider keeps a rule per control, checks the control's value with it (when asked, and
// in Auto mode also when the control validates) and shows the rule's ErrorText through an ErrorProvider.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
	/// <summary>Default and Auto check a control when it validates; Manual only when Validate is called.</summary>
	public enum ValidationMode
	{
		Default,
		Auto,
		Manual
	}

	/// <summary>A check of a control's value; Validate sets ErrorText when it fails.</summary>
	public abstract class ValidationRule
	{
		public string ErrorText { get; set; }

		public abstract bool Validate(Control control, object value);
	}

	/// <summary>An ErrorProvider that blinks no icon, as the editors' error marks don't.</summary>
	public class DXErrorProvider : ErrorProvider
	{
		public DXErrorProvider()
		{
			BlinkStyle = ErrorBlinkStyle.NeverBlink;
		}

		public DXErrorProvider(IContainer container)
			: base(container)
		{
			BlinkStyle = ErrorBlinkStyle.NeverBlink;
		}
	}

	public class DXValidationProvider : Component, ISupportInitialize
	{
		private readonly Dictionary<Control, ValidationRule> rules = new Dictionary<Control, ValidationRule>();
		private readonly ErrorProvider errorProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };

		public DXValidationProvider()
		{
		}

		public DXValidationProvider(IContainer container)
			: this()
		{
			container.Add(this);
		}

		public ValidationMode ValidationMode { get; set; }

		/// <summary>Gives the control a rule (null removes it).</summary>
		public void SetValidationRule(Control control, ValidationRule rule)
		{
			if(rules.ContainsKey(control))
			{
				control.Validating -= OnControlValidating;
				rules.Remove(control);
			}
			if(rule == null)
			{
				RemoveControlError(control);
				return;
			}
			rules[control] = rule;
			control.Validating += OnControlValidating;
		}

		/// <summary>Checks every control with a rule; true when all pass.</summary>
		public bool Validate()
		{
			bool valid = true;
			foreach(var control in rules.Keys.ToList())
			{
				valid &= Validate(control);
			}
			return valid;
		}

		/// <summary>Checks the control's value (EditValue of an editor, else Text) with its rule and shows the result.</summary>
		public bool Validate(Control control)
		{
			ValidationRule rule;
			if(!rules.TryGetValue(control, out rule))
			{
				return true;
			}
			var editor = control as BaseEdit;
			object value = editor != null ? editor.EditValue : control.Text;
			if(rule.Validate(control, value))
			{
				RemoveControlError(control);
				return true;
			}
			errorProvider.SetError(control, rule.ErrorText ?? string.Empty);
			return false;
		}

		private void RemoveControlError(Control control)
		{
			errorProvider.SetError(control, string.Empty);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		private void OnControlValidating(object sender, CancelEventArgs e)
		{
			if(ValidationMode != ValidationMode.Manual)
			{
				Validate((Control)sender);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				foreach(var control in rules.Keys)
				{
					control.Validating -= OnControlValidating;
				}
				rules.Clear();
				errorProvider.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
