using System.Windows.Controls;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
	/// <summary>
	/// Base for prefill source pages. Subclasses override ClearPrefillValue, and the base version
	/// does nothing.
	/// </summary>
	public class BasePrefillSourcePage : UserControl
	{
		#region Public Methods

		/// <summary>
		/// Executes ClearPrefillValue method.
		/// </summary>
		public void TriggerClearPrefill()
		{
			this.ClearPrefillValue();
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Clears the prefilled values
		/// </summary>
		protected virtual void ClearPrefillValue()
		{

		}
		#endregion
	}
}
