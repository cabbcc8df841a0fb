using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace RalviVik.MFP.RALRIVEX.Administration
{
	/// <summary>
	/// A text box that keeps only text matching its pattern: an input that does not match is undone.
	/// </summary>
	[DesignerCategory( "Code" )]
	public class RegExTextBox : TextBox
	{
		private readonly Regex m_regex ;
		private string m_lastValidText ;

		public RegExTextBox( string pattern )
		{
			m_regex = new Regex( pattern ) ;
			m_lastValidText = string.Empty ;
		}

		protected override void OnTextChanged( System.EventArgs e )
		{
			if( !m_regex.IsMatch( Text ) )
			{
				// setting the text raises this event again with the valid text
				Text = m_lastValidText ;
				SelectionStart = Text.Length ;
				return ;
			}

			m_lastValidText = Text ;
			base.OnTextChanged( e ) ;
		}
	}
}
