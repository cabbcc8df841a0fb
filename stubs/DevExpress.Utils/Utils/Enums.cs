// Stand-in for the DevExpress utility library's option enums (DevExpress.Utils), a third-party library
// no registry serves: the values the dictation client (033) sets. Plain enums, so designer resources
// can hold them as strings (EnumConverter reads them back).
namespace DevExpress.Utils
{
	/// <summary>A three-state switch: Default leaves the choice to the owner.</summary>
	public enum DefaultBoolean
	{
		True,
		False,
		Default
	}

	public enum HorzAlignment
	{
		Default,
		Near,
		Center,
		Far
	}

	public enum VertAlignment
	{
		Default,
		Top,
		Center,
		Bottom
	}

	public enum WordWrap
	{
		Default,
		NoWrap,
		Wrap
	}

	public enum Trimming
	{
		Default,
		None,
		Character,
		Word,
		EllipsisCharacter,
		EllipsisWord,
		EllipsisPath
	}

	public enum Locations
	{
		Default,
		Left,
		Top,
		Right,
		Bottom
	}

	public enum FormatType
	{
		None,
		Numeric,
		DateTime,
		Custom
	}

	public enum ToolTipIconType
	{
		None,
		Application,
		Asterisk,
		Error,
		Exclamation,
		Hand,
		Information,
		Question,
		Warning,
		WindLogo
	}
}
