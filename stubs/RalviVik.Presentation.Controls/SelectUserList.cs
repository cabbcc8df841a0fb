// Stand-in for SelectUserList of the maker's WPF presentation controls (RalviVik.Presentation.Controls), which
// can't be had: the list the user, role and substitution-rule choices are shown in; the designer places it and sets nothing on it.
using System.Windows.Controls;

namespace RalviVik.Presentation.Controls
{
	public class SelectUserList : UserControl
	{
	}
}
