// Stand-in for the DevExpress value editors (DevExpress.XtraEditors.DateEdit, TimeEdit, SpinEdit,
// CheckEdit, TrackBarControl, ZoomTrackBarControl, ColorPickEdit, PictureEdit,
// ProgressBarControl, MarqueeProgressBarControl), a third-party library no registry serves. Each is the
// Windows Forms control that does its work (DateTimePicker, NumericUpDown, CheckBox, TrackBar, a button
// opening the colour dialog, PictureBox, ProgressBar), with its settings in Properties and an EditValue.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>A date picker; EditValue is the DateTime (with the time when VistaEditTime is set).</summary>
	public class DateEdit : DateTimePicker, BaseEdit
	{
		private readonly EditorLink<RepositoryItemDateEdit> link;

		public DateEdit()
		{
			link = new EditorLink<RepositoryItemDateEdit>(this, new RepositoryItemDateEdit(), ApplyProperties);
			link.Apply();
		}

		public event EventHandler EditValueChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItemDateEdit Properties
		{
			get { return link.Item; }
		}

		RepositoryItem BaseEdit.Properties
		{
			get { return link.Item; }
		}

		[Bindable(true)]
		public object EditValue
		{
			get { return Value; }
			// Null or DBNull sets the current date and time here, unlike DevExpress, where the
			// editor is left empty and EditValue stays null.
			set { Value = value == null || value is DBNull ? DateTime.Now : Convert.ToDateTime(value); }
		}

		internal void AttachProperties(RepositoryItem item)
		{
			link.Attach((RepositoryItemDateEdit)item);
		}

		private void ApplyProperties()
		{
			string format = Properties.DisplayFormat.FormatType == FormatType.DateTime ? Properties.DisplayFormat.FormatString : null;
			if(Properties.VistaEditTime == DefaultBoolean.True)
			{
				format = "g";
			}
			DateTimeHelper.SetFormat(this, format, DateTimePickerFormat.Short);
		}

		protected override void OnValueChanged(EventArgs e)
		{
			base.OnValueChanged(e);
			if(link != null)
			{
				link.RaiseEditValueChanged(EditValueChanged);
			}
		}
	}

	/// <summary>A time picker with up/down buttons; EditValue is the DateTime whose time of day is edited.</summary>
	public class TimeEdit : DateTimePicker, BaseEdit
	{
		private readonly EditorLink<RepositoryItemTimeEdit> link;

		public TimeEdit()
		{
			ShowUpDown = true;
			link = new EditorLink<RepositoryItemTimeEdit>(this, new RepositoryItemTimeEdit(), ApplyProperties);
			link.Apply();
		}

		public event EventHandler EditValueChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItemTimeEdit Properties
		{
			get { return link.Item; }
		}

		RepositoryItem BaseEdit.Properties
		{
			get { return link.Item; }
		}

		[Bindable(true)]
		public object EditValue
		{
			get { return Value; }
			set { Value = value == null || value is DBNull ? DateTime.Today : Convert.ToDateTime(value); }
		}

		internal void AttachProperties(RepositoryItem item)
		{
			link.Attach((RepositoryItemTimeEdit)item);
		}

		/// <summary>The mask (a date/time pattern such as HH:mm:ss) is the shown format; else the long time.</summary>
		private void ApplyProperties()
		{
			string format = Properties.Mask.EditMask;
			if(string.IsNullOrEmpty(format) && Properties.DisplayFormat.FormatType == FormatType.DateTime)
			{
				format = Properties.DisplayFormat.FormatString;
			}
			DateTimeHelper.SetFormat(this, format, DateTimePickerFormat.Time);
		}

		protected override void OnValueChanged(EventArgs e)
		{
			base.OnValueChanged(e);
			if(link != null)
			{
				link.RaiseEditValueChanged(EditValueChanged);
			}
		}
	}

	internal static class DateTimeHelper
	{
		/// <summary>Shows a .NET format: one letter is a standard pattern of the culture, else a custom pattern.</summary>
		public static void SetFormat(DateTimePicker picker, string format, DateTimePickerFormat fallback)
		{
			if(string.IsNullOrEmpty(format))
			{
				picker.Format = fallback;
				return;
			}
			if(format.Length == 1)
			{
				try
				{
					format = System.Globalization.DateTimeFormatInfo.CurrentInfo.GetAllDateTimePatterns(format[0])[0];
				}
				catch(FormatException)
				{
					picker.Format = fallback;
					return;
				}
			}
			picker.CustomFormat = format;
			picker.Format = DateTimePickerFormat.Custom;
		}
	}

	/// <summary>A number box; EditValue and Value are the decimal number.</summary>
	public class SpinEdit : NumericUpDown, BaseEdit
	{
		private readonly EditorLink<RepositoryItemSpinEdit> link;

		public SpinEdit()
		{
			link = new EditorLink<RepositoryItemSpinEdit>(this, new RepositoryItemSpinEdit(), ApplyProperties);
			link.Apply();
		}

		public event EventHandler EditValueChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItemSpinEdit Properties
		{
			get { return link.Item; }
		}

		RepositoryItem BaseEdit.Properties
		{
			get { return link.Item; }
		}

		[Bindable(true)]
		public object EditValue
		{
			get { return Value; }
			// Null or DBNull gives zero, raised to Minimum, here, unlike DevExpress, where
			// EditValue stays null and the box shows no number.
			set { Value = value == null || value is DBNull ? Math.Max(Minimum, 0) : Math.Min(Maximum, Math.Max(Minimum, Convert.ToDecimal(value))); }
		}

		internal void AttachProperties(RepositoryItem item)
		{
			link.Attach((RepositoryItemSpinEdit)item);
		}

		/// <summary>MinValue and MaxValue both 0 mean no limits.</summary>
		private void ApplyProperties()
		{
			bool limited = Properties.MinValue != 0 || Properties.MaxValue != 0;
			Minimum = limited ? Properties.MinValue : decimal.MinValue;
			Maximum = limited ? Properties.MaxValue : decimal.MaxValue;
			DecimalPlaces = Properties.IsFloatValue ? 2 : 0;
			ReadOnly = Properties.ReadOnly;
			InterceptArrowKeys = !Properties.ReadOnly;
		}

		protected override void OnValueChanged(EventArgs e)
		{
			base.OnValueChanged(e);
			if(link != null)
			{
				link.RaiseEditValueChanged(EditValueChanged);
			}
		}

		/// <summary>A read-only spin editor ignores its buttons.</summary>
		public override void UpButton()
		{
			if(!Properties.ReadOnly)
			{
				base.UpButton();
			}
		}

		public override void DownButton()
		{
			if(!Properties.ReadOnly)
			{
				base.DownButton();
			}
		}
	}

	/// <summary>A check box whose caption is Properties.Caption; EditValue is Checked.</summary>
	public class CheckEdit : CheckBox, BaseEdit
	{
		private readonly EditorLink<RepositoryItemCheckEdit> link;

		public CheckEdit()
		{
			link = new EditorLink<RepositoryItemCheckEdit>(this, new RepositoryItemCheckEdit(), ApplyProperties);
			link.Apply();
		}

		public event EventHandler EditValueChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItemCheckEdit Properties
		{
			get { return link.Item; }
		}

		RepositoryItem BaseEdit.Properties
		{
			get { return link.Item; }
		}

		[Bindable(true)]
		public object EditValue
		{
			get { return Checked; }
			set { Checked = value != null && !(value is DBNull) && Convert.ToBoolean(value); }
		}

		/// <summary>The caption: the same as Properties.Caption.</summary>
		public override string Text
		{
			get { return link == null ? base.Text : Properties.Caption; }
			set
			{
				if(link == null)
				{
					base.Text = value;
				}
				else
				{
					Properties.Caption = value;
				}
			}
		}

		internal void AttachProperties(RepositoryItem item)
		{
			link.Attach((RepositoryItemCheckEdit)item);
		}

		private void ApplyProperties()
		{
			base.Text = Properties.Caption;
			AutoCheck = !Properties.ReadOnly;
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);
			if(link != null)
			{
				link.RaiseEditValueChanged(EditValueChanged);
			}
		}
	}

	/// <summary>A track bar; EditValue is its Value.</summary>
	public class TrackBarControl : TrackBar, BaseEdit
	{
		private readonly EditorLink<RepositoryItemTrackBar> link;

		public TrackBarControl()
		{
			link = new EditorLink<RepositoryItemTrackBar>(this, CreateRepositoryItem(), ApplyProperties);
			link.Apply();
			// Mono's TrackBar raises ValueChanged without calling OnValueChanged.
			ValueChanged += (sender, e) => link.RaiseEditValueChanged(EditValueChanged);
		}

		public event EventHandler EditValueChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItemTrackBar Properties
		{
			get { return link.Item; }
		}

		RepositoryItem BaseEdit.Properties
		{
			get { return link.Item; }
		}

		[Bindable(true)]
		public object EditValue
		{
			get { return Value; }
			set { Value = value == null || value is DBNull ? Minimum : Math.Min(Maximum, Math.Max(Minimum, Convert.ToInt32(value))); }
		}

		protected virtual RepositoryItemTrackBar CreateRepositoryItem()
		{
			return new RepositoryItemTrackBar();
		}

		internal void AttachProperties(RepositoryItem item)
		{
			link.Attach((RepositoryItemTrackBar)item);
		}

		private void ApplyProperties()
		{
			SetRange(Properties.Minimum, Math.Max(Properties.Minimum, Properties.Maximum));
			TickFrequency = Math.Max(1, Properties.TickFrequency);
		}
	}

	/// <summary>A track bar without ticks, as used for zoom-like settings (speed, volume).</summary>
	public class ZoomTrackBarControl : TrackBarControl
	{
		public ZoomTrackBarControl()
		{
			TickStyle = TickStyle.None;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemZoomTrackBar Properties
		{
			get { return (RepositoryItemZoomTrackBar)base.Properties; }
		}

		protected override RepositoryItemTrackBar CreateRepositoryItem()
		{
			return new RepositoryItemZoomTrackBar();
		}
	}

	/// <summary>
	/// A button showing a colour; clicking it opens the colour dialog. EditValue is the Color; an empty
	/// colour shows Properties.AutomaticColor.
	/// </summary>
	public class ColorPickEdit : Button, BaseEdit
	{
		private readonly EditorLink<RepositoryItemColorPickEdit> link;
		private Color color = Color.Empty;

		public ColorPickEdit()
		{
			link = new EditorLink<RepositoryItemColorPickEdit>(this, new RepositoryItemColorPickEdit(), () => ShowColor());
			link.Apply();
		}

		public event EventHandler EditValueChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItemColorPickEdit Properties
		{
			get { return link.Item; }
		}

		RepositoryItem BaseEdit.Properties
		{
			get { return link.Item; }
		}

		[Bindable(true)]
		public object EditValue
		{
			get { return color; }
			set { Color = value is Color ? (Color)value : Color.Empty; }
		}

		public Color Color
		{
			get { return color; }
			set
			{
				if(color != value)
				{
					color = value;
					ShowColor();
					link.RaiseEditValueChanged(EditValueChanged);
				}
			}
		}

		internal void AttachProperties(RepositoryItem item)
		{
			link.Attach((RepositoryItemColorPickEdit)item);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if(Properties.ReadOnly)
			{
				return;
			}
			using(var dialog = new ColorDialog { Color = color, FullOpen = true })
			{
				if(dialog.ShowDialog(FindForm()) == DialogResult.OK)
				{
					Color = dialog.Color;
				}
			}
		}

		private void ShowColor()
		{
			var shown = color.IsEmpty ? Properties.AutomaticColor : color;
			BackColor = shown.IsEmpty || shown.A < 255 ? SystemColors.Control : shown;
			ForeColor = shown.GetBrightness() < 0.5f ? Color.White : Color.Black;
			Text = Properties.GetDisplayText(shown);
		}
	}

	/// <summary>A picture box; EditValue is the Image.</summary>
	public class PictureEdit : PictureBox, BaseEdit
	{
		private readonly EditorLink<RepositoryItemPictureEdit> link;

		public PictureEdit()
		{
			SizeMode = PictureBoxSizeMode.Zoom;
			link = new EditorLink<RepositoryItemPictureEdit>(this, new RepositoryItemPictureEdit(), () => { });
			link.Apply();
		}

		public event EventHandler EditValueChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItemPictureEdit Properties
		{
			get { return link.Item; }
		}

		RepositoryItem BaseEdit.Properties
		{
			get { return link.Item; }
		}

		[Bindable(true)]
		public object EditValue
		{
			get { return Image; }
			set
			{
				Image = value as Image;
				link.RaiseEditValueChanged(EditValueChanged);
			}
		}

		internal void AttachProperties(RepositoryItem item)
		{
			link.Attach((RepositoryItemPictureEdit)item);
		}
	}

	/// <summary>A progress bar; EditValue is its position.</summary>
	public class ProgressBarControl : ProgressBar, BaseEdit
	{
		private readonly EditorLink<RepositoryItemProgressBar> link;

		public ProgressBarControl()
		{
			link = new EditorLink<RepositoryItemProgressBar>(this, new RepositoryItemProgressBar(), () => { });
			link.Apply();
		}

		public event EventHandler EditValueChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItemProgressBar Properties
		{
			get { return link.Item; }
		}

		RepositoryItem BaseEdit.Properties
		{
			get { return link.Item; }
		}

		[Bindable(true)]
		public object EditValue
		{
			get { return Value; }
			set
			{
				Value = value == null || value is DBNull ? Minimum : Math.Min(Maximum, Math.Max(Minimum, Convert.ToInt32(value)));
				link.RaiseEditValueChanged(EditValueChanged);
			}
		}

		internal void AttachProperties(RepositoryItem item)
		{
			link.Attach((RepositoryItemProgressBar)item);
		}
	}

	/// <summary>A progress bar that runs its marquee; Properties.MarqueeAnimationSpeed sets its pace.</summary>
	public class MarqueeProgressBarControl : ProgressBar, BaseEdit
	{
		private readonly EditorLink<RepositoryItemMarqueeProgressBar> link;

		public MarqueeProgressBarControl()
		{
			Style = ProgressBarStyle.Marquee;
			link = new EditorLink<RepositoryItemMarqueeProgressBar>(this, new RepositoryItemMarqueeProgressBar(), () => MarqueeAnimationSpeed = Properties.MarqueeAnimationSpeed);
			link.Apply();
		}

		public event EventHandler EditValueChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItemMarqueeProgressBar Properties
		{
			get { return link.Item; }
		}

		RepositoryItem BaseEdit.Properties
		{
			get { return link.Item; }
		}

		/// <summary>The text shown over the bar.</summary>
		[Bindable(true)]
		public object EditValue
		{
			get { return Text; }
			set
			{
				Text = Convert.ToString(value);
				link.RaiseEditValueChanged(EditValueChanged);
			}
		}

		internal void AttachProperties(RepositoryItem item)
		{
			link.Attach((RepositoryItemMarqueeProgressBar)item);
		}
	}
}
