// Stand-in for option enums of the DevExpress editors library (DevExpress.XtraEditors), a third-party
// library no registry serves: the values the dictation client (033) sets.
namespace DevExpress.XtraEditors
{
	/// <summary>Where a label's image sits beside its text.</summary>
	public enum ImageAlignToText
	{
		None,
		LeftTop,
		LeftCenter,
		LeftBottom,
		RightTop,
		RightCenter,
		RightBottom,
		TopLeft,
		TopCenter,
		TopRight,
		BottomLeft,
		BottomCenter,
		BottomRight
	}

	/// <summary>Where a data navigator's button texts are shown.</summary>
	public enum NavigatorButtonsTextLocation
	{
		None,
		Center,
		Begin,
		End
	}

	/// <summary>Which way a label's line runs.</summary>
	public enum LabelLineOrientation
	{
		Default,
		Horizontal,
		Vertical
	}

	/// <summary>Where a label draws its line.</summary>
	public enum LineLocation
	{
		Default,
		Left,
		Right,
		Top,
		Bottom,
		Center
	}

	/// <summary>Something that gives editors a shared look (a layout control, a style controller).</summary>
	public interface IStyleController
	{
		DevExpress.Utils.AppearanceObject Appearance { get; }
	}
}
