/*
 * User control for building an expression by picking variables, form fields, table fields, FC
 * fields or operators from data grids in a popup. Each click on a row appends that item's text to
 * the Expression dependency property. The host sets the dependency properties. The Show flags are
 * read when the data context changes, and they decide which tabs are visible and which one is
 * selected. The variables grid is refilled each time the popup button gains focus, merging
 * Variables with the form fields that can be converted.
 */
using RalviVik.BPW.Infrastructure;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using System;
using System.Activities.Presentation.Model;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.VisualBasic.Activities;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
	/// <summary>
	/// Interaction logic for VariablesPickerControl.xaml
	/// </summary>
	public partial class VariablesPickerControl : UserControl
	{
		/// <summary>
		/// These dependency properties use default metadata and have no change callbacks, so
		/// setting a Show flag does not by itself update the tabs; the tabs are only recomputed
		/// when the data context changes.
		/// </summary>
		public static readonly DependencyProperty ExpressionTypeProperty =
			 DependencyProperty.Register("ExpressionType", typeof(Type),
			 typeof(VariablesPickerControl), new UIPropertyMetadata());

		public static readonly DependencyProperty ExpressionProperty =
			DependencyProperty.Register("Expression", typeof(object),
			typeof(VariablesPickerControl), new UIPropertyMetadata());

		public static readonly DependencyProperty OwnerActivityProperty =
			DependencyProperty.Register("OwnerActivity", typeof(ModelItem),
			typeof(VariablesPickerControl), new UIPropertyMetadata());


		public static readonly DependencyProperty ExprOperatorsProperty =
			DependencyProperty.Register("ExprOperators", typeof(List<String>),
			typeof(VariablesPickerControl), new UIPropertyMetadata());

		public static readonly DependencyProperty FormFieldsProperty =
			DependencyProperty.Register("FormFields", typeof(IList<DWFormField>),
			typeof(VariablesPickerControl), new UIPropertyMetadata());


		/// <summary>
		/// Registered as a non-generic IList but exposed below as IList&lt;DWVariable&gt;, so an
		/// assigned value must also implement IList&lt;DWVariable&gt; or the getter's cast fails.
		/// </summary>
		public static readonly DependencyProperty VariablesProperty =
			DependencyProperty.Register("Variables", typeof(IList),
			typeof(VariablesPickerControl), new UIPropertyMetadata());

		public static readonly DependencyProperty TableFieldsProperty =
			DependencyProperty.Register("TableFields", typeof(IList),
			typeof(VariablesPickerControl), new UIPropertyMetadata());

		public static readonly DependencyProperty FCFieldsProperty =
			DependencyProperty.Register("FCFields", typeof(IList),
			typeof(VariablesPickerControl), new UIPropertyMetadata());

		public static readonly DependencyProperty ShowTableFieldsProperty =
			DependencyProperty.Register("ShowTableFields", typeof(bool),
			typeof(VariablesPickerControl), new UIPropertyMetadata());

		public static readonly DependencyProperty ShowFCFieldsProperty =
			DependencyProperty.Register("ShowFCFields", typeof(bool),
			typeof(VariablesPickerControl), new UIPropertyMetadata());

		public static readonly DependencyProperty ShowOperatorsProperty =
			DependencyProperty.Register("ShowOperators", typeof(bool),
			typeof(VariablesPickerControl), new UIPropertyMetadata());

		public static readonly DependencyProperty ShowFormFieldsProperty =
			DependencyProperty.Register("ShowFormFields", typeof(bool),
			typeof(VariablesPickerControl), new UIPropertyMetadata());

		public static readonly DependencyProperty OutputAsExpressionProperty =
			DependencyProperty.Register("OutputAsExpression", typeof(bool),
			typeof(VariablesPickerControl), new UIPropertyMetadata());

		public Type ExpressionType
		{
			get { return (Type)GetValue(ExpressionTypeProperty); }
			set { SetValue(ExpressionTypeProperty, value); }
		}

		public object Expression
		{
			get { return GetValue(ExpressionProperty); }
			set { SetValue(ExpressionProperty, value); }
		}

		public ModelItem OwnerActivity
		{
			get { return (ModelItem)GetValue(OwnerActivityProperty); }
			set { SetValue(OwnerActivityProperty, value); }
		}

		public List<String> ExprOperators
		{
			get { return (List<String>)GetValue(ExprOperatorsProperty); }
			set { SetValue(ExprOperatorsProperty, value); }
		}


		public IList<DWFormField> FormFields
		{
			get { return (IList<DWFormField>)GetValue(FormFieldsProperty); }
			set { SetValue(FormFieldsProperty, value); }
		}

		public IList<DWVariable> Variables
		{
			get { return (IList<DWVariable>)GetValue(VariablesProperty); }
			set { SetValue(VariablesProperty, value); }
		}

		public IList<string> TableFields
		{
			get { return (IList<string>)GetValue(TableFieldsProperty); }
			set { SetValue(TableFieldsProperty, value); }
		}

		public IList<DWVariable> FCFields
		{
			get { return (IList<DWVariable>)GetValue(FCFieldsProperty); }
			set { SetValue(FCFieldsProperty, value); }
		}

		public bool ShowTableFields
		{
			get { return (bool)GetValue(ShowTableFieldsProperty); }
			set { SetValue(ShowTableFieldsProperty, value); }
		}

		public bool ShowFCFields
		{
			get { return (bool)GetValue(ShowFCFieldsProperty); }
			set { SetValue(ShowFCFieldsProperty, value); }
		}

		public bool ShowOperators
		{
			get { return (bool)GetValue(ShowOperatorsProperty); }
			set { SetValue(ShowOperatorsProperty, value); }
		}

		public bool ShowFormFields
		{
			get { return (bool)GetValue(ShowFormFieldsProperty); }
			set { SetValue(ShowFormFieldsProperty, value); }
		}

		public bool OutputAsExpression
		{
			get { return (bool)GetValue(OutputAsExpressionProperty); }
			set { SetValue(OutputAsExpressionProperty, value); }
		}

		public String TheExpressionText = String.Empty;

		public VariablesPickerControl()
		{
			// Default operator list, assigned before InitializeComponent; a host can replace it
			// through the ExprOperators property.
			ExprOperators = new List<String>() { "and", "or", ">", ">=", "<", "<=", "like", "(", ")", "+", "-", "/", "*", "=" };
			this.DataContextChanged += new DependencyPropertyChangedEventHandler(VariablesPickerControl_DataContextChanged);
			InitializeComponent();
		}

		private void VariablesPickerControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// The table and FC field tabs, with their expanders, show only when their flags are
			// true. The FC tab is selected whenever it is visible, and the variables tab only when
			// both of those tabs are hidden.
			this.tiTableFields.Visibility = ShowTableFields ? Visibility.Visible : Visibility.Collapsed;
			this.tiTableFieldsExpander.Visibility = tiTableFields.Visibility;
			this.tiFCFields.Visibility = ShowFCFields ? Visibility.Visible : Visibility.Collapsed;
			this.tiFCFieldsExpander.Visibility = tiFCFields.Visibility;
			this.tiFCFields.IsSelected = (this.tiFCFields.Visibility == Visibility.Visible);
			this.tiVariables.IsSelected = (this.tiTableFields.Visibility == Visibility.Collapsed && this.tiFCFields.Visibility == Visibility.Collapsed );
			this.tiOperators.Visibility = ShowOperators ? Visibility.Visible : Visibility.Collapsed;
            // The Tag is empty when the output is an expression; otherwise it carries the
            // localized Where label.
            this.txtExpression.Tag = this.OutputAsExpression ? string.Empty : BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_LBL_TAG_Where;
        }


        private void btn_Click(object sender, RoutedEventArgs e)
		{
			// The button only opens the popup; the variables grid content is prepared in
			// btn_GotFocus.
			popupControl.IsOpen = true;
		}

		/// <summary>
		/// Appends the selected row's text, chosen by grid name: a variable's Name, the operator
		/// string, or the RalviVikDBName of a table or FC field. For example, "A &gt; " plus a
		/// variable named B gives "A &gt; B". Nothing is appended when no row is selected, and an
		/// unknown grid name appends an empty string.
		/// </summary>
		private void dgVariables_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			DataGrid dg = sender as DataGrid;
			String s = "";
			if (dg.SelectedItem != null)
			{
				if (dg.Name == "dgVariables")
				{
					DWVariable variable = (DWVariable)dg.SelectedItem;
					s = variable.Name;
				}
				else if (dg.Name == "dgOperators")
				{
					s = dg.SelectedItem.ToString();
				}
				else if (dg.Name == "dgTableFields")
				{
					s = ((DataField)dg.SelectedItem).RalviVikDBName.ToString();
				}
				else if (dg.Name == "dgFCFields")
				{
					s = ((DWVariable)dg.SelectedItem).RalviVikDBName.ToString();
				}
				// Null is replaced by an empty string so that the ToString call below does not
				// throw.
				if (Expression == null)
				{
					Expression = "";
				}
				Expression = Expression.ToString() + s;
			}
		}

		private void btn_GotFocus(object sender, RoutedEventArgs e)
		{
			// The list is rebuilt on every focus so the grid reflects the current Variables and
			// FormFields; Variables must not be null, because AddRange throws on null.
			List<DWVariable> combinedvars = new List<DWVariable>();
			combinedvars.AddRange(Variables);
			if (ShowFormFields)
			{
				if (FormFields != null)
				{
					foreach (DWFormField ff in FormFields)
					{
						// Form fields holding users, roles or substitution rules, single or as
						// lists, are excluded; the rest are converted to DWVariable and appended
						// after the variables.
						if(ff.ValueType != typeof(DWUser) &&
							ff.ValueType != typeof(DWRole) &&
							ff.ValueType != typeof(DWSubstitutionRule) &&
							ff.ValueType != typeof(List<DWUser>) &&
							ff.ValueType != typeof(List<DWRole>) &&
							ff.ValueType != typeof(List<DWSubstitutionRule>))
						{
							DWVariable v = Activities.Globals.FormFieldToDWVariable(ff);
							combinedvars.Add(v);
						}
					}
				}
			}
			dgVariables.ItemsSource = combinedvars;
		}


		protected void Validate()
		{
		}

		private void Binding_TargetUpdated(object sender, DataTransferEventArgs e)
		{
		}
	}
}
