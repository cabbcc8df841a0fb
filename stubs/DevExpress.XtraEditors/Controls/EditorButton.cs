// Stand-in for the DevExpress editor buttons (DevExpress.XtraEditors.Controls.EditorButton), a third-party
// library no registry serves: the buttons a button editor or drop-down editor carries. The Windows Forms
// control under each editor draws its own drop-down and spin buttons, so the kinds are only carried.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
	public class EditorButton
	{
		public EditorButton()
			: this(ButtonPredefines.Combo)
		{
		}

		public EditorButton(ButtonPredefines kind)
		{
			Kind = kind;
		}

		public ButtonPredefines Kind { get; set; }
	}

	public class EditorButtonCollection : Collection<EditorButton>
	{
		public void AddRange(EditorButton[] buttons)
		{
			foreach(var button in buttons)
			{
				Add(button);
			}
		}
	}
}
