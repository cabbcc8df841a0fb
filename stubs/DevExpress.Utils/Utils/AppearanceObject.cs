// Stand-in for the DevExpress appearance objects (DevExpress.Utils.AppearanceObject, AppearanceOptions,
// TextOptions), a third-party library no registry serves: plain objects carrying the colours, font, image
// and text layout a control is given; every change raises Changed so the owner can apply it.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils
{
	public class AppearanceObject
	{
		private Font font;
		private Color foreColor = Color.Empty;
		private Color backColor = Color.Empty;
		private Color backColor2 = Color.Empty;
		private Color borderColor = Color.Empty;
		private Image image;
		private LinearGradientMode gradientMode = LinearGradientMode.Horizontal;
		private ContentAlignment imageAlign = ContentAlignment.MiddleCenter;

		public AppearanceObject()
		{
			Options = new AppearanceOptions(this);
			TextOptions = new TextOptions(this);
		}

		/// <summary>Raised when any value changes.</summary>
		public event EventHandler Changed;

		public AppearanceOptions Options { get; private set; }

		public TextOptions TextOptions { get; private set; }

		public Font Font
		{
			get { return font; }
			set { font = value; Options.SetUse(ref Options.useFont, value != null); }
		}

		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; Options.SetUse(ref Options.useForeColor, !value.IsEmpty); }
		}

		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; Options.SetUse(ref Options.useBackColor, !value.IsEmpty); }
		}

		public Color BackColor2
		{
			get { return backColor2; }
			set { backColor2 = value; OnChanged(); }
		}

		public Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; Options.SetUse(ref Options.useBorderColor, !value.IsEmpty); }
		}

		public Image Image
		{
			get { return image; }
			set { image = value; Options.SetUse(ref Options.useImage, value != null); }
		}

		public ContentAlignment ImageAlign
		{
			get { return imageAlign; }
			set { imageAlign = value; OnChanged(); }
		}

		public LinearGradientMode GradientMode
		{
			get { return gradientMode; }
			set { gradientMode = value; OnChanged(); }
		}

		/// <summary>The font to draw with: this appearance's when it is used, else the given default (else the system's).</summary>
		public Font GetFont(Font defaultFont = null)
		{
			return Options.UseFont && font != null ? font : defaultFont ?? System.Windows.Forms.Control.DefaultFont;
		}

		public Color GetForeColor(Color defaultColor)
		{
			return Options.UseForeColor && !foreColor.IsEmpty ? foreColor : defaultColor;
		}

		internal void OnChanged()
		{
			var handler = Changed;
			if(handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}

	/// <summary>Which values of an appearance are in force.</summary>
	public class AppearanceOptions
	{
		private readonly AppearanceObject owner;
		internal bool useFont, useForeColor, useBackColor, useBorderColor, useImage, useTextOptions;

		internal AppearanceOptions(AppearanceObject owner)
		{
			this.owner = owner;
		}

		public bool UseFont { get { return useFont; } set { SetUse(ref useFont, value); } }
		public bool UseForeColor { get { return useForeColor; } set { SetUse(ref useForeColor, value); } }
		public bool UseBackColor { get { return useBackColor; } set { SetUse(ref useBackColor, value); } }
		public bool UseBorderColor { get { return useBorderColor; } set { SetUse(ref useBorderColor, value); } }
		public bool UseImage { get { return useImage; } set { SetUse(ref useImage, value); } }
		public bool UseTextOptions { get { return useTextOptions; } set { SetUse(ref useTextOptions, value); } }

		internal void SetUse(ref bool field, bool value)
		{
			field = value;
			owner.OnChanged();
		}
	}

	/// <summary>How an appearance lays out its text.</summary>
	public class TextOptions
	{
		private readonly AppearanceObject owner;
		private HorzAlignment hAlignment;
		private VertAlignment vAlignment;
		private WordWrap wordWrap;
		private Trimming trimming;

		internal TextOptions(AppearanceObject owner)
		{
			this.owner = owner;
		}

		public HorzAlignment HAlignment
		{
			get { return hAlignment; }
			set { hAlignment = value; owner.Options.SetUse(ref owner.Options.useTextOptions, true); }
		}

		public VertAlignment VAlignment
		{
			get { return vAlignment; }
			set { vAlignment = value; owner.Options.SetUse(ref owner.Options.useTextOptions, true); }
		}

		public WordWrap WordWrap
		{
			get { return wordWrap; }
			set { wordWrap = value; owner.Options.SetUse(ref owner.Options.useTextOptions, true); }
		}

		public Trimming Trimming
		{
			get { return trimming; }
			set { trimming = value; owner.Options.SetUse(ref owner.Options.useTextOptions, true); }
		}

		/// <summary>The Windows Forms alignment of these options (top left when nothing is set).</summary>
		public ContentAlignment ToContentAlignment(ContentAlignment defaultAlignment)
		{
			if(!owner.Options.UseTextOptions || (hAlignment == HorzAlignment.Default && vAlignment == VertAlignment.Default))
			{
				return defaultAlignment;
			}
			int column = hAlignment == HorzAlignment.Center ? 1 : hAlignment == HorzAlignment.Far ? 2 : 0;
			int row = vAlignment == VertAlignment.Top ? 0 : vAlignment == VertAlignment.Bottom ? 2 : 1;
			return (ContentAlignment)(1 << (row * 4 + column));
		}
	}
}
