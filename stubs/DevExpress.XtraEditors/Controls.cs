// Stand-in for the DevExpress plain controls (DevExpress.XtraEditors.LabelControl, SimpleButton,
// PanelControl, GroupControl, XtraForm, XtraUserControl), a third-party library no registry serves: each
// is the Windows Forms control that does its work (Label, Button, Panel, GroupBox, Form, UserControl),
// with an Appearance whose values in force are put on the control and, where 033 sets one, a LookAndFeel
// that is kept.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
	public class LabelControl : Label
	{
		private ImageAlignToText imageAlignToText;
		private bool lineVisible;
		private LabelLineOrientation lineOrientation;
		private LineLocation lineLocation;

		public LabelControl()
		{
			AutoSize = true;
			Appearance = new AppearanceObject();
			Appearance.Changed += (sender, e) => ApplyAppearance();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceObject Appearance { get; private set; }

		/// <summary>
		/// Ignored in this stub. DevExpress applies the style controller's appearance to the label.
		/// </summary>
		public IStyleController StyleController { get; set; }

		/// <summary>Where the image (Appearance.Image) sits beside the text; None draws it behind the text.</summary>
		public ImageAlignToText ImageAlignToText
		{
			get { return imageAlignToText; }
			set
			{
				imageAlignToText = value;
				ApplyImageAlignment();
			}
		}

		/// <summary>Whether a line is drawn beside the text (at LineLocation, running along LineOrientation).</summary>
		public bool LineVisible
		{
			get { return lineVisible; }
			set { lineVisible = value; Invalidate(); }
		}

		public LabelLineOrientation LineOrientation
		{
			get { return lineOrientation; }
			set { lineOrientation = value; Invalidate(); }
		}

		public LineLocation LineLocation
		{
			get { return lineLocation; }
			set { lineLocation = value; Invalidate(); }
		}

		private void ApplyAppearance()
		{
			AppearanceHelper.Apply(this, Appearance);
			if(Appearance.Options.UseImage)
			{
				Image = Appearance.Image;
				ImageAlign = Appearance.ImageAlign;
			}
			ApplyImageAlignment();
		}

		private void ApplyImageAlignment()
		{
			if(imageAlignToText == ImageAlignToText.None || Image == null)
			{
				return;
			}
			string name = imageAlignToText.ToString();
			bool imageLeft = name.StartsWith("Left", StringComparison.Ordinal);
			bool imageRight = name.StartsWith("Right", StringComparison.Ordinal);
			bool imageTop = name.StartsWith("Top", StringComparison.Ordinal);
			ImageAlign = imageLeft ? ContentAlignment.MiddleLeft : imageRight ? ContentAlignment.MiddleRight
				: imageTop ? ContentAlignment.TopCenter : ContentAlignment.BottomCenter;
			TextAlign = imageLeft ? ContentAlignment.MiddleRight : imageRight ? ContentAlignment.MiddleLeft
				: imageTop ? ContentAlignment.BottomCenter : ContentAlignment.TopCenter;
			// The label measures only its text: leave room for the image beside or above it.
			Padding = new Padding(imageLeft ? Image.Width + 4 : 0, imageTop ? Image.Height + 2 : 0,
				imageRight ? Image.Width + 4 : 0, !imageLeft && !imageRight && !imageTop ? Image.Height + 2 : 0);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if(!lineVisible)
			{
				return;
			}
			var area = ClientRectangle;
			bool vertical = lineOrientation == LabelLineOrientation.Vertical;
			using(var pen = new Pen(SystemColors.ControlDark))
			{
				switch(lineLocation)
				{
					case LineLocation.Top:
						e.Graphics.DrawLine(pen, area.Left, area.Top, area.Right, area.Top);
						break;
					case LineLocation.Bottom:
						e.Graphics.DrawLine(pen, area.Left, area.Bottom - 1, area.Right, area.Bottom - 1);
						break;
					case LineLocation.Left:
						e.Graphics.DrawLine(pen, area.Left, area.Top, area.Left, area.Bottom);
						break;
					case LineLocation.Right:
						e.Graphics.DrawLine(pen, area.Right - 1, area.Top, area.Right - 1, area.Bottom);
						break;
					default:
						int middleX = area.Left + area.Width / 2;
						int middleY = area.Top + area.Height / 2;
						if(vertical)
						{
							e.Graphics.DrawLine(pen, middleX, area.Top, middleX, area.Bottom);
						}
						else
						{
							e.Graphics.DrawLine(pen, area.Left, middleY, area.Right, middleY);
						}
						break;
				}
			}
		}
	}

	public class SimpleButton : Button
	{
		public SimpleButton()
		{
			Appearance = new AppearanceObject();
			Appearance.Changed += (sender, e) => AppearanceHelper.Apply(this, Appearance);
			TextImageRelation = TextImageRelation.ImageBeforeText;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceObject Appearance { get; private set; }

		/// <summary>
		/// Ignored in this stub. DevExpress applies the style controller's appearance to the
		/// button.
		/// </summary>
		public IStyleController StyleController { get; set; }
	}

	public class PanelControl : Panel, ISupportInitialize
	{
		private BorderStyles borderStyle;

		public PanelControl()
		{
			Appearance = new AppearanceObject();
			Appearance.Changed += (sender, e) => AppearanceHelper.Apply(this, Appearance);
			LookAndFeel = new UserLookAndFeel();
			base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceObject Appearance { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UserLookAndFeel LookAndFeel { get; private set; }

		/// <summary>The panel's border: NoBorder draws none, Style3D a sunken one, the others a line.</summary>
		public new BorderStyles BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
					: value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D
					: System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}

		public void BeginInit()
		{
			SuspendLayout();
		}

		public void EndInit()
		{
			ResumeLayout();
		}
	}

	/// <summary>A panel with a caption: a Windows Forms GroupBox whose Text is the caption.</summary>
	public class GroupControl : GroupBox, ISupportInitialize
	{
		public void BeginInit()
		{
			SuspendLayout();
		}

		public void EndInit()
		{
			ResumeLayout();
		}
	}

	public class XtraForm : Form
	{
		public XtraForm()
		{
			LookAndFeel = new UserLookAndFeel();
			Appearance = new AppearanceObject();
			Appearance.Changed += (sender, e) => AppearanceHelper.Apply(this, Appearance);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UserLookAndFeel LookAndFeel { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceObject Appearance { get; private set; }
	}

	public class XtraUserControl : UserControl
	{
		public XtraUserControl()
		{
			LookAndFeel = new UserLookAndFeel();
			Appearance = new AppearanceObject();
			Appearance.Changed += (sender, e) => AppearanceHelper.Apply(this, Appearance);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UserLookAndFeel LookAndFeel { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceObject Appearance { get; private set; }
	}
}
