using System.ComponentModel;
using System.Windows.Forms;

namespace RalviVik.MFP.RALRIVEX.Administration
{
	/// <summary>
	/// A drop down list of ComboBoxItems, selected by their keys.
	/// </summary>
	[DesignerCategory( "Code" )]
	public class StandardComboBox : ComboBox
	{
		public StandardComboBox()
		{
			DropDownStyle = ComboBoxStyle.DropDownList ;
		}

		/// <summary>
		/// The selected item, or null when nothing is selected.
		/// </summary>
		public ComboBoxItem SelectedComboBoxItem
		{
			get { return SelectedItem as ComboBoxItem ; }
		}

		/// <summary>
		/// Selects the item with the given key; an unknown key leaves the selection as it is.
		/// </summary>
		public void selectComboBoxItem( int key )
		{
			foreach( object item in Items )
			{
				ComboBoxItem comboBoxItem = item as ComboBoxItem ;
				if( comboBoxItem != null && comboBoxItem.Key == key )
				{
					SelectedItem = comboBoxItem ;
					return ;
				}
			}
		}
	}

	/// <summary>
	/// An entry of a StandardComboBox: a key and the text shown for it.
	/// </summary>
	public class ComboBoxItem
	{
		private readonly int m_key ;
		private readonly string m_text ;

		public ComboBoxItem( int key, string text )
		{
			m_key = key ;
			m_text = text ;
		}

		public int Key
		{
			get { return m_key ; }
		}

		public override string ToString()
		{
			return m_text ;
		}
	}
}
