// Part of the stand-in for the DevExpress editors library (DevExpress.XtraEditors): puts an appearance's
// values that are in force on the Windows Forms control that draws them.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
	internal static class AppearanceHelper
	{
		public static void Apply(Control control, AppearanceObject appearance)
		{
			if(appearance.Options.UseFont && appearance.Font != null)
			{
				control.Font = appearance.Font;
			}
			if(appearance.Options.UseForeColor && !appearance.ForeColor.IsEmpty)
			{
				control.ForeColor = appearance.ForeColor;
			}
			// A partly transparent back colour is skipped here, though DevExpress paints one.
			if(appearance.Options.UseBackColor && !appearance.BackColor.IsEmpty && appearance.BackColor.A == 255)
			{
				control.BackColor = appearance.BackColor;
			}
			var label = control as Label;
			if(label != null && appearance.Options.UseTextOptions)
			{
				label.TextAlign = appearance.TextOptions.ToContentAlignment(label.TextAlign);
				if(appearance.TextOptions.WordWrap == WordWrap.Wrap)
				{
					label.AutoSize = false;
				}
			}
			var textBox = control as TextBox;
			if(textBox != null && appearance.Options.UseTextOptions && appearance.TextOptions.HAlignment != HorzAlignment.Default)
			{
				textBox.TextAlign = appearance.TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right
					: appearance.TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center
					: HorizontalAlignment.Left;
			}
		}
	}
}
