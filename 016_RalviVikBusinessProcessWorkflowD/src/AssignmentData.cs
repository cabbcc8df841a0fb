/*
 * Holds the settings of one assignment row as bindable properties, each setter storing its value
 * and then raising PropertyChanged with the property's name so that WPF bindings refresh. Source
 * and Destination hold DataHandlerType values, and the other fields carry details for several
 * kinds of source and destination; the class does not check which of them apply. FindVariable
 * looks a name up among the variables inside ExpressionVariables.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

using RalviVik.BPW.Infrastructure;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
	public class AssignmentData : INotifyPropertyChanged
	{
		private DataHandlerType dest;

		private Guid fileCabinetGuid;

		private string sourceFileCabinetField;

		private string destinationDocumentField;

		private string whereClause;

		private string sourceSystemVariable;

		private string destinationGlobalVariable;

		private Guid databaseConnectionGuid;

		private string databaseTableName;

		private string databaseColumnName;

		private string whereClauseDB;

		private DataHandlerType source;

		private object freeText;

		private string formField;

		private string sourceGlobalVariable;

		private string sourceIndexEntry;

		private string expressionT;

		private Type expressionType;

		private string expressionError;

		/// <summary>
		/// Plain auto-property with no change notification, so replacing the whole collection does
		/// not refresh bindings. FindVariable only looks inside its CollectionContainer entries.
		/// </summary>
		public CompositeCollection ExpressionVariables
		{
			get;
			set;
		}

		public DataHandlerType Destination
		{
			get
			{
				return this.dest;
			}
			set
			{
				// No equality check comes first, so assigning the same value again still raises
				// PropertyChanged; every setter below follows this pattern.
				this.dest = value;
				this.OnPropertyChanged("Destination");
			}
		}

		public Guid FileCabinetGuid
		{
			get
			{
				return this.fileCabinetGuid;
			}
			set
			{
				this.fileCabinetGuid = value;
				this.OnPropertyChanged("FileCabinetGuid");
			}
		}

		public string SourceFileCabinetField
		{
			get
			{
				return this.sourceFileCabinetField;
			}
			set
			{
				this.sourceFileCabinetField = value;
				this.OnPropertyChanged("SourceFileCabinetField");
			}
		}

		public string DestinationDocumentField
		{
			get
			{
				return this.destinationDocumentField;
			}
			set
			{
				this.destinationDocumentField = value;
				this.OnPropertyChanged("DestinationDocumentField");
			}
		}

		public string WhereClause
		{
			get
			{
				return this.whereClause;
			}
			set
			{
				this.whereClause = value;
				this.OnPropertyChanged("WhereClause");
			}
		}

		public string SourceSystemVariable
		{
			get
			{
				return this.sourceSystemVariable;
			}
			set
			{
				this.sourceSystemVariable = value;
				this.OnPropertyChanged("SourceSystemVariable");
			}
		}

		public string DestinationGlobalVariable
		{
			get
			{
				return this.destinationGlobalVariable;
			}
			set
			{
				this.destinationGlobalVariable = value;
				this.OnPropertyChanged("DestinationGlobalVariable");
			}
		}

		public Guid DatabaseConnectionGuid
		{
			get
			{
				return this.databaseConnectionGuid;
			}
			set
			{
				this.databaseConnectionGuid = value;
				this.OnPropertyChanged("DatabaseConnectionGuid");
			}
		}

		public string DatabaseTableName
		{
			get
			{
				return this.databaseTableName;
			}
			set
			{
				this.databaseTableName = value;
				this.OnPropertyChanged("DatabaseTableName");
			}
		}

		public string DatabaseColumnName
		{
			get
			{
				return this.databaseColumnName;
			}
			set
			{
				this.databaseColumnName = value;
				this.OnPropertyChanged("DatabaseColumnName");
			}
		}

		public string WhereClauseDB
		{
			get
			{
				return this.whereClauseDB;
			}
			set
			{
				this.whereClauseDB = value;
				this.OnPropertyChanged("WhereClauseDB");
			}
		}

		public DataHandlerType Source
		{
			get
			{
				return this.source;
			}
			set
			{
				this.source = value;
				this.OnPropertyChanged("Source");
			}
		}

		/// <summary>
		/// Typed as object, so any value can be stored here without conversion.
		/// </summary>
		public object FreeText
		{
			get
			{
				return this.freeText;
			}
			set
			{
				this.freeText = value;
				this.OnPropertyChanged("FreeText");
			}
		}

		public string FormField
		{
			get
			{
				return this.formField;
			}
			set
			{
				this.formField = value;
				this.OnPropertyChanged("FormField");
			}
		}

		public string SourceGlobalVariable
		{
			get
			{
				return this.sourceGlobalVariable;
			}
			set
			{
				this.sourceGlobalVariable = value;
				this.OnPropertyChanged("SourceGlobalVariable");
			}
		}

		public string SourceIndexEntry
		{
			get
			{
				return this.sourceIndexEntry;
			}
			set
			{
				this.sourceIndexEntry = value;
				this.OnPropertyChanged("SourceIndexEntry");
			}
		}

		public string ExpressionT
		{
			get
			{
				return this.expressionT;
			}
			set
			{
				this.expressionT = value;
				this.OnPropertyChanged("ExpressionT");
			}
		}

		public Type ExpressionType
		{
			get
			{
				return this.expressionType;
			}
			set
			{
				this.expressionType = value;
				this.OnPropertyChanged("ExpressionType");
			}
		}

		public string ExpressionError
		{
			get
			{
				return this.expressionError;
			}
			set
			{
				this.expressionError = value;
				this.OnPropertyChanged("ExpressionError");
			}
		}

		/// <summary>
		/// Fixed at true, with no setter and no change notification.
		/// </summary>
		public bool Overwrite
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// The variable of that name among ExpressionVariables (the row's destination is kept by
		/// name); an empty variable when there is none.
		/// </summary>
		public DWVariable FindVariable(string name)
		{
			// A null ExpressionVariables is swapped for an empty collection, so the search finds
			// no match instead of throwing. Items that are not CollectionContainer are skipped,
			// and only DWVariable items inside each container are considered.
			var variables = (this.ExpressionVariables ?? new CompositeCollection()).OfType<CollectionContainer>()
				.SelectMany(c => c.Collection.OfType<DWVariable>());
			// The first match in container order wins, compared with ordinal, case-sensitive ==.
			// For example, if two containers both hold "Total", the one from the earlier container
			// is returned, and "total" would not match it.
			return variables.FirstOrDefault(v => v.Name == name);
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The name passed in must equal the property name exactly, or bindings listening for that
		/// property will not update.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			// The handler is copied to a local first, so a subscriber removed between the null
			// check and the call cannot cause a null invocation.
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
