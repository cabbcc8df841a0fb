// Stand-in for option enums of the DevExpress editors (DevExpress.XtraEditors.Controls), a third-party
// library no registry serves: the values the dictation client (033) sets.
namespace DevExpress.XtraEditors.Controls
{
	/// <summary>The kind of an editor button (drop-down arrow, ellipsis, ...).</summary>
	public enum ButtonPredefines
	{
		Glyph,
		Close,
		Right,
		Left,
		Up,
		Down,
		Ellipsis,
		Combo,
		DropDown,
		Plus,
		Minus,
		Delete,
		OK,
		Undo,
		Redo,
		SpinUp,
		SpinDown,
		SpinRight,
		SpinLeft,
		Search,
		Clear
	}

	public enum BorderStyles
	{
		Default,
		NoBorder,
		Simple,
		Flat,
		HotFlat,
		UltraFlat,
		Style3D,
		Office2003
	}

	/// <summary>Whether the text box part of a drop-down editor takes typing.</summary>
	public enum TextEditStyles
	{
		Standard,
		DisableTextEditor,
		HideTextEditor
	}

	public enum ShowDropDown
	{
		Never,
		SingleClick,
		DoubleClick
	}

	public enum PopupBorderStyles
	{
		Default,
		NoBorder,
		Simple,
		Flat,
		Style3D
	}
}
