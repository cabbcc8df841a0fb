// Stand-in for the buttons of the maker's WPF control library (RalviVik.Wpf.Controls), which can't be had:
// FontIconButton (a dialog button) and MessageBoxTitleButton (the small title-bar button of the
// designer's dialogs: help "?", add/remove, move arrows). Both are plain WPF buttons.
using System.Windows.Controls;

namespace RalviVik.Wpf.Controls
{
	public class FontIconButton : Button
	{
	}

	public class MessageBoxTitleButton : Button
	{
	}
}
