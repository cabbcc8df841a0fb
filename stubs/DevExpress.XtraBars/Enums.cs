// Stand-in for the DevExpress bars library's enums (DevExpress.XtraBars), a third-party library no registry
// serves: the values the dictation client (033) sets.
using System;

namespace DevExpress.XtraBars
{
	public enum BarItemVisibility
	{
		Always,
		Never,
		OnlyInCustomizing,
		OnlyInRuntime
	}

	public enum BarDockStyle
	{
		None,
		Left,
		Top,
		Right,
		Bottom,
		Standalone
	}

	[Flags]
	public enum BarCanDockStyle
	{
		None = 0,
		Floating = 1,
		Left = 2,
		Top = 4,
		Right = 8,
		Bottom = 16,
		Standalone = 32,
		All = Floating | Left | Top | Right | Bottom | Standalone
	}

	[Flags]
	public enum BarLinkUserDefines
	{
		None = 0,
		Caption = 1,
		Glyph = 2,
		PaintStyle = 4,
		Width = 8
	}

	public enum BarItemPaintStyle
	{
		Standard,
		Caption,
		CaptionInMenu,
		CaptionGlyph
	}
}
