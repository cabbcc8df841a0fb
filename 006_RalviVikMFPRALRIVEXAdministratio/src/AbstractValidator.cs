/*
 * Base for the validators of an administration panel. It holds the panel and a WinForms
 * ErrorProvider that marks individual controls with error text. validate hands off to
 * checkControlsData, which subclasses override; the base version always passes. Helpers check that
 * a control's text parses as an int, long or decimal, and that required text boxes and combo boxes
 * are filled. HasErrors and clearErrors walk the panel's component list, so Panel must be set
 * before either is used.
 */
using System;
using System.Windows.Forms;
using RalviVik.MFP.RALRIVEX.Common.Data;
using RalviVik.MFP.RALRIVEX.GapiWrapper;

namespace RalviVik.MFP.RALRIVEX.Administration
{
	internal abstract class AbstractValidator: IDisposable
	{
		public const int INT_MAX_LENGTH = 7; // max length for numeric
		public const int DECIMAL_MAX_LENGTH = 12; // max length for numeric
		public const int LONG_MAX_LENGTH = 10; // max length for numeric
		public const int PERCENT_MAX_LENGTH = 3; // max length for numeric
		public const int MONTHS_BOX_MAX_LENGTH = 3;
		public const string ZERO_STRING = "0";
		public const string MONEY_FORMAT_STRING = "0.00";
		/// <summary>
		/// Always shows two decimals plus up to ten optional ones: 1.5 gives "1.50" and 1.23456
		/// gives "1.23456".
		/// </summary>
		public const string MONEY_EXACT_FORMAT_STRING = "0.00##########";
		public const string PERCENT_FORMAT_STRING = "0.00";
		/// <summary>
		/// Day, month and four-digit year separated by dots.
		/// </summary>
		public const string DATE_FORMAT_STRING = "dd.MM.yyyy";
	
		private AbstractPanel m_panel;
		private ErrorProvider m_errorProvider;

		public AbstractValidator ()
		{
			m_panel = null;
			// The validator owns this provider and releases it in dispose.
			m_errorProvider = new ErrorProvider ();
		}
		
		public virtual bool validate (bool checkForRequired)
		{
			bool validated = checkControlsData (checkForRequired);
			return validated;
		}

		public virtual AbstractPanel Panel
		{
			get { return m_panel; }
			set { m_panel = value; }
		}

		public void Dispose()
		{
			// dispose(true) releases the provider, then GC.SuppressFinalize tells the runtime no
			// finalization is needed.
			dispose(true);
			GC.SuppressFinalize ( this );
		}
	
		public IXDARELDataSet IXDARELDataSet
		{
			// Read through DataProvider on every access rather than stored in this object.
			get { return DataProvider.IXDARELData; }
		}
		
		public void clearPanelErrors()
		{
			clearErrors ();
		}
		
		#region Protected methods

		protected virtual void attachHandlers ()
		{
		}
		
		protected virtual void detachHandlers ()
		{
		}
		
		protected virtual void dispose(bool disposing)
		{
			if (disposing)
			{
				// The null check and reset make a second Dispose call do nothing.
				if (m_errorProvider != null)
				{
					m_errorProvider.Dispose ();
					m_errorProvider = null;
				}
				m_panel = null;
			}
		}
	
		protected virtual bool checkControlsData (bool checkForRequired)
		{
			return true;
		}

		protected GapiWrapper.GapiWrapper GapiWrapper
		{
			get { return DataProvider.GapiWrapper; }
			set { DataProvider.GapiWrapper = value; }
		}
		
		protected ErrorProvider ErrorProvider
		{
			get { return m_errorProvider; }
		}

		protected bool HasErrors
		{
			get
			{
				// Each component is cast to Control, and the loop returns true at the first
				// control whose error text is non-empty.
				foreach (Control control in Panel.Components.Components)
				{
					string error = m_errorProvider.GetError(control);
					if (error != null && error.Length > 0)
						return true;
				}
				return false;
			}
		}
		
		protected void showErrorMessage ()
		{
			StandardMessageBox.Show 
			(
				Panel,
				Resources.CannotSaveDataValidationError,
				Resources.CannotSaveDataValidationCaption,
				MessageBoxButtons.OK, 
				MessageBoxIcon.Error,
				MessageBoxDefaultButton.Button1 
			);
		}

		protected void checkForDecimal (Control control)
		{
			if (control == null)
			{
				return;
			}
			
			if (! isDecimal(control.Text))
			{
				// Invalid text is replaced by "0" before the control is flagged, so "12x" ends up
				// as "0" with an error mark.
				control.Text = ZERO_STRING;
				ErrorProvider.SetError (control, Resources.FoldersTabPage); // dummy assignment
			}
		}
		
		protected void checkForInteger (Control control)
		{
			if (control == null)
			{
				return;
			}
			
			if (! isInt(control.Text))
			{
				control.Text = ZERO_STRING;
				ErrorProvider.SetError (control, Resources.FoldersTabPage); // dummy assignment
			}
		}

		protected void checkForLong (Control control)
		{
			if (control == null)
			{
				return;
			}
			
			if (! isLong(control.Text))
			{
				control.Text = ZERO_STRING;
				ErrorProvider.SetError (control, Resources.FoldersTabPage); // dummy assignment
			}
		}
		
		protected void checkForRequired(Control control)
		{
			if (control == null)
			{
				return;
			}
			
			
			if (control is TextBox)
			{
				TextBox textBox = (TextBox) control;
				// The trimmed text is written back, so "   " becomes empty and is flagged.
				// Controls that are neither text boxes nor StandardComboBox pass unchecked.
				textBox.Text = textBox.Text.Trim();
				if (textBox.Text == string.Empty)
				{
					ErrorProvider.SetError (textBox, Resources.MissingValue);
				}
			}
			else if (control is StandardComboBox)
			{
				StandardComboBox comboBox = (StandardComboBox) control;
				if (comboBox.SelectedComboBoxItem == null)
				{
					ErrorProvider.SetError (comboBox, Resources.MissingValue);
				}
			}
		}

		protected bool isInt (string intText)
		{
			try
			{
				// Only FormatException is caught, so out-of-range text such as "99999999999"
				// throws OverflowException to the caller. Parsing uses the current culture.
				int.Parse (intText);
				return true;
			}
			catch (FormatException)
			{
				return false;
			}
		}
		
		protected bool isDecimal (string decimalText)
		{
			try
			{
				decimal.Parse (decimalText);
				return true;
			}
			catch (FormatException)
			{
				return false;
			}
		}

		protected bool isDateTime (string dateTimeText)
		{
			try
			{
				DateTime.Parse (dateTimeText);
				return true;
			}
			catch (FormatException)
			{
				return false;
			}
		}
		
		protected bool isLong (string intText)
		{
			try
			{
				long.Parse (intText);
				return true;
			}
			catch (FormatException)
			{
				return false;
			}
		}
		
		protected void clearErrors ()
		{
			// After dispose the provider is null, so clearing does nothing.
			if (m_errorProvider == null)
			{
				return;
			}
			foreach (Control item in m_panel.Components.Components)
			{
				m_errorProvider.SetError (item, String.Empty);
			}
		}
		
		protected int getIntValue(TextBox input)
		{
			string text = input.Text;
			try
			{
				// Unlike isInt, any exception, overflow included, yields 0 here.
				return int.Parse(text);		
			}
			catch
			{
				return 0;
			}
		}
		#endregion
	}
}
