// Stand-in for the DevExpress grid view options (DevExpress.XtraGrid.Views.Grid.GridOptions*), a
// third-party library no registry serves: the settings 033 gives its grid views. Editable, the new item
// row, indicator, group panel, row auto height, multi-select, column moving and sorting are in force in
// the GridView; the menus, filter lists and layout settings are kept only.
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridOptionsBehavior
	{
		public bool Editable { get; set; } = true;

		public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;

		public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;

		public bool AutoPopulateColumns { get; set; } = true;

		public bool KeepGroupExpandedOnSorting { get; set; } = true;
	}

	public class GridOptionsCustomization
	{
		public bool AllowColumnMoving { get; set; } = true;

		public bool AllowFilter { get; set; } = true;

		public bool AllowGroup { get; set; } = true;

		public bool AllowSort { get; set; } = true;

		public bool AllowRowSizing { get; set; }
	}

	public class OptionsColumnLayout
	{
		public bool AddNewColumns { get; set; } = true;

		public bool RemoveOldColumns { get; set; } = true;
	}

	public class GridOptionsLayout
	{
		public GridOptionsLayout()
		{
			Columns = new OptionsColumnLayout();
		}

		public OptionsColumnLayout Columns { get; private set; }
	}

	public class GridOptionsMenu
	{
		public bool EnableColumnMenu { get; set; } = true;

		public bool EnableFooterMenu { get; set; } = true;

		public bool EnableGroupPanelMenu { get; set; } = true;

		public bool ShowDateTimeGroupIntervalItems { get; set; } = true;

		public bool ShowGroupSortSummaryItems { get; set; } = true;
	}

	public class GridOptionsSelection
	{
		public bool EnableAppearanceFocusedCell { get; set; } = true;

		public bool UseIndicatorForSelection { get; set; } = true;
	}

	public class GridOptionsFilter
	{
		public bool AllowMRUFilterList { get; set; } = true;

		public bool AllowColumnMRUFilterList { get; set; } = true;
	}

	public class GridOptionsView
	{
		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

		public bool ShowGroupPanel { get; set; } = true;

		public bool ShowIndicator { get; set; } = true;

		public bool ShowAutoFilterRow { get; set; }

		public bool RowAutoHeight { get; set; }

		public bool EnableAppearanceEvenRow { get; set; }

		public bool AutoCalcPreviewLineCount { get; set; }

		public NewItemRowPosition NewItemRowPosition { get; set; }

		public GridAnimationType AnimationType { get; set; }
	}

	public class GridViewAppearances
	{
	}
}
