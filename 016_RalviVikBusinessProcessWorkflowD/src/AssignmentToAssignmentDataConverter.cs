using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using RalviVik.BPW.Infrastructure;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Turns a step's assignments (destination and source data handlers) into the rows the
    /// assignment page edits, and the rows back into assignments. The page names the kinds as
    /// Constant (fixed entry), FileCabinetMetadata (document index entry), FileCabinetField
    /// (external file cabinet) and Database (external database).
    /// </summary>
    public class AssignmentToAssignmentDataConverter : IValueConverter
    {
        /// <summary>List&lt;Assignment&gt; to ObservableCollection&lt;AssignmentData&gt;.</summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var rows = new ObservableCollection<AssignmentData>();
            // A null value, or one that is not a sequence of assignments, gives an empty
            // collection.
            foreach (Assignment assignment in (value as IEnumerable<Assignment>) ?? Enumerable.Empty<Assignment>())
            {
                var row = new AssignmentData();
                // A destination handler of any other type leaves the row's Destination at its
                // default value.
                if (assignment.Destination is DocumentDataHandler)
                {
                    row.Destination = DataHandlerType.FileCabinetMetadata;
                    row.DestinationDocumentField = ((DocumentDataHandler)assignment.Destination).FieldName;
                }
                else if (assignment.Destination is ContextPropertyDataHandler)
                {
                    row.Destination = DataHandlerType.GlobalVariable;
                    row.DestinationGlobalVariable = ((ContextPropertyDataHandler)assignment.Destination).PropertyName;
                }

                var source = assignment.Source;
                // The first matching type wins. A source of an unlisted type leaves Source at its
                // default and every source field empty.
                if (source is FixedValueDataHandler)
                {
                    row.Source = DataHandlerType.Constant;
                    row.FreeText = ((FixedValueDataHandler)source).FixedValue;
                }
                else if (source is FormFieldDataHandler)
                {
                    row.Source = DataHandlerType.FormField;
                    row.FormField = ((FormFieldDataHandler)source).PropertyName;
                }
                else if (source is SystemVariableDataHandler)
                {
                    row.Source = DataHandlerType.SystemVariable;
                    row.SourceSystemVariable = ((SystemVariableDataHandler)source).PropertyName;
                }
                else if (source is GlobalVariableDataHandler)
                {
                    row.Source = DataHandlerType.GlobalVariable;
                    row.SourceGlobalVariable = ((GlobalVariableDataHandler)source).PropertyName;
                }
                else if (source is ExpressionDataHandler)
                {
                    row.Source = DataHandlerType.Expression;
                    row.ExpressionT = ((ExpressionDataHandler)source).Expression;
                }
                else if (source is DocumentDataHandler)
                {
                    row.Source = DataHandlerType.FileCabinetMetadata;
                    row.SourceIndexEntry = ((DocumentDataHandler)source).FieldName;
                }
                else if (source is FileCabinetDataHandler)
                {
                    // A file cabinet source keeps three values together: the cabinet Guid, the
                    // field and the where clause. The where clause goes into WhereClause, separate
                    // from the database row's WhereClauseDB.
                    var fileCabinet = (FileCabinetDataHandler)source;
                    row.Source = DataHandlerType.FileCabinetField;
                    row.FileCabinetGuid = fileCabinet.FileCabinetID;
                    row.SourceFileCabinetField = fileCabinet.FieldName;
                    row.WhereClause = fileCabinet.WhereClause;
                }
                else if (source is ExternalDataHandler)
                {
                    var database = (ExternalDataHandler)source;
                    row.Source = DataHandlerType.Database;
                    row.DatabaseConnectionGuid = database.DatabaseConnectionGuid;
                    row.DatabaseTableName = database.TableName;
                    row.DatabaseColumnName = database.ColumnName;
                    row.WhereClauseDB = database.WhereClause;
                }
                // Every assignment yields exactly one row, so the rows keep the count and order of
                // the assignments.
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>The rows (IEnumerable&lt;AssignmentData&gt;) to List&lt;Assignment&gt;.</summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var assignments = new List<Assignment>();
            foreach (AssignmentData row in (value as IEnumerable<AssignmentData>) ?? Enumerable.Empty<AssignmentData>())
            {
                var assignment = new Assignment();
                // Only the listed kinds take values from the row. Any other kind gets a handler
                // built from its type alone.
                switch (row.Destination)
                {
                    case DataHandlerType.FileCabinetMetadata:
                        assignment.Destination = new DocumentDataHandler { FieldName = row.DestinationDocumentField };
                        break;
                    case DataHandlerType.GlobalVariable:
                        assignment.Destination = new GlobalVariableDataHandler { PropertyName = row.DestinationGlobalVariable };
                        break;
                    case DataHandlerType.SystemVariable:
                        assignment.Destination = new SystemVariableDataHandler { PropertyName = row.DestinationGlobalVariable };
                        break;
                    default:
                        assignment.Destination = DataHandler.CreateDataHandler(row.Destination);
                        break;
                }

                switch (row.Source)
                {
                    case DataHandlerType.Constant:
                        assignment.Source = new FixedValueDataHandler { FixedValue = row.FreeText };
                        break;
                    case DataHandlerType.FormField:
                        assignment.Source = new FormFieldDataHandler { PropertyName = row.FormField };
                        break;
                    case DataHandlerType.SystemVariable:
                        assignment.Source = new SystemVariableDataHandler { PropertyName = row.SourceSystemVariable };
                        break;
                    case DataHandlerType.GlobalVariable:
                        assignment.Source = new GlobalVariableDataHandler { PropertyName = row.SourceGlobalVariable };
                        break;
                    case DataHandlerType.Expression:
                        assignment.Source = new ExpressionDataHandler { Expression = row.ExpressionT };
                        break;
                    case DataHandlerType.FileCabinetMetadata:
                        assignment.Source = new DocumentDataHandler { FieldName = row.SourceIndexEntry };
                        break;
                    case DataHandlerType.FileCabinetField:
                        // Rebuilt from the same three row properties that Convert filled, so a
                        // file cabinet source round-trips with its Guid, field and where clause.
                        assignment.Source = new FileCabinetDataHandler { FileCabinetID = row.FileCabinetGuid, FieldName = row.SourceFileCabinetField, WhereClause = row.WhereClause };
                        break;
                    case DataHandlerType.Database:
                        // Table, column, connection Guid and WhereClauseDB travel together for a
                        // database source.
                        assignment.Source = new ExternalDataHandler { DatabaseConnectionGuid = row.DatabaseConnectionGuid, TableName = row.DatabaseTableName, ColumnName = row.DatabaseColumnName, WhereClause = row.WhereClauseDB };
                        break;
                    default:
                        // No row data is passed here, so any other source kind comes back with
                        // only its type.
                        assignment.Source = DataHandler.CreateDataHandler(row.Source);
                        break;
                }
                // One assignment per row, in row order, with none skipped.
                assignments.Add(assignment);
            }
            return assignments;
        }
    }
}
