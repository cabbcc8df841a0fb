/*
 * Reads a value from a table of an external database through the workflow server, addressed by
 * connection GUID, table, column and an optional where clause. Before the call, WF_ and GV_
 * variable names in the clause are replaced with their current values from the context. The
 * handler only reads: SetData discards its value.
 */
using System;
using System.Linq;
using System.Activities;
using System.Xml.Serialization;
using System.Activities.Validation;

namespace RalviVik.BPW.Infrastructure
{
    public class ExternalDataHandler : DataHandler, IHandlerWithWhereClause
    {
        public override string Name
        {
            get { return RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ENUM_PrefillType_ExternalData; }
        }

        public override DataHandlerType HandlerType
        {
            get { return DataHandlerType.ExternalData; }
        }
        /// <summary>
        /// Reads data from external tables
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override object GetData(NativeActivityContext context, string loginToken = null, IWorkflowServer server = null)
        {
            object result = null;
            if (server == null)
            {
                server = GetServer(context);
            }
            // Without a context the stored clause is used as written; with one,
            // NormalizeWhereClause substitutes values and turns a null or empty clause into empty
            // text. The login token is not passed to GetExternalData.
            var where = (context == null) ?
                WhereClause : NormalizeWhereClause(WhereClause, context);

            result = server.GetExternalData(DatabaseConnectionGuid, TableName, ColumnName, where);
            return result;
        }
        public override void SetData(NativeActivityContext context, object value, string loginToken = null, IWorkflowServer server = null)
        {
            //no operation
        }
        public override System.Activities.Validation.ValidationError GetValidationError(string activityName, string itemName, string decisionName = null)
        {
            // Connection GUID, table and column are required, with Guid.Empty counting as missing;
            // the where clause may be empty.
            bool error = (DatabaseConnectionGuid == Guid.Empty || string.IsNullOrEmpty(TableName) || string.IsNullOrEmpty(ColumnName));
            return GetCommonValidationError(error, activityName, itemName, decisionName);
        }

        public Guid DatabaseConnectionGuid { get; set; }
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public string WhereClause { get; set; }
    }
}
