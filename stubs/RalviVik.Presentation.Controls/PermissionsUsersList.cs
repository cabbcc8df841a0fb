// Stand-in for PermissionsUsersList of the maker's WPF presentation controls (RalviVik.Presentation.Controls), which
// can't be had: the list of the workflow's controllers and designers in the permissions dialog; the dialog places it and sets nothing on it.
using System.Windows.Controls;

namespace RalviVik.Presentation.Controls
{
	public class PermissionsUsersList : UserControl
	{
	}
}
