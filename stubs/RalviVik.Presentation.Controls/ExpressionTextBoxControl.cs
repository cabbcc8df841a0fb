// Stand-in for ExpressionTextBoxControl of the maker's WPF presentation controls
// (RalviVik.Presentation.Controls), which can't be had, with the two editors it opens and their view
// models: the box that shows where a value is read from (an external database column or a file-cabinet
// field, each with its WHERE clause). Its "..." button opens the editor for the kind of AssignmentData it
// holds, filled from it; the editor's Save closes it. What is saved is taken over by the page hosting the
// control (it listens to the same buttons).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using RalviVik.BPW.Infrastructure;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.Presentation.Controls
{
	public class ExpressionTextBoxControl : UserControl
	{
		public static readonly DependencyProperty ExpressionProperty =
			DependencyProperty.Register("Expression", typeof(string), typeof(ExpressionTextBoxControl), new PropertyMetadata(null));
		public static readonly DependencyProperty AssignmentDataProperty =
			DependencyProperty.Register("AssignmentData", typeof(object), typeof(ExpressionTextBoxControl), new PropertyMetadata(null));
		public static readonly DependencyProperty IsFFVisibleProperty =
			DependencyProperty.Register("IsFFVisible", typeof(bool), typeof(ExpressionTextBoxControl), new PropertyMetadata(true));
		public static readonly DependencyProperty FilterSysVariableProperty =
			DependencyProperty.Register("FilterSysVariable", typeof(bool), typeof(ExpressionTextBoxControl), new PropertyMetadata(false));
		public static readonly DependencyProperty RalviVikDatabaseConnectionSettingProperty =
			DependencyProperty.Register("RalviVikDatabaseConnectionSetting", typeof(List<DWDatabaseConnectionSettings>), typeof(ExpressionTextBoxControl), new PropertyMetadata(null));

		/// <summary>Shows the SELECT statement of the source.</summary>
		public readonly TextBox expressionTxb = new TextBox { IsReadOnly = true, Margin = new Thickness(2) };
		public readonly Button openExpressionDialogButton = new Button { Content = "...", MinWidth = 24, Margin = new Thickness(2) };
		public readonly ExternalDataControl extData = new ExternalDataControl { Visibility = Visibility.Collapsed };
		public readonly ExternalFileCabinetWizzard extFCWizzard = new ExternalFileCabinetWizzard { Visibility = Visibility.Collapsed };

		public ExpressionTextBoxControl()
		{
			var row = new DockPanel();
			DockPanel.SetDock(openExpressionDialogButton, Dock.Right);
			row.Children.Add(openExpressionDialogButton);
			row.Children.Add(expressionTxb);
			var panel = new StackPanel();
			panel.Children.Add(row);
			panel.Children.Add(extData);
			panel.Children.Add(extFCWizzard);
			Content = panel;

			openExpressionDialogButton.Click += (s, e) => OpenEditor();
			extData.btnSave.Click += (s, e) => extData.Visibility = Visibility.Collapsed;
			extFCWizzard.btnSave.Click += (s, e) => extFCWizzard.Visibility = Visibility.Collapsed;
		}

		public string Expression
		{
			get { return (string)GetValue(ExpressionProperty); }
			set { SetValue(ExpressionProperty, value); }
		}

		/// <summary>The data handler (ExternalDataHandler or FileCabinetDataHandler) the source is edited in.</summary>
		public object AssignmentData
		{
			get { return GetValue(AssignmentDataProperty); }
			set { SetValue(AssignmentDataProperty, value); }
		}

		/// <summary>Whether form fields may be used in the expression.</summary>
		public bool IsFFVisible
		{
			get { return (bool)GetValue(IsFFVisibleProperty); }
			set { SetValue(IsFFVisibleProperty, value); }
		}

		/// <summary>Whether system variables are left out of the expression's choices.</summary>
		public bool FilterSysVariable
		{
			get { return (bool)GetValue(FilterSysVariableProperty); }
			set { SetValue(FilterSysVariableProperty, value); }
		}

		/// <summary>The database connections offered by the external-data editor.</summary>
		public List<DWDatabaseConnectionSettings> RalviVikDatabaseConnectionSetting
		{
			get { return (List<DWDatabaseConnectionSettings>)GetValue(RalviVikDatabaseConnectionSettingProperty); }
			set { SetValue(RalviVikDatabaseConnectionSettingProperty, value); }
		}

		void OpenEditor()
		{
			var external = AssignmentData as ExternalDataHandler;
			var fileCabinet = AssignmentData as FileCabinetDataHandler;
			if (external != null)
			{
				var vm = (ExternalDataVM)extData.DataContext;
				vm.Connections = RalviVikDatabaseConnectionSetting ?? new List<DWDatabaseConnectionSettings>();
				vm.SelectedDBConfig = vm.Connections.FirstOrDefault(c => c.Guid == external.DatabaseConnectionGuid)
					?? new DWDatabaseConnectionSettings { Guid = external.DatabaseConnectionGuid };
				vm.SelectedTable = external.TableName;
				vm.SelectedColumn = external.ColumnName == null ? null : new DataField { Name = external.ColumnName };
				vm.Expression = external.WhereClause;
				extData.Visibility = Visibility.Visible;
			}
			else if (fileCabinet != null)
			{
				var vm = (ExternalFileCabinetWizzardVM)extFCWizzard.DataContext;
				vm.SelectedFC = fileCabinet.FileCabinetID;
				vm.SelectedFCField = fileCabinet.FieldName;
				vm.Expression = fileCabinet.WhereClause;
				extFCWizzard.Visibility = Visibility.Visible;
			}
		}
	}

	/// <summary>The editor of an external database source: connection, table, column and WHERE clause.</summary>
	public class ExternalDataControl : UserControl
	{
		public readonly ComboBox DBConnectionCombo = new ComboBox { DisplayMemberPath = "Name", Margin = new Thickness(2) };
		public readonly ComboBox DBTableCombo = new ComboBox { Margin = new Thickness(2) };
		public readonly ComboBox DBColumnCombo = new ComboBox { DisplayMemberPath = "Name", Margin = new Thickness(2) };
		public readonly TextBox WhereClauseBox = new TextBox { Margin = new Thickness(2) };
		public readonly Button btnSave = new Button { Content = "OK", MinWidth = 75, Margin = new Thickness(2), HorizontalAlignment = HorizontalAlignment.Right };

		public ExternalDataControl()
		{
			DataContext = new ExternalDataVM();
			DBConnectionCombo.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Connections"));
			DBConnectionCombo.SetBinding(Selector.SelectedItemProperty, new Binding("SelectedDBConfig") { Mode = BindingMode.TwoWay });
			DBTableCombo.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Tables"));
			DBTableCombo.SetBinding(Selector.SelectedItemProperty, new Binding("SelectedTable") { Mode = BindingMode.TwoWay });
			DBColumnCombo.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Columns"));
			DBColumnCombo.SetBinding(Selector.SelectedItemProperty, new Binding("SelectedColumn") { Mode = BindingMode.TwoWay });
			WhereClauseBox.SetBinding(TextBox.TextProperty, new Binding("Expression") { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
			var panel = new StackPanel();
			panel.Children.Add(DBConnectionCombo);
			panel.Children.Add(DBTableCombo);
			panel.Children.Add(DBColumnCombo);
			panel.Children.Add(WhereClauseBox);
			panel.Children.Add(btnSave);
			Content = panel;
		}
	}

	/// <summary>The editor of a file-cabinet source: cabinet, field and WHERE clause.</summary>
	public class ExternalFileCabinetWizzard : UserControl
	{
		public readonly TextBox FieldBox = new TextBox { Margin = new Thickness(2) };
		public readonly TextBox WhereClauseBox = new TextBox { Margin = new Thickness(2) };
		public readonly Button btnSave = new Button { Content = "OK", MinWidth = 75, Margin = new Thickness(2), HorizontalAlignment = HorizontalAlignment.Right };

		public ExternalFileCabinetWizzard()
		{
			DataContext = new ExternalFileCabinetWizzardVM();
			FieldBox.SetBinding(TextBox.TextProperty, new Binding("SelectedFCField") { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
			WhereClauseBox.SetBinding(TextBox.TextProperty, new Binding("Expression") { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
			var panel = new StackPanel();
			panel.Children.Add(FieldBox);
			panel.Children.Add(WhereClauseBox);
			panel.Children.Add(btnSave);
			Content = panel;
		}
	}

	public abstract class SourceEditorVM : INotifyPropertyChanged
	{
		string expression;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>The WHERE clause.</summary>
		public string Expression
		{
			get { return expression; }
			set { expression = value; OnPropertyChanged("Expression"); OnPropertyChanged("SelectStatement"); }
		}

		/// <summary>The SELECT statement the source reads with.</summary>
		public string SelectStatement
		{
			get
			{
				string statement = "SELECT " + SelectedField + " FROM " + SelectedSource;
				return string.IsNullOrEmpty(Expression) ? statement : statement + " WHERE " + Expression;
			}
		}

		protected abstract string SelectedField { get; }
		protected abstract string SelectedSource { get; }

		protected void OnPropertyChanged(string name)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(name));
		}
	}

	public class ExternalDataVM : SourceEditorVM
	{
		List<DWDatabaseConnectionSettings> connections = new List<DWDatabaseConnectionSettings>();
		DWDatabaseConnectionSettings selectedDBConfig = new DWDatabaseConnectionSettings();
		ObservableCollection<string> tables = new ObservableCollection<string>();
		ObservableCollection<DataField> columns = new ObservableCollection<DataField>();
		string selectedTable;
		DataField selectedColumn;

		public List<DWDatabaseConnectionSettings> Connections
		{
			get { return connections; }
			set { connections = value; OnPropertyChanged("Connections"); }
		}

		public DWDatabaseConnectionSettings SelectedDBConfig
		{
			get { return selectedDBConfig; }
			set { selectedDBConfig = value; OnPropertyChanged("SelectedDBConfig"); }
		}

		public ObservableCollection<string> Tables
		{
			get { return tables; }
			set { tables = value; OnPropertyChanged("Tables"); }
		}

		public string SelectedTable
		{
			get { return selectedTable; }
			set { selectedTable = value; OnPropertyChanged("SelectedTable"); OnPropertyChanged("SelectStatement"); }
		}

		public ObservableCollection<DataField> Columns
		{
			get { return columns; }
			set { columns = value; OnPropertyChanged("Columns"); }
		}

		public DataField SelectedColumn
		{
			get { return selectedColumn; }
			set { selectedColumn = value; OnPropertyChanged("SelectedColumn"); OnPropertyChanged("SelectStatement"); }
		}

		protected override string SelectedField { get { return selectedColumn == null ? null : selectedColumn.Name; } }
		protected override string SelectedSource { get { return selectedTable; } }
	}

	public class ExternalFileCabinetWizzardVM : SourceEditorVM
	{
		Guid selectedFC;
		string selectedFCField;

		/// <summary>The file cabinet's id.</summary>
		public Guid SelectedFC
		{
			get { return selectedFC; }
			set { selectedFC = value; OnPropertyChanged("SelectedFC"); OnPropertyChanged("SelectStatement"); }
		}

		/// <summary>The field read from the file cabinet.</summary>
		public string SelectedFCField
		{
			get { return selectedFCField; }
			set { selectedFCField = value; OnPropertyChanged("SelectedFCField"); OnPropertyChanged("SelectStatement"); }
		}

		protected override string SelectedField { get { return selectedFCField; } }
		protected override string SelectedSource { get { return selectedFC.ToString(); } }
	}
}
