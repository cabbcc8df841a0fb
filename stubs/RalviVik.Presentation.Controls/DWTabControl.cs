// Stand-in for DWTabControl of the maker's WPF presentation controls (RalviVik.Presentation.Controls), which
// can't be had: the tab control of the designer's task wizards and workflow dialog (a plain WPF TabControl).
using System.Windows.Controls;

namespace RalviVik.Presentation.Controls
{
	public class DWTabControl : TabControl
	{
	}
}
