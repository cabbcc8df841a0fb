// Stand-in for DWEditConditionControl of the maker's WPF presentation controls (RalviVik.Presentation.Controls), which
// can't be had: the panel the parallel-task wizard shows on its condition tab; the wizard sets nothing on it.
using System.Windows.Controls;

namespace RalviVik.Presentation.Controls
{
	public class DWEditConditionControl : UserControl
	{
	}
}
