/*
 * Forms the base for binders that attach an AbstractPanel to the object identified by a Guid and
 * check the panel's input. bindData records the Guid and calls the setMaxLength hook while layout
 * is suspended. storeInCache reports the result of the checkControlsData hook. The protected
 * helpers parse control text and mark bad or missing values on one shared ErrorProvider, which
 * HasErrors then queries. unbindData detaches handlers, clears the panel's errors and forgets the
 * Guid. Dispose releases the ErrorProvider and unbinds.
 */
using System;
using System.Data;
using System.Windows.Forms;

using RalviVik.MFP.RALRIVEX.GapiWrapper;
using RalviVik.MFP.RALRIVEX.Common.Data;


namespace RalviVik.MFP.RALRIVEX.Administration
{
	internal abstract class AbstractDataBinder : IDisposable
	{
        public const int INT_MAX_LENGTH    = 7;
        public const int DECIMAL_MAX_LENGTH = 12;
        public const int LONG_MAX_LENGTH   = 10;
        public const int PERCENT_MAX_LENGTH = 3;
        public const int MONTHS_BOX_MAX_LENGTH = 3; 

        public const string ZERO_STRING = "0"; 
		public const string MONEY_FORMAT_STRING   = "0.00";
        /// <summary>
        /// Always shows at least two decimals and up to twelve, so 3.5 shows as "3.50" and 3.125 as
        /// "3.125".
        /// </summary>
        public const string MONEY_EXACT_FORMAT_STRING = "0.00##########";
		public const string PERCENT_FORMAT_STRING = "0.00";
		public const string DATE_FORMAT_STRING    = "dd.MM.yyyy";

		private AbstractPanel m_panel;
		private Guid m_objectGuid;
		private ErrorProvider m_errorProvider;
            
		public AbstractDataBinder()
		{
			m_panel = null;
			m_objectGuid = Guid.Empty;

			m_errorProvider = new ErrorProvider();
		}

		public virtual bool storeInCache(bool checkForRequired)
		{
            return checkControlsData(checkForRequired);
		}

		/// <summary>
		/// The base version does not call attachHandlers. Layout is resumed with false, so no
		/// layout pass is forced here.
		/// </summary>
		public virtual void bindData(Guid objectGuid)
		{
			Panel.SuspendLayout();
			m_objectGuid = objectGuid;

			setMaxLength();

			Panel.Refresh();
			Panel.ResumeLayout(false);
		}

		public void bindData()
		{
			bindData(Guid.Empty);
		}

		public virtual void unbindData()
		{
			detachHandlers();
			clearErrors();
		
			m_objectGuid = Guid.Empty;
		}
		
		public virtual AbstractPanel Panel
		{
			set { m_panel = value; }
			get { return m_panel; }
		}

		public Guid ObjectGuid
		{
			get { return m_objectGuid; }
		}

		public IXDARELDataSet IXDARELDataSet
		{
			get { return DataProvider.IXDARELData; }
		}
			
		public void Dispose()
		{
			dispose(true);
			GC.SuppressFinalize(this);
		}


		protected virtual void attachHandlers()
		{
		}

		protected virtual void detachHandlers()
		{
		}

		/// <summary>
		/// The ErrorProvider is released before unbindData. That is safe because unbindData clears
		/// errors through the panel, not through this provider.
		/// </summary>
		protected virtual void dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_errorProvider != null)
				{
					m_errorProvider.Dispose();
					m_errorProvider = null;
				}

				unbindData();

				m_panel = null;
			}
		}

		protected virtual void setMaxLength()
		{
		}

        protected virtual bool checkControlsData(bool checkForRequired)
        {
            return true;
        }


		protected RalviVik.MFP.RALRIVEX.GapiWrapper.GapiWrapper GapiWrapper
		{
			get { return DataProvider.GapiWrapper; }
			set { DataProvider.GapiWrapper = value; }
		}

		protected ErrorProvider ErrorProvider
		{
			get { return m_errorProvider; }
		}

		/// <summary>
		/// Returns true as soon as any control in the panel's component collection has non-empty
		/// error text on this binder's ErrorProvider.
		/// </summary>
		protected bool HasErrors
		{
			get
			{
				foreach (Control control in Panel.Components.Components)
				{
					string error = m_errorProvider.GetError(control);
					if (error != null && error.Length > 0)
						return true;
				}

				return false;
			}
		}


		protected void showErrorMessage()
		{
			StandardMessageBox.Show(Panel,
									Resources.CannotSaveDataValidationError,
                                    Resources.CannotSaveDataValidationCaption,
									MessageBoxButtons.OK,
									MessageBoxIcon.Error,
									MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// Invalid text is replaced by "0" and the control is flagged, so "12x" becomes "0" with an
		/// error shown next to it. Null controls are ignored.
		/// </summary>
		protected void checkForDecimal(Control control)
		{
			if (control == null) return;

			if (!isDecimal(control.Text))
			{
				control.Text = ZERO_STRING;
				ErrorProvider.SetError(control, Resources.FoldersTabPage);
			}
		}
		protected void checkForInteger(Control control)
		{
			if (control == null) return;
			
			if (!isInt(control.Text))
			{
				control.Text = ZERO_STRING;
				ErrorProvider.SetError(control, Resources.FoldersTabPage);
			}
		}
		protected void checkForLong(Control control)
		{
			if (control == null) return;

			if (!isLong(control.Text))
			{
				control.Text = ZERO_STRING;
				ErrorProvider.SetError(control, Resources.FoldersTabPage);
			}
		}
		/// <summary>
		/// Trimmed text is written back into the TextBox, so "  a " is stored as "a" and whitespace
		/// alone counts as missing. Only TextBox and StandardComboBox are checked, and other
		/// controls pass silently.
		/// </summary>
		protected void checkForRequired(Control control)
		{
			if (control == null) return;

			if (control is TextBox)
			{				
				TextBox textBox = (TextBox)control;
                
				textBox.Text = textBox.Text.Trim();
				if (textBox.Text == string.Empty)
					ErrorProvider.SetError(textBox, Resources.MissingValue);
			}
			else if (control is StandardComboBox)
			{
				StandardComboBox comboBox = (StandardComboBox)control;
				if (comboBox.SelectedComboBoxItem == null)
					ErrorProvider.SetError(comboBox, Resources.MissingValue);
			}
		}
		
		/// <summary>
		/// Only FormatException is caught, so null or out-of-range text throws the exception from
		/// Parse. For example, "99999999999" throws an OverflowException.
		/// </summary>
		protected bool isInt(string intText)
		{
			try
			{
				int.Parse(intText);
				return true;
			}
			catch (FormatException)
			{
				return false;
			}
		}
		
		protected bool isDecimal(string decimalText)
		{
			try
			{
				decimal.Parse(decimalText);
				return true;
			}
			catch (FormatException)
			{
				return false;
			}
		}
		
		protected bool isDateTime(string dateTimeText)
		{
			try
			{
				DateTime.Parse(dateTimeText);
				return true;
			}
			catch (FormatException)
			{
				return false;
			}
		}

		protected bool isLong(string intText)
		{
			try
			{
				long.Parse(intText);
				return true;
			}
			catch (FormatException)
			{
				return false;
			}
		}
		
		protected void clearErrors()
		{
            if (m_panel == null)
                return;
            
            m_panel.clearErrors();
		}

		/// <summary>
		/// Unlike isInt, any unparsable or out-of-range text yields 0 and never throws.
		/// </summary>
		protected int getIntValue(TextBox input)
		{
			int result;

			if (int.TryParse(input.Text, out result))
				return result;

			return 0;
		}
		
		/// <summary>
		/// Commits a pending cell edit in the grid into the current DataRowView, and then into its
		/// DataRow. Nothing happens when there is no grid source, no binding context or no current
		/// row (position below zero).
		/// </summary>
		protected void endCurrentEdit(DataGridView grid)
		{
			if (grid == null || grid.DataSource == null || grid.BindingContext == null)
				return;

			CurrencyManager currencyManager = (grid.BindingContext[grid.DataSource] as CurrencyManager);
			if ((currencyManager == null) || (currencyManager.Position < 0))
				return;
				
			DataRowView dataRowView = (currencyManager.Current as DataRowView);
			if (dataRowView != null)
			{	
				dataRowView.BeginEdit();
				grid.EndEdit();
				dataRowView.EndEdit();
			}
		}
	}
}
