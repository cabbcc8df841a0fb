/*
 * Reads and writes an index field of the document attached to the running workflow through the
 * workflow server. Both directions take the document identity from the DW_DWWorkflowCoreData
 * property of the data context and strip the DW_ prefix from FieldName to get the server's field
 * name. GetDataForPrefill repeats the read with the server and core data passed in directly, for
 * callers that have no activity context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Activities;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Activities.Validation;

namespace RalviVik.BPW.Infrastructure
{
    public class DocumentDataHandler : DataHandler
    {
        public override string Name
        {
            get { return RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ENUM_PrefillType_Metadata; }
        }

        public override DataHandlerType HandlerType
        {
            get { return DataHandlerType.DocumentIndexEntry; }
        }
        /// <summary>
        /// Reads data from field for specific document
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override object GetData(NativeActivityContext context, string loginToken = null, IWorkflowServer server = null)
        {
            // A caller-supplied server is used as is; otherwise it comes from the context, which
            // throws when none is registered.
            object result = null;
            if (server == null)
            {
                server = GetServer(context);
            }
            PropertyDescriptorCollection descriptors = context.DataContext.GetProperties();
            PropertyDescriptor pd = descriptors.Find("DW_DWWorkflowCoreData", true);

            DWWorkflowCoreData coreData = pd.GetValue(context.DataContext) as DWWorkflowCoreData;
            Dictionary<string, object> data = server.ListDocumentProperties(coreData, loginToken, false);
            // Replace removes every occurrence of DW_, so DW_INVOICE_NO becomes INVOICE_NO; a
            // field absent from the returned dictionary yields null.
            string fieldName = FieldName.Replace("DW_", "");
            if (data.ContainsKey(fieldName))
            {
                result = data[fieldName];
            }
            return result;
        }
        /// <summary>
        /// Reads data from field for specific document without workflow context
        /// </summary>
        /// <param name="server"></param>
        /// <param name="wfCoreData"></param>
        /// <param name="loginToken"></param>
        /// <returns></returns>
        public object GetDataForPrefill(IWorkflowServer server, DWWorkflowCoreData wfCoreData, string loginToken)
        {
            object result = null;
            // Same lookup as GetData, with the server and core data supplied by the caller instead
            // of read from the context.
            Dictionary<string, object> data = server.ListDocumentProperties(wfCoreData, loginToken, false);
            string fieldName = FieldName.Replace("DW_", "");
            if (data.ContainsKey(fieldName))
            {
                result = data[fieldName];
            }
            return result;
        }
        /// <summary>
        /// Save data to a document fied
        /// </summary>
        /// <param name="context"></param>
        /// <param name="value"></param>
        public override void SetData(NativeActivityContext context, object value, string loginToken = null, IWorkflowServer server = null)
        {
            PropertyDescriptorCollection descriptors = context.DataContext.GetProperties();
            PropertyDescriptor pd = descriptors.Find("DW_DWWorkflowCoreData", true);

            DWWorkflowCoreData coreData = pd.GetValue(context.DataContext) as DWWorkflowCoreData;
            if (server == null)
            {
                server = GetServer(context);
            }
            // The value is sent as given, without NormalizeValue, to the file cabinet and document
            // version named in the core data.
            server.SaveDocumentIndexField(coreData.FileCabinetID, (int)coreData.DWDocumentVersionId, FieldName.Replace("DW_", ""), value, loginToken);
        }
        public string FieldName { get; set; }

        public override System.Activities.Validation.ValidationError GetValidationError(string activityName, string itemName, string decisionName = null)
        {
            // Only a null or empty field name counts as an error.
            bool error = string.IsNullOrEmpty(FieldName);
            return GetCommonValidationError(error, activityName, itemName, decisionName);
        }
    }
}
