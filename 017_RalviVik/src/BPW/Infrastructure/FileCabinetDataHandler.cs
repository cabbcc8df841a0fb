/*
 * Reads one field value from a file cabinet through the workflow server, selecting the record with
 * an optional where clause whose WF_ and GV_ names are first replaced by context values. It only
 * reads; SetData discards its value.
 */
using System;
using System.Linq;
using System.Activities;
using System.Xml.Serialization;
using System.Activities.Validation;

namespace RalviVik.BPW.Infrastructure
{
    public class FileCabinetDataHandler : DataHandler, IHandlerWithWhereClause
    {
        public override string Name
        {
            get { return RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ENUM_PrefillType_FileCabinet; }
        }

        public override DataHandlerType HandlerType
        {
            get { return DataHandlerType.FileCabinet; }
        }
        /// <summary>
        /// Gets data from field of file cabinet database
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override object GetData(NativeActivityContext context, string loginToken = null, IWorkflowServer server = null)
        {
            if (server == null)
            {
                server = GetServer(context);
            }
            object result = null;
            try
            {
                // With no context the clause is passed unchanged; otherwise variable names are
                // substituted and single quotes in their values doubled.
                var where = (context == null) ?
                    WhereClause : NormalizeWhereClause(WhereClause, context);

                // Unlike the external-data read, the login token is passed along to the server
                // here.
                result = server.GetValueFromFileCabinet(FileCabinetID, where, FieldName, loginToken);
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }
        public override void SetData(NativeActivityContext context, object value, string loginToken = null, IWorkflowServer server = null)
        {
            //no operation
        }
        public override System.Activities.Validation.ValidationError GetValidationError(string activityName, string itemName, string decisionName = null)
        {
            // Guid.Empty counts as a missing cabinet, and the field name is checked only against
            // null.
            bool error = (FileCabinetID == Guid.Empty || FieldName == null);
            return GetCommonValidationError(error, activityName, itemName, decisionName);
        }
        public Guid FileCabinetID { get; set; }
        public string FieldName { get; set; }
        public string WhereClause { get; set; }
    }
}
