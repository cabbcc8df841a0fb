// Stand-in for the DevExpress filter criteria (DevExpress.Data.Filtering.CriteriaOperator), a third-party
// library no registry serves. A criteria is kept as its text, written like a DataColumn expression
// ("[FileName] <> 'a.xml' AND [FileName] NOT LIKE 'b%'"), so a view filters rows by putting ToString()
// into a DataView's RowFilter.
namespace DevExpress.Data.Filtering
{
	public class CriteriaOperator
	{
		private readonly string text;

		private CriteriaOperator(string text)
		{
			this.text = text;
		}

		/// <summary>The criteria written in the text, or null for an empty text.</summary>
		public static CriteriaOperator Parse(string criteria)
		{
			return string.IsNullOrWhiteSpace(criteria) ? null : new CriteriaOperator(criteria.Trim());
		}

		public override string ToString()
		{
			return text;
		}
	}
}
