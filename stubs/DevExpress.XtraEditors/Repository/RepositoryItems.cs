// Stand-in for the DevExpress editor settings classes (DevExpress.XtraEditors.Repository.RepositoryItem*),
// a third-party library no registry serves: the settings of each editor kind that the dictation client
// (033) sets, and CreateEditor making the matching editor of this stand-in.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemTextEdit : RepositoryItem
	{
		private int maxLength;
		private bool hideSelection = true;

		public RepositoryItemTextEdit()
		{
			Mask = new MaskProperties();
			Mask.Changed += (sender, e) => OnPropertiesChanged();
			AllowNullInput = DefaultBoolean.Default;
		}

		public MaskProperties Mask { get; private set; }

		public int MaxLength
		{
			get { return maxLength; }
			set { maxLength = value; OnPropertiesChanged(); }
		}

		public bool HideSelection
		{
			get { return hideSelection; }
			set { hideSelection = value; OnPropertiesChanged(); }
		}

		public string NullValuePrompt { get; set; }

		public bool NullValuePromptShowForEmptyValue { get; set; }

		/// <summary>Whether Enter validates the editor's value (as leaving it does).</summary>
		public bool ValidateOnEnterKey { get; set; }

		public DefaultBoolean AllowNullInput { get; set; }

		/// <summary>The text shown when the value is empty.</summary>
		public string NullText { get; set; }

		public override BaseEdit CreateEditor()
		{
			var edit = new TextEdit();
			edit.AttachProperties(this);
			return edit;
		}

		public override string GetDisplayText(object editValue)
		{
			if((editValue == null || editValue is DBNull) && NullText != null)
			{
				return RaiseCustomDisplayText(editValue, NullText);
			}
			return base.GetDisplayText(editValue);
		}
	}

	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		private TextEditStyles textEditStyle;

		public RepositoryItemButtonEdit()
		{
			Buttons = new EditorButtonCollection();
		}

		public EditorButtonCollection Buttons { get; private set; }

		/// <summary>Whether the text part takes typing (DisableTextEditor: choose from the list only).</summary>
		public TextEditStyles TextEditStyle
		{
			get { return textEditStyle; }
			set { textEditStyle = value; OnPropertiesChanged(); }
		}
	}

	public class RepositoryItemPopupBase : RepositoryItemButtonEdit
	{
		public RepositoryItemPopupBase()
		{
			PopupSizeable = true;
			ShowDropDown = ShowDropDown.SingleClick;
		}

		public bool PopupSizeable { get; set; }

		public PopupBorderStyles PopupBorderStyle { get; set; }

		public ShowDropDown ShowDropDown { get; set; }

		public int PopupWidth { get; set; }
	}

	public class RepositoryItemComboBox : RepositoryItemPopupBase
	{
		private bool autoComplete = true;

		/// <summary>Whether typing completes the text from the items.</summary>
		public bool AutoComplete
		{
			get { return autoComplete; }
			set { autoComplete = value; OnPropertiesChanged(); }
		}

		public RepositoryItemComboBox()
		{
			Items = new ComboBoxItemCollection();
			Items.Changed += (sender, e) => OnPropertiesChanged();
		}

		public ComboBoxItemCollection Items { get; private set; }

		public override BaseEdit CreateEditor()
		{
			var edit = new ComboBoxEdit();
			edit.AttachProperties(this);
			return edit;
		}
	}

	public class RepositoryItemImageComboBox : RepositoryItemPopupBase
	{
		public RepositoryItemImageComboBox()
		{
			Items = new ImageComboBoxItemCollection();
			Items.Changed += (sender, e) => OnPropertiesChanged();
			TextEditStyle = TextEditStyles.DisableTextEditor;
		}

		public ImageComboBoxItemCollection Items { get; private set; }

		public object SmallImages { get; set; }

		public override BaseEdit CreateEditor()
		{
			var edit = new ImageComboBoxEdit();
			edit.AttachProperties(this);
			return edit;
		}

		/// <summary>The description of the item with the value.</summary>
		public override string GetDisplayText(object editValue)
		{
			var item = Items.GetItem(editValue);
			return item != null ? RaiseCustomDisplayText(editValue, item.Description) : base.GetDisplayText(editValue);
		}
	}

	public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
	{
		private object dataSource;
		private string displayMember = string.Empty;
		private string valueMember = string.Empty;

		public RepositoryItemLookUpEditBase()
		{
			TextEditStyle = TextEditStyles.DisableTextEditor;
			ShowFooter = true;
		}

		public bool ShowFooter { get; set; }

		public object DataSource
		{
			get { return dataSource; }
			set { dataSource = value; OnPropertiesChanged(); }
		}

		public string DisplayMember
		{
			get { return displayMember; }
			set { displayMember = value ?? string.Empty; OnPropertiesChanged(); }
		}

		public string ValueMember
		{
			get { return valueMember; }
			set { valueMember = value ?? string.Empty; OnPropertiesChanged(); }
		}

		/// <summary>The DisplayMember of the data source row whose ValueMember equals the value (NullText when none).</summary>
		public override string GetDisplayText(object editValue)
		{
			object row = GetRowByValue(editValue);
			string text = row != null ? Convert.ToString(GetMember(row, displayMember)) : (editValue == null || editValue is DBNull ? NullText : Convert.ToString(editValue));
			return RaiseCustomDisplayText(editValue, text);
		}

		/// <summary>The data source row whose ValueMember equals the value, or null.</summary>
		public object GetRowByValue(object editValue)
		{
			var list = ListBindingHelper.GetList(dataSource) as IList;
			if(list == null || editValue == null)
			{
				return null;
			}
			foreach(var row in list)
			{
				var value = GetMember(row, valueMember);
				if(Equals(value, editValue) || (value != null && value.ToString() == editValue.ToString()))
				{
					return row;
				}
			}
			return null;
		}

		internal static object GetMember(object row, string member)
		{
			if(string.IsNullOrEmpty(member) || row == null)
			{
				return row;
			}
			var property = TypeDescriptor.GetProperties(row).Find(member, true);
			return property != null ? property.GetValue(row) : null;
		}
	}

	public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
	{
		private int dropDownRows = 7;

		public RepositoryItemLookUpEdit()
		{
			Columns = new LookUpColumnInfoCollection();
			ShowHeader = true;
		}

		/// <summary>The columns of the drop-down list (its Windows Forms list shows the DisplayMember only).</summary>
		public LookUpColumnInfoCollection Columns { get; private set; }

		public bool ShowHeader { get; set; }

		public int DropDownRows
		{
			get { return dropDownRows; }
			set { dropDownRows = value; OnPropertiesChanged(); }
		}

		public override BaseEdit CreateEditor()
		{
			var edit = new LookUpEdit();
			edit.AttachProperties(this);
			return edit;
		}
	}

	public class RepositoryItemDateEdit : RepositoryItemPopupBase
	{
		public RepositoryItemDateEdit()
		{
			VistaTimeProperties = new RepositoryItemTimeEdit();
			VistaDisplayMode = DefaultBoolean.Default;
			VistaEditTime = DefaultBoolean.Default;
		}

		/// <summary>The settings of the time part, used when VistaEditTime is set.</summary>
		public RepositoryItemTimeEdit VistaTimeProperties { get; private set; }

		public DefaultBoolean VistaDisplayMode { get; set; }

		/// <summary>Whether the time of day is edited along with the date.</summary>
		public DefaultBoolean VistaEditTime { get; set; }

		public override BaseEdit CreateEditor()
		{
			var edit = new DateEdit();
			edit.AttachProperties(this);
			return edit;
		}
	}

	public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
	{
		public override BaseEdit CreateEditor()
		{
			var edit = new TimeEdit();
			edit.AttachProperties(this);
			return edit;
		}
	}

	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		private decimal minValue;
		private decimal maxValue;
		private bool isFloatValue = true;

		/// <summary>The lowest value; with MaxValue 0 as well there is no limit.</summary>
		public decimal MinValue
		{
			get { return minValue; }
			set { minValue = value; OnPropertiesChanged(); }
		}

		public decimal MaxValue
		{
			get { return maxValue; }
			set { maxValue = value; OnPropertiesChanged(); }
		}

		/// <summary>Whether fractions are taken (else whole numbers only).</summary>
		public bool IsFloatValue
		{
			get { return isFloatValue; }
			set { isFloatValue = value; OnPropertiesChanged(); }
		}

		public override BaseEdit CreateEditor()
		{
			var edit = new SpinEdit();
			edit.AttachProperties(this);
			return edit;
		}
	}

	public class RepositoryItemMemoEdit : RepositoryItemTextEdit
	{
		/// <summary>The number of lines the editor shows in a grid cell (0: as many as fit).</summary>
		public int LinesCount { get; set; }

		public override BaseEdit CreateEditor()
		{
			var edit = new MemoEdit();
			edit.AttachProperties(this);
			return edit;
		}
	}

	public class RepositoryItemRichTextEdit : RepositoryItemTextEdit
	{
		public int MaxHeight { get; set; }

		public override BaseEdit CreateEditor()
		{
			var edit = new RichTextEdit();
			edit.AttachProperties(this);
			return edit;
		}
	}

	public class RepositoryItemCheckEdit : RepositoryItem
	{
		private string caption = string.Empty;

		public string Caption
		{
			get { return caption; }
			set { caption = value ?? string.Empty; OnPropertiesChanged(); }
		}

		public override BaseEdit CreateEditor()
		{
			var edit = new CheckEdit();
			edit.AttachProperties(this);
			return edit;
		}
	}

	public class RepositoryItemRadioGroup : RepositoryItem
	{
		public RepositoryItemRadioGroup()
		{
			Items = new RadioGroupItemCollection();
			Items.Changed += (sender, e) => OnPropertiesChanged();
		}

		public RadioGroupItemCollection Items { get; private set; }

		public override BaseEdit CreateEditor()
		{
			var edit = new RadioGroup();
			edit.AttachProperties(this);
			return edit;
		}
	}

	public enum ScrollThumbStyle
	{
		Rectangle,
		ArrowDownRight
	}

	public class RepositoryItemTrackBar : RepositoryItem
	{
		private int minimum;
		private int maximum = 10;
		private int tickFrequency = 1;

		public int Minimum
		{
			get { return minimum; }
			set { minimum = value; OnPropertiesChanged(); }
		}

		public int Maximum
		{
			get { return maximum; }
			set { maximum = value; OnPropertiesChanged(); }
		}

		public int TickFrequency
		{
			get { return tickFrequency; }
			set { tickFrequency = value; OnPropertiesChanged(); }
		}

		public ScrollThumbStyle ScrollThumbStyle { get; set; }

		public override BaseEdit CreateEditor()
		{
			var edit = new TrackBarControl();
			edit.AttachProperties(this);
			return edit;
		}
	}

	public class RepositoryItemZoomTrackBar : RepositoryItemTrackBar
	{
		/// <summary>The value at the middle of the bar.</summary>
		public int Middle { get; set; }

		public override BaseEdit CreateEditor()
		{
			var edit = new ZoomTrackBarControl();
			edit.AttachProperties(this);
			return edit;
		}
	}

	public class RepositoryItemColorPickEdit : RepositoryItemPopupBase
	{
		private Color automaticColor = Color.Black;

		/// <summary>The colour shown and given for the "automatic" choice (an empty EditValue).</summary>
		public Color AutomaticColor
		{
			get { return automaticColor; }
			set { automaticColor = value; OnPropertiesChanged(); }
		}

		public override BaseEdit CreateEditor()
		{
			var edit = new ColorPickEdit();
			edit.AttachProperties(this);
			return edit;
		}

		public override string GetDisplayText(object editValue)
		{
			return editValue is Color ? RaiseCustomDisplayText(editValue, ((Color)editValue).Name) : base.GetDisplayText(editValue);
		}
	}

	public class RepositoryItemFontEdit : RepositoryItemPopupBase
	{
		public RepositoryItemFontEdit()
		{
			TextEditStyle = TextEditStyles.DisableTextEditor;
		}

		public override BaseEdit CreateEditor()
		{
			var edit = new FontEdit();
			edit.AttachProperties(this);
			return edit;
		}
	}

	public class RepositoryItemPictureEdit : RepositoryItem
	{
		public override BaseEdit CreateEditor()
		{
			var edit = new PictureEdit();
			edit.AttachProperties(this);
			return edit;
		}
	}

	public class RepositoryItemProgressBar : RepositoryItem
	{
		public override BaseEdit CreateEditor()
		{
			var edit = new ProgressBarControl();
			edit.AttachProperties(this);
			return edit;
		}
	}

	public class RepositoryItemMarqueeProgressBar : RepositoryItem
	{
		private int marqueeAnimationSpeed = 100;

		public int MarqueeAnimationSpeed
		{
			get { return marqueeAnimationSpeed; }
			set { marqueeAnimationSpeed = value; OnPropertiesChanged(); }
		}

		public override BaseEdit CreateEditor()
		{
			var edit = new MarqueeProgressBarControl();
			edit.AttachProperties(this);
			return edit;
		}
	}
}
