// Stand-in for DWTabItem of the maker's WPF presentation controls (RalviVik.Presentation.Controls), which
// can't be had: a tab of DWTabControl (a plain WPF TabItem).
using System.Windows.Controls;

namespace RalviVik.Presentation.Controls
{
	public class DWTabItem : TabItem
	{
	}
}
