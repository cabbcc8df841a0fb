/*
 * A WPF two-list picker for assignees. The left list (ItemsForSelection) holds candidates and the
 * right list (Selected) holds chosen entries, and radio buttons switch the entry kind between
 * users, roles, substitution rules and variables. When the data context is the assign-to view
 * model, its collections and current choice are copied into dependency properties, and LoadView
 * then fills the sub-list combo and the candidate list. Every move or filter rebuilds both
 * collections as new instances and reapplies the search text. The loaded flag stops
 * RadioButton_Checked from acting while LoadView or UpdateItemsForSelection is rewriting that
 * state.
 */
namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Input;

	using RalviVik.BPW.DesignerResources.Resources;
	using RalviVik.BPW.Infrastructure;
	using RalviVik.BusinessProcessWorkflow.Designer.Common.Enums;
	using RalviVik.Help;
	using RalviVik.WorkflowManager.Help;
	using RalviVik.WorkflowManager.Infrastructure;
	using RalviVik.WorkflowManager.Infrastructure.ViewModel.ExpertSearchOrdering;

	public partial class AssignToSelectionList
	{
		/// <summary>
		/// False until LoadView finishes and again while UpdateItemsForSelection runs.
		/// RadioButton_Checked returns early while it is false, so radio buttons checked from code
		/// (SetRadionButtonChecked) do not reset the lists or the selection.
		/// </summary>
		private bool loaded;

		/// <summary>
		/// The item that MoveFromLeftToRight moves. SelectSingle_Click points it at a neighbouring
		/// candidate after each move.
		/// </summary>
		public static readonly DependencyProperty SelectionLeftTabProperty = DependencyProperty.Register("SelectionLeftTab", typeof(object), typeof(AssignToSelectionList), new UIPropertyMetadata(null));
		
		/// <summary>
		/// The item that MoveFromRightToLeft moves back. DeSelectSingle_Click can point it at
		/// another chosen entry afterwards.
		/// </summary>
		public static readonly DependencyProperty SelectionRightTabProperty = DependencyProperty.Register("SelectionRightTab", typeof(object), typeof(AssignToSelectionList), new UIPropertyMetadata(null));

		/// <summary>
		/// The default is the enum's default value; SelectionType is set from the model
		/// before it is read.
		/// </summary>
		public static readonly DependencyProperty SelectionTypeProperty = DependencyProperty.Register("SelectionType", typeof(SelectionTypeEnum), typeof(AssignToSelectionList), new UIPropertyMetadata(default(SelectionTypeEnum)));
		
		/// <summary>
		/// Defaults to null; the constructor and the model supply a list. Code here never changes
		/// the list in place but assigns a copy, which is why FilterSelectedItemsSource must fetch
		/// the default view again after each change.
		/// </summary>
		public static readonly DependencyProperty SelectedProperty = DependencyProperty.Register("Selected", typeof(ArrayList), typeof(AssignToSelectionList), new UIPropertyMetadata(null));
		
		/// <summary>
		/// The candidate list. Every writer assigns a fresh list, and FilterItemsSource derives it
		/// again from the source collection minus Selected.
		/// </summary>
		public static readonly DependencyProperty ItemsForSelectionProperty = DependencyProperty.Register("ItemsForSelection", typeof(IEnumerable<object>), typeof(AssignToSelectionList), new UIPropertyMetadata(null, null));

		public static readonly DependencyProperty TxtSearchSelectedTextProperty = DependencyProperty.Register("TxtSearchSelectedText", typeof(string), typeof(AssignToSelectionList), new UIPropertyMetadata(null));

		public static readonly DependencyProperty TxtSearchTextProperty = DependencyProperty.Register("TxtSearchText", typeof(string), typeof(AssignToSelectionList), new UIPropertyMetadata(null));

		/// <summary>
		/// Holds the combo's entries: extended groups for users, substitution lists for rules,
		/// variables for variables, and an empty list for roles.
		/// </summary>
		public static readonly DependencyProperty SubComboItemsProperty = DependencyProperty.Register("SubComboItems", typeof(ArrayList), typeof(AssignToSelectionList), new UIPropertyMetadata(null));

		/// <summary>
		/// This default empty list is a single instance shared by every control until the property
		/// is set. It keeps ToArray calls in LoadView and UpdateItemsForSelection from failing on
		/// null.
		/// </summary>
		public static readonly DependencyProperty ExtendedGroupsProperty = DependencyProperty.Register("ExtendedGroups", typeof(IEnumerable<DWExtendedGroup>), typeof(AssignToSelectionList), new UIPropertyMetadata(new List<DWExtendedGroup>()));

		public static readonly DependencyProperty RolesProperty = DependencyProperty.Register("Roles", typeof(IEnumerable<DWRole>), typeof(AssignToSelectionList), new UIPropertyMetadata(new List<DWRole>()));

		public static readonly DependencyProperty SubstitutionListsProperty = DependencyProperty.Register("SubstitutionLists", typeof(IEnumerable<DWSubstitutionList>), typeof(AssignToSelectionList), new UIPropertyMetadata(new List<DWSubstitutionList>()));

		/// <summary>
		/// Identifies the current sub-list: a group or substitution list ID as a string, or a
		/// variable's Name. Roles and an empty group or list set it to Guid.Empty as a string.
		/// </summary>
		public static readonly DependencyProperty SelectionTypeIDProperty = DependencyProperty.Register("SelectionTypeID", typeof(string), typeof(AssignToSelectionList), new UIPropertyMetadata(null));

		/// <summary>
		/// Defaults to true until the model's IsReadOnly is copied in.
		/// </summary>
		public static readonly DependencyProperty ReadOnlyModeProperty = DependencyProperty.Register("ReadOnlyMode", typeof(bool), typeof(AssignToSelectionList), new UIPropertyMetadata(true));

		public static readonly DependencyProperty VariablesProperty = DependencyProperty.Register("Variables", typeof(IEnumerable<DWVariable>), typeof(AssignToSelectionList), new UIPropertyMetadata(new List<DWVariable>()));

		public AssignToSelectionList()
		{
			// InitializeComponent must run first, because SetComboBoxTriggers reads the style of
			// cmbSubstLists, which is created by the markup.
			InitializeComponent();
			this.Selected = new ArrayList();
			this.SetComboBoxTriggers();
		}

		public object SelectionRightTab
		{
			get
			{
				return this.GetValue(AssignToSelectionList.SelectionRightTabProperty);
			}

			set
			{
				this.SetValue(AssignToSelectionList.SelectionRightTabProperty, value);
			}
		}

		public SelectionTypeEnum SelectionType
		{
			get
			{
				return (SelectionTypeEnum)this.GetValue(AssignToSelectionList.SelectionTypeProperty);
			}

			set
			{
				this.SetValue(AssignToSelectionList.SelectionTypeProperty, value);
			}
		}

		public ArrayList Selected
		{
			get
			{
				return (ArrayList)this.GetValue(AssignToSelectionList.SelectedProperty);
			}

			set
			{
				this.SetValue(AssignToSelectionList.SelectedProperty, value);				
			}
		}

		protected ArrayList SubComboItems
		{
			get
			{
				return (ArrayList)this.GetValue(AssignToSelectionList.SubComboItemsProperty);
			}
			
			set
			{
				this.SetValue(AssignToSelectionList.SubComboItemsProperty, value);
			}
		}

		public IEnumerable<object> ItemsForSelection
		{
			get
			{
				return (IEnumerable<object>)this.GetValue(AssignToSelectionList.ItemsForSelectionProperty);
			}

			set
			{
				this.SetValue(AssignToSelectionList.ItemsForSelectionProperty, value);
			}
		}

		public IEnumerable<DWExtendedGroup> ExtendedGroups
		{
			get
			{
				return (IEnumerable<DWExtendedGroup>)this.GetValue(AssignToSelectionList.ExtendedGroupsProperty);
			}
			
			set
			{
				this.SetValue(AssignToSelectionList.ExtendedGroupsProperty, value);
			}
		}

		public IEnumerable<DWRole> Roles
		{
			get
			{
				return (IEnumerable<DWRole>)this.GetValue(AssignToSelectionList.RolesProperty);
			}

			set
			{
				this.SetValue(AssignToSelectionList.RolesProperty, value);
			}
		}

		public IEnumerable<DWSubstitutionList> SubstitutionLists
		{
			get
			{
				return (IEnumerable<DWSubstitutionList>)this.GetValue(AssignToSelectionList.SubstitutionListsProperty);
			}

			set
			{
				this.SetValue(AssignToSelectionList.SubstitutionListsProperty, value);
			}
		}

		public IEnumerable<DWVariable> Variables
		{
			get
			{
				return (IEnumerable<DWVariable>)this.GetValue(AssignToSelectionList.VariablesProperty);
			}

			set
			{
				this.SetValue(AssignToSelectionList.VariablesProperty, value);
			}
		}

		public string SelectionTypeID
		{
			get
			{
				return (string)this.GetValue(AssignToSelectionList.SelectionTypeIDProperty);
			}

			set
			{
				this.SetValue(AssignToSelectionList.SelectionTypeIDProperty, value);
			}
		}

		public bool ReadOnlyMode
		{
			get
			{
				return (bool)this.GetValue(AssignToSelectionList.ReadOnlyModeProperty);
			}
	
			set
			{
				this.SetValue(AssignToSelectionList.ReadOnlyModeProperty, value);
			}
		}

		public string TxtSearchText
		{
			get
			{
				return (string)this.GetValue(AssignToSelectionList.TxtSearchTextProperty);
			}
		
			set
			{
				this.SetValue(AssignToSelectionList.TxtSearchTextProperty, value);
			}
		}

		public string TxtSearchSelectedText
		{
			get
			{
				return (string)this.GetValue(AssignToSelectionList.TxtSearchSelectedTextProperty);
			}
			
			set
			{
				this.SetValue(AssignToSelectionList.TxtSearchSelectedTextProperty, value);
			}
		}

		public object SelectionLeftTab
		{
			get
			{
				return this.GetValue(AssignToSelectionList.SelectionLeftTabProperty);
			}

			set
			{
				this.SetValue(AssignToSelectionList.SelectionLeftTabProperty, value);
			}
		}

		/// <summary>
		/// Copies the model's collections and current choice into the control. Any data context
		/// that is not an AssignToContentViewModel is ignored and leaves the properties as they
		/// were.
		/// </summary>
		protected void SelectUserList_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this.DataContext == null)
			{
				return;
			}

			var model = this.DataContext as Forms.AssignToActivity.AssignToContentViewModel;
			
			if (model == null)
			{
				return;
			}

			this.Variables = model.GlobalVariables;
			this.Roles = model.Roles;			
			this.SubstitutionLists = model.SubstitutionLists;
			// SelectionType is set before the radio button is checked. If the control is already
			// loaded, checking it runs RadioButton_Checked, which reads this value and may replace
			// Selected before the model's entries are assigned below.
			this.SelectionType = model.AssignToEntriesType;
			// Throws ArgumentOutOfRangeException for any type other than the four handled kinds.
			this.SetRadionButtonChecked(this.SelectionType);
			this.SelectionTypeID = model.SelectionTypeID.ToString();
			this.Selected = model.AssignToEntries;
			this.ReadOnlyMode = model.IsReadOnly;
		}
		
		/// <summary>
		/// Brings the combo and both lists in line with SelectionType and SelectionTypeID. It
		/// clears a stale combo choice when nothing is selected, then sets the display path, picks
		/// the combo entry, and calls UpdateItemsForSelection. Setting the combo's selection can
		/// fire cmbSubstLists_SelectionChanged, which may clear Selected, so the list is captured
		/// first and restored at the end.
		/// </summary>
		public void LoadView()
		{
			this.loaded = false;

			if (this.Selected == null || this.Selected.Count == 0)
			{
				// Avoids a needless assignment, since each change of index raises
				// SelectionChanged.
				if (this.cmbSubstLists.SelectedIndex != -1)
				{
					this.cmbSubstLists.SelectedIndex = -1;
				}			
			}

			// Must run before the combo is filled, so that items display by Name, or by
			// DisplayName for variables.
			this.ChangeDisplayMemberPath();
			ArrayList listSelected = this.Selected;
			
			switch (this.SelectionType)
			{
				case SelectionTypeEnum.User:
					if (!string.IsNullOrEmpty(this.SelectionTypeID))
					{
						this.SubComboItems = new ArrayList(this.ExtendedGroups.ToArray());	
						// IDs are compared as strings. If no group's ID.ToString() equals
						// SelectionTypeID, FirstOrDefault yields null and nothing is selected.
						this.cmbSubstLists.SelectedItem = this.ExtendedGroups.Where(x => x.ID.ToString() == this.SelectionTypeID).ToList().FirstOrDefault();
					}
					else
					{
						this.SubComboItems = new ArrayList(this.ExtendedGroups.ToArray());
						this.cmbSubstLists.SelectedItem = this.SubComboItems.IndexOf(this.ExtendedGroups.FirstOrDefault(gr => gr.IsPublic));
					}

					break;
				case SelectionTypeEnum.SubstitutionRule:
					if (!string.IsNullOrEmpty(this.SelectionTypeID))
					{
						this.SubComboItems = new ArrayList(this.SubstitutionLists.ToArray());
						this.cmbSubstLists.SelectedItem = this.SubstitutionLists.Where(x => x.ID.ToString() == this.SelectionTypeID).ToList().FirstOrDefault();
					}
					else
					{
						this.SubComboItems = new ArrayList(this.SubstitutionLists.ToArray());
						// With no stored ID the first list is chosen. Its SelectionChanged then
						// records that list's ID in SelectionTypeID and loads its rules.
						this.cmbSubstLists.SelectedItem = this.SubstitutionLists.FirstOrDefault();
					}
					
					break;
				case SelectionTypeEnum.Variable:
					if (!string.IsNullOrEmpty(this.SelectionTypeID))
					{
						this.SubComboItems = new ArrayList(this.Variables.ToArray());
						// Variables are matched by Name, not ID. There is no default branch here;
						// UpdateItemsForSelection below selects index 0 if nothing is chosen.
						this.cmbSubstLists.SelectedItem = this.Variables.Where(x => x.Name == this.SelectionTypeID).ToList().FirstOrDefault();
					}
					
					break;
			}

			this.UpdateItemsForSelection(this.SelectionType);
			// Restores the entries captured before the combo and candidate lists were rebuilt.
			this.Selected = listSelected;
			this.loaded = true;			
		}

		/// <summary>
		/// Sets SelectionType and rebuilds the combo items. It then either fills the candidates
		/// from the combo's current value, or picks a default combo index whose SelectionChanged
		/// fills them. The loaded flag is cleared for the duration so radio handlers ignore the
		/// intermediate state.
		/// </summary>
		public void UpdateItemsForSelection(SelectionTypeEnum selectionType, bool check = false)
		{
			this.loaded = false;
			this.SelectionType = selectionType;
			
		    switch (selectionType)
			{
				case SelectionTypeEnum.User:
					{
						this.SubComboItems = new ArrayList(this.ExtendedGroups.ToArray());

						if (this.cmbSubstLists != null && this.cmbSubstLists.SelectedValue != null)
						{
							var selectedGroup = (DWExtendedGroup)this.cmbSubstLists.SelectedValue;
							// Candidates are the chosen group's users, sorted by name.
							this.ItemsForSelection = selectedGroup.RalviVikUsers.OrderBy(sr => sr.Name).ToList();
						}
						else if (this.cmbSubstLists != null && this.SubComboItems.Count > 0 && this.cmbSubstLists.SelectedValue == null)
						{
							// Chooses the first public group. If there is none, IndexOf(null)
							// returns -1 and the combo is left empty.
							int index = this.SubComboItems.IndexOf(this.ExtendedGroups.FirstOrDefault(g => g.IsPublic));
							this.cmbSubstLists.SelectedIndex = (this.SubComboItems.Count > 0) ? index : -1;
						}
						else if (this.cmbSubstLists != null && this.SubComboItems.Count == 0 && this.cmbSubstLists.SelectedValue == null && this.IsLoaded)
						{
							this.ItemsForSelection = new List<object>();
							this.SelectionTypeID = Guid.Empty.ToString();
						}
						else
						{
							this.ItemsForSelection = new List<object>();
						}

						break;
					}

				// Roles have no sub-list: the combo is emptied, the ID reset, and all roles become
				// candidates. The style from SetComboBoxTriggers hides the combo while the Role
				// button is checked.
				case SelectionTypeEnum.Role:
					{
						this.SubComboItems = new ArrayList();
						this.SelectionTypeID = Guid.Empty.ToString();
						this.cmbSubstLists.SelectedItem = null;
						this.ItemsForSelection = this.Roles.OrderBy(r => r.Name).ToList();
						break;
					}

				case SelectionTypeEnum.SubstitutionRule:
					this.SubComboItems = new ArrayList(this.SubstitutionLists.ToArray());						
						
					if (this.cmbSubstLists != null && this.cmbSubstLists.SelectedValue != null)
					{
						var selectedSubstitutionRule = (DWSubstitutionList)this.cmbSubstLists.SelectedValue;
						this.ItemsForSelection = selectedSubstitutionRule.Rules.OrderBy(sr => sr.Name).ToList();							
					}
					else if (this.cmbSubstLists != null && this.SubComboItems.Count > 0 && this.cmbSubstLists.SelectedValue == null && this.IsLoaded)
					{
						// Only runs once the control IsLoaded. Selecting index 0 fires
						// SelectionChanged, which loads the first list's rules; before loading,
						// the else branch leaves an empty candidate list.
						this.cmbSubstLists.SelectedIndex = (this.SubComboItems.Count > 0) ? 0 : -1;
					}
					else if (this.cmbSubstLists != null && this.SubComboItems.Count == 0 && this.cmbSubstLists.SelectedValue == null && this.IsLoaded)
					{
						this.ItemsForSelection = new List<object>();
						this.SelectionTypeID = Guid.Empty.ToString();
					}
					else
					{
						this.ItemsForSelection = new List<object>();
					}

					break;
				case SelectionTypeEnum.Variable:
					// Only the combo is prepared here. ItemsForSelection is not changed for
					// variables, and picking an entry only stores the variable's Name as
					// SelectionTypeID.
					this.SubComboItems = new ArrayList(this.Variables.ToArray());

					if (this.cmbSubstLists != null)
					{
						// Selects the first variable when nothing is selected, or when the
						// selected value renders as an empty string after load; -1 when there are
						// no variables.
						if (this.cmbSubstLists.SelectedValue == null || (string.IsNullOrEmpty(this.cmbSubstLists.SelectedValue.ToString()) && this.IsLoaded))
						{
							this.cmbSubstLists.SelectedIndex = (this.SubComboItems.Count > 0) ? 0 : -1; 
						}
					}

					break;
			}

			this.loaded = true;
		}

		private void SelectUserList_Loaded(object sender, RoutedEventArgs e)
		{
			// Runs LoadView after the data context properties have been copied in.
			this.LoadView();
		}

		/// <summary>
		/// Wraps the combo's existing style in one whose DataTrigger collapses the combo while the
		/// element named Role is checked. cmbSubstLists_SelectionChanged ignores a combo that is
		/// not Visible.
		/// </summary>
		private void SetComboBoxTriggers()
		{
			var dt = new DataTrigger
						 {
							 Binding = new Binding("IsChecked")
							                         {
							                             ElementName = "Role"
							                         },
                             Value = true
						 };
			dt.Setters.Add(new Setter(VisibilityProperty, Visibility.Collapsed));
			var st = new Style { BasedOn = this.cmbSubstLists.Style, TargetType = typeof(ComboBox) };
			st.Triggers.Add(dt);
			this.cmbSubstLists.Style = st;
		}

		/// <summary>
		/// Moves the highlighted candidate, then highlights the item now at its old index, or the
		/// first item if that index ran off the end. Example: [A, B, C] with B (index 1) moved
		/// becomes [A, C], so C is highlighted; with C (index 2) moved it becomes [A, B], and since
		/// 2 is greater than 1, A is highlighted.
		/// </summary>
		private void SelectSingle_Click(object sender, RoutedEventArgs e)
		{
			if (this.SelectionLeftTab != null)
			{
				// The index is taken in the filtered list, and MoveFromLeftToRight refilters, so
				// the new highlight follows the visible order.
				int indexOfM = this.ItemsForSelection.ToList().IndexOf(this.SelectionLeftTab);
				this.MoveFromLeftToRight();
				if (this.ItemsForSelection.Any())
				{
					if (indexOfM < this.ItemsForSelection.Count())
					{
						this.SelectionLeftTab = this.ItemsForSelection.ToList()[indexOfM];
					}

					if (indexOfM > this.ItemsForSelection.Count() - 1)
					{
						this.SelectionLeftTab = this.ItemsForSelection.ToList()[0];
					}					
				}
			}
		}
		
		private void SelectAll_Click(object sender, RoutedEventArgs e)
		{	
			// Brings ItemsForSelection in line with the source minus Selected and the current left
			// search before it is copied.
			this.FilterItemsSource();

			var tempSel = new ArrayList(this.Selected);
			var tempCol = new List<object>(this.ItemsForSelection);
			switch (this.SelectionType)
			{
				case SelectionTypeEnum.User:
					tempCol = new List<object>();
					// The comparison is case-insensitive through ToLower, and a null search
					// becomes empty, which every name contains. For variables no case applies, so
					// the whole candidate list is added.
					foreach (var u in this.ItemsForSelection.Where(u => (u as DWUser).Name.ToLower().Contains((this.TxtSearchText ?? string.Empty).ToLower())))
					{
						tempCol.Add(u);
					}
					
					break;
				case SelectionTypeEnum.Role:
					tempCol = new List<object>();
					foreach (var u in this.ItemsForSelection.Where(u => (u as DWRole).Name.ToLower().Contains((this.TxtSearchText ?? string.Empty).ToLower())))
					{
						tempCol.Add(u);
					}
					
					break;
				case SelectionTypeEnum.SubstitutionRule:
					tempCol = new List<object>();
					foreach (var u in this.ItemsForSelection.Where(u => (u as DWSubstitutionRule).Name.ToLower().Contains((this.TxtSearchText ?? string.Empty).ToLower())))
					{
						tempCol.Add(u);
					}
					
					break;
			}		

			tempSel.AddRange(tempCol);
			this.Selected = tempSel;
			// Refiltering after the add leaves no candidate that matches the search, since all of
			// them are now in Selected.
			this.FilterItemsSource();
			this.FilterSelectedItemsSource();
		}
		
		/// <summary>
		/// Keeps only chosen entries whose names do not contain the right-hand search text, so only
		/// entries matching the search are removed. Example: Selected [Ann, Bob] with search "an"
		/// keeps Bob. An empty or null search matches every name and clears the list. For variables
		/// the whole list is kept.
		/// </summary>
		private void DeSelectAll_Click(object sender, RoutedEventArgs e)
		{
			var selectionTemporary = new List<object>(this.Selected.ToArray());
			switch (this.SelectionType)
			{
				case SelectionTypeEnum.User:
					selectionTemporary = new List<object>();
					foreach (var u in this.Selected.ToArray().Where(u => !(u as DWUser).Name.ToLower().Contains((this.TxtSearchSelectedText ?? string.Empty).ToLower())))
					{
						selectionTemporary.Add(u);
					}
					
					break;
				case SelectionTypeEnum.Role:
					selectionTemporary = new List<object>();
					foreach (var u in this.Selected.ToArray().Where(u => !(u as DWRole).Name.ToLower().Contains((this.TxtSearchSelectedText ?? string.Empty).ToLower())))
					{
						selectionTemporary.Add(u);
					}

					break;
				case SelectionTypeEnum.SubstitutionRule:
					selectionTemporary = new List<object>();
					foreach (var u in this.Selected.ToArray().Where(u => !(u as DWSubstitutionRule).Name.ToLower().Contains((this.TxtSearchSelectedText ?? string.Empty).ToLower())))
					{
						selectionTemporary.Add(u);
					}
					
					break;
			}

			// Selected is replaced before the refilters so FilterItemsSource returns the removed
			// entries to the candidates.
			this.Selected = new ArrayList(selectionTemporary);
			this.FilterSelectedItemsSource();
			this.FilterItemsSource();
		}

		private void DeSelectSingle_Click(object sender, RoutedEventArgs e)
		{
			if (this.SelectionRightTab == null)
			{	
				return;
			}

			// The entry's position in the chosen list, used afterwards to pick which entry to
			// highlight next.
			int indexOf = this.Selected.IndexOf(this.SelectionRightTab);
			this.MoveFromRightToLeft();
			var tempCol = new List<object>(this.Selected.ToArray());
			switch (this.SelectionType)
			{
				case SelectionTypeEnum.User:
					tempCol = new List<object>();
					foreach (var u in tempCol.Where(u => (u as DWUser).Name.ToLower().Contains(this.TxtSearchSelectedText.ToLower())))
					{
						tempCol.Add(u);
					}

					break;
				case SelectionTypeEnum.Role:
					tempCol = new List<object>();
					foreach (var u in tempCol.Where(u => (u as DWRole).Name.ToLower().Contains(this.TxtSearchSelectedText.ToLower())))
					{
						tempCol.Add(u);
					}

					break;
				case SelectionTypeEnum.SubstitutionRule:
					tempCol = new List<object>();
					foreach (var u in tempCol.Where(u => (u as DWSubstitutionRule).Name.ToLower().Contains(this.TxtSearchSelectedText.ToLower())))
					{
						tempCol.Add(u);
					}
					
					break;
			}

			// When tempCol holds entries, the highlight moves to the entry at the old position, or
			// to the first entry if that position is past the end.
			if (tempCol.Count > 0)
			{
				if (indexOf < tempCol.Count)
				{
					this.SelectionRightTab = tempCol[indexOf];
				}

				if (indexOf > tempCol.Count - 1)
				{
					this.SelectionRightTab = tempCol[0];
				}
			}				
		}
		
		/// <summary>
		/// Moves the highlighted candidate without picking a new highlight, unlike
		/// SelectSingle_Click.
		/// </summary>
		private void ctrItemList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (this.SelectionLeftTab != null)
			{
				this.MoveFromLeftToRight();
			}
		}

		private void ctrSelected_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (this.SelectionRightTab != null)
			{
				this.MoveFromRightToLeft();
			}
		}

		/// <summary>
		/// Removes the highlighted candidate from a copy of the candidates, appends it to a copy of
		/// Selected, and assigns both copies. Selected must be assigned before FilterItemsSource,
		/// which rebuilds the candidates from the source and drops anything already in Selected.
		/// </summary>
		private void MoveFromLeftToRight()
		{
			var tempCol = new List<object>(this.ItemsForSelection);
			if (this.SelectionLeftTab != null)
			{
				tempCol.Remove(this.SelectionLeftTab);
			}

			// Guards against a null Selected left by a model whose entries are null.
			if (this.Selected == null)
			{
				this.Selected = new ArrayList();
			}

			var tempSel = new ArrayList(this.Selected);
			if (this.SelectionLeftTab != null)
			{
				tempSel.Add(this.SelectionLeftTab);
			}

			this.Selected = tempSel;
			this.ItemsForSelection = new List<object>(tempCol);
			this.FilterSelectedItemsSource();
			this.FilterItemsSource();
		}
		
		/// <summary>
		/// Moves the highlighted chosen entry to the end of the candidate list. FilterItemsSource
		/// then rebuilds the candidates from the source, so for users, roles and rules the entry
		/// ends up back in name order rather than at the end.
		/// </summary>
		private void MoveFromRightToLeft()
		{
			var tempSel = new List<object>(this.Selected.ToArray());
			if (this.SelectionRightTab != null)
			{
				tempSel.Remove(this.SelectionRightTab);
			}

			var tempCol = new List<object>(this.ItemsForSelection.ToList());
			if (this.SelectionRightTab != null)
			{
				tempCol.Add(this.SelectionRightTab);
			}

			this.ItemsForSelection = new List<object>(tempCol);
			this.Selected = new ArrayList(tempSel);
			this.FilterSelectedItemsSource();
			this.FilterItemsSource();
		}
		
		/// <summary>
		/// Both search boxes share this handler, which dispatches on the box's name. The left
		/// search recomputes the candidate list through FilterItemsSource and leaves tb null, so
		/// the method returns early. The right search puts a predicate on the default view of
		/// Selected, which hides entries without changing the list.
		/// </summary>
		private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			ICollectionView tb = null;
            string filterText = string.Empty;
			var txb = (TextBox)sender;
			switch (txb.Name)
			{
				case "txtSearch":
					{
						this.TxtSearchText = txb.Text;
						filterText = this.TxtSearchText;
						this.FilterItemsSource();
						break;
					}
				case "txtSearchSelected":
					{
						// The view belongs to the current Selected instance. After Selected is
						// replaced, FilterSelectedItemsSource has to reapply the predicate.
						tb =  CollectionViewSource.GetDefaultView(this.Selected);
						this.TxtSearchSelectedText = txb.Text;
						filterText = this.TxtSearchSelectedText;
						break;
					}
			}

			if (tb == null)
			{
				return;
			}

			switch (this.SelectionType)
			{
				case SelectionTypeEnum.User:
					// A case-insensitive substring match on Name. The cast assumes every entry has
					// the current type, which RadioButton_Checked keeps by clearing mismatched
					// selections.
					tb.Filter = obj => ((DWUser)obj).Name.ToLower().Contains(filterText.ToLower());
					break;
				case SelectionTypeEnum.Role:
					tb.Filter = obj => ((DWRole)obj).Name.ToLower().Contains(filterText.ToLower());
					break;
				case SelectionTypeEnum.SubstitutionRule:
					tb.Filter = obj => ((DWSubstitutionRule)obj).Name.ToLower().Contains(filterText.ToLower());
					break;
			}
		}

		/// <summary>
		/// Handles only a visible combo with an item chosen. It stores the sub-list's identity in
		/// SelectionTypeID and loads that group's users or that list's rules, sorted by name, as
		/// candidates.
		/// </summary>
		private void cmbSubstLists_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			var comboBox = (ComboBox)sender;
			if (comboBox.SelectedItem != null && comboBox.Visibility == Visibility.Visible)
			{
				object selected = comboBox.SelectedItem;
				var name = string.Empty;
				switch (this.SelectionType)
				{
					case SelectionTypeEnum.SubstitutionRule:
						this.SelectionTypeID = (selected as DWSubstitutionList).ID.ToString();
						name = (selected as DWSubstitutionList).Name;
						// Looks the list up by the ID just stored from the selected item, so it
						// finds that item provided it is in SubstitutionLists.
						this.ItemsForSelection = this.SubstitutionLists.First(s => s.ID.ToString() == this.SelectionTypeID).Rules.OrderBy(sr => sr.Name).ToList();
						break;
					case SelectionTypeEnum.User:
						this.SelectionTypeID = (selected as DWExtendedGroup).ID.ToString();
						name = (selected as DWExtendedGroup).Name;
						this.ItemsForSelection = this.ExtendedGroups.First(s => s.ID.ToString() == this.SelectionTypeID).RalviVikUsers.OrderBy(sr => sr.Name).ToList();
						break;
					case SelectionTypeEnum.Variable:
						this.SelectionTypeID = ((DWVariable)selected).Name;
						break;
				}

				// Clears Selected when the combo's Text is non-empty and differs from the new
				// entry's name, so entries from another group or list are dropped. Changing
				// variables never clears it.
				if (!string.IsNullOrEmpty(comboBox.Text) && comboBox.Text != name && this.SelectionType != SelectionTypeEnum.Variable)
				{
					this.Selected = new ArrayList();
				}
			}

			// Both search texts are reset on every selection change, including ones the check
			// above skipped.
			this.TxtSearchText = string.Empty;
			this.TxtSearchSelectedText = string.Empty;
		}

		/// <summary>
		/// Puts the right-hand search predicate on the default view of the current Selected
		/// instance. With empty search text it returns before setting any filter.
		/// </summary>
		private void FilterSelectedItemsSource()
		{
			ICollectionView tb = CollectionViewSource.GetDefaultView(this.Selected);
			var filterText = this.TxtSearchSelectedText;

			if (tb == null || string.IsNullOrEmpty(filterText))
			{
				return;
			}

			switch (this.SelectionType)
			{
				case SelectionTypeEnum.User:
					tb.Filter = obj => ((DWUser)obj).Name.ToLower().Contains(filterText.ToLower());
					break;
				case SelectionTypeEnum.Role:
					tb.Filter = obj => ((DWRole)obj).Name.ToLower().Contains(filterText.ToLower());
					break;
				case SelectionTypeEnum.SubstitutionRule:
					tb.Filter = obj => ((DWSubstitutionRule)obj).Name.ToLower().Contains(filterText.ToLower());
					break;
			}
		}

		/// <summary>
		/// Derives the candidates from the source: the chosen group's users, all roles, or the
		/// chosen list's rules, each sorted by name. It then removes entries already in Selected
		/// and applies the left search. Example: roles Admin, Clerk, Editor with Selected [Clerk]
		/// and search "ed" give [Editor]. Variables have no case here and get an empty list.
		/// </summary>
		private void FilterItemsSource()
		{
		  var tempCol = new List<object>();
			switch (this.SelectionType)
			{
				case SelectionTypeEnum.User:
					if (this.cmbSubstLists.SelectedValue != null)
					{
						var selectedGroup = (DWExtendedGroup)this.cmbSubstLists.SelectedValue;
						if (selectedGroup != null)
						{							
							tempCol = new List<object>(selectedGroup.RalviVikUsers.OrderBy(sr => sr.Name));
						}
					}

                   break;
				case SelectionTypeEnum.Role:
					tempCol = new List<object>(this.Roles.OrderBy(r => r.Name));
					break;
				case SelectionTypeEnum.SubstitutionRule:
					if (this.cmbSubstLists.SelectedValue != null)
					{
						var selectedSubstitutionRule = (DWSubstitutionList)this.cmbSubstLists.SelectedValue;
						if (selectedSubstitutionRule != null)
						{							
							tempCol = new List<object>(selectedSubstitutionRule.Rules.OrderBy(sr => sr.Name));
						}
					}
					else
					{
						tempCol = new List<object>();
					}

				   break;
			}

			// Contains and Remove use the objects' equality, so a chosen entry is removed only if
			// it equals a source item.
			foreach (object u in this.Selected)
			{
				if (tempCol.Contains(u))
				{
					tempCol.Remove(u);
				}
			}

			// Assigned before the search filter so an empty search returns the unfiltered
			// remainder.
			this.ItemsForSelection = tempCol;

			if (string.IsNullOrEmpty(this.TxtSearchText))
			{
				return;
			}

			switch (this.SelectionType)
			{
				case SelectionTypeEnum.User:
					this.ItemsForSelection = tempCol.Where(u => (u as DWUser).Name.ToLower().Contains(this.TxtSearchText.ToLower())).ToList();
					break;
				case SelectionTypeEnum.Role:
					this.ItemsForSelection = tempCol.Where(u => (u as DWRole).Name.ToLower().Contains(this.TxtSearchText.ToLower())).ToList();
					break;
				case SelectionTypeEnum.SubstitutionRule:
					this.ItemsForSelection = tempCol.Where(u => (u as DWSubstitutionRule).Name.ToLower().Contains(this.TxtSearchText.ToLower())).ToList();
					break;
			}
		}

		/// <summary>
		/// Opens the help topic for substitution rule lists. A missing topic shows a message box,
		/// while any other exception propagates.
		/// </summary>
		private void Hyperlink_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				DWHelp.Open(Topics.WFDesigner_Subst_rules_lists);
			}
			catch (HelpNotFoundException)
			{
				MessageBox.Show(WfDesignerLanguages.NoHelpText);
			}
		}

		/// <summary>
		/// Variables are displayed in the combo by DisplayName and all other kinds by Name.
		/// </summary>
		private void ChangeDisplayMemberPath()
		{
			switch (this.SelectionType)
			{
				case SelectionTypeEnum.Variable:
					this.cmbSubstLists.DisplayMemberPath = "DisplayName";
					break;

				default:
					this.cmbSubstLists.DisplayMemberPath = "Name";
					break;
			}
		}

		/// <summary>
		/// Runs only after loading. It clears both searches, maps the button's name to a type,
		/// rebuilds the combo and candidates, and then empties Selected when its first entry is not
		/// of the new type. Example: switching from users to roles with Selected [a DWUser] clears
		/// it. Only the first entry is tested.
		/// </summary>
		private void RadioButton_Checked(object sender, RoutedEventArgs e)
		{
            if (!this.loaded)
            {
                return;
            }
            
            this.TxtSearchText = string.Empty;
			this.TxtSearchSelectedText = string.Empty;
			this.SetSelectionType(((RadioButton)e.OriginalSource).Name);
			this.ChangeDisplayMemberPath();
			this.UpdateItemsForSelection(this.SelectionType);			
			if (this.Selected == null)
			{
				this.Selected = new ArrayList();
			}

			if (this.Selected.Count != 0 && this.Selected.ToArray().ElementAtOrDefault(0) != null)
			{
				if ((this.SelectionType == SelectionTypeEnum.User && !(this.Selected.ToArray().ElementAtOrDefault(0) is DWUser))
					|| (this.SelectionType == SelectionTypeEnum.Role && !(this.Selected.ToArray().ElementAtOrDefault(0) is DWRole))
					|| (this.SelectionType == SelectionTypeEnum.SubstitutionRule && !(this.Selected.ToArray().ElementAtOrDefault(0) is DWSubstitutionRule))
					|| (this.SelectionType == SelectionTypeEnum.Variable && !(this.Selected.ToArray().ElementAtOrDefault(0) is DWVariable)))
				{
					this.Selected = new ArrayList();
				}
			}
		}
		
		/// <summary>
		/// The radio button named Parameter maps to Variable. An unknown name leaves SelectionType
		/// unchanged.
		/// </summary>
		private void SetSelectionType(string type)
		{
			switch (type)
			{
				case "SubstitutionRule":
					this.SelectionType = SelectionTypeEnum.SubstitutionRule;
					break;
				case "User":
					this.SelectionType = SelectionTypeEnum.User;
					break;
				case "Role":
					this.SelectionType = SelectionTypeEnum.Role;
					break;
				case "Parameter":
					this.SelectionType = SelectionTypeEnum.Variable;
					break;
			}
		}

		/// <summary>
		/// Checks the radio button for a type; its Checked handler runs only once loaded is true.
		/// </summary>
		private void SetRadionButtonChecked(SelectionTypeEnum type)
		{
			switch (type)
			{
				case SelectionTypeEnum.SubstitutionRule:
					this.SubstitutionRule.IsChecked = true;
					break;
				case SelectionTypeEnum.User:
					this.User.IsChecked = true;
					break;
				case SelectionTypeEnum.Role:
					this.Role.IsChecked = true;
					break;
				case SelectionTypeEnum.Variable:
					this.Parameter.IsChecked = true;
					break;
				default:
					throw new ArgumentOutOfRangeException("type");
			}
		}
	}
}
