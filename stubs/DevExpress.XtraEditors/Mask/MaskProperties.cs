// Stand-in for the DevExpress editor masks (DevExpress.XtraEditors.Mask), a third-party library no
// registry serves: the mask settings an editor carries. A masked text editor checks its text against
// EditMask with these rules (see TextEdit.IsMaskMatch).
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace DevExpress.XtraEditors.Mask
{
	public enum MaskType
	{
		None,
		DateTime,
		DateTimeAdvancingCaret,
		Numeric,
		RegEx,
		Regular,
		Simple,
		Custom
	}

	public enum AutoCompleteType
	{
		None,
		Default,
		Strong,
		Optimistic
	}

	public class MaskProperties
	{
		private string editMask = string.Empty;
		private MaskType maskType;

		public MaskProperties()
		{
			PlaceHolder = '_';
			SaveLiteral = true;
			ShowPlaceHolders = true;
			IgnoreMaskBlank = true;
			AutoComplete = AutoCompleteType.Default;
		}

		/// <summary>Raised when EditMask or MaskType changes.</summary>
		public event EventHandler Changed;

		public string EditMask
		{
			get { return editMask; }
			set { editMask = value ?? string.Empty; OnChanged(); }
		}

		public MaskType MaskType
		{
			get { return maskType; }
			set { maskType = value; OnChanged(); }
		}

		public AutoCompleteType AutoComplete { get; set; }

		public bool BeepOnError { get; set; }

		public bool IgnoreMaskBlank { get; set; }

		public char PlaceHolder { get; set; }

		public bool SaveLiteral { get; set; }

		public bool ShowPlaceHolders { get; set; }

		public bool UseMaskAsDisplayFormat { get; set; }

		/// <summary>
		/// Whether the text fits the mask: a regular expression for RegEx/Regular masks, a number for
		/// Numeric, a date/time in the EditMask's format for DateTime; other kinds and an empty mask
		/// accept any text. A blank text passes when IgnoreMaskBlank is set.
		/// </summary>
		public bool IsMatch(string text)
		{
			if(string.IsNullOrEmpty(text))
			{
				return IgnoreMaskBlank;
			}
			if(string.IsNullOrEmpty(editMask))
			{
				return true;
			}
			switch(maskType)
			{
				case MaskType.RegEx:
				case MaskType.Regular:
					return Regex.IsMatch(text, "^(?:" + editMask + ")$");
				case MaskType.Numeric:
					decimal number;
					return decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out number);
				case MaskType.DateTime:
				case MaskType.DateTimeAdvancingCaret:
					DateTime date;
					return DateTime.TryParseExact(text, editMask, CultureInfo.CurrentCulture, DateTimeStyles.None, out date)
						|| DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date);
				default:
					return true;
			}
		}

		private void OnChanged()
		{
			var handler = Changed;
			if(handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
