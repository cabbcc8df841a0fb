using RalviVik.BPW.Infrastructure.Common;
using RalviVik.BPW.Infrastructure.Helpers;
using RalviVik.Bpw.DataContracts.Exceptions;
using RalviVik.Bpw.DataContracts.TaskList;
using RalviVik.Common.Logging;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using FileCabinetSettings = RalviVik.FileCabinet.Settings;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Copies one value from Source into Destination when a task outcome runs. The setters tag each
    /// handler with its role, so the same handler object cannot act as both source and destination.
    /// </summary>
    [Serializable]
    public class Assignment
    {
        private DataHandler destination;
        private DataHandler source;

        /// <summary>
        /// Gets or sets the destination value data handler.
        /// </summary>
        public DataHandler Destination
        {
            get { return this.destination; }
            set
            {
                this.destination = value;

                if (this.destination != null)
                {
                    // UsageType is stamped at assignment time, so a handler keeps the last role it
                    // was given.
                    this.destination.UsageType = DataHandlerUsageType.AssignmentDestination;
                }
            }
        }

        /// <summary>
        /// Gets or sets the source value data handler.
        /// </summary>
        public DataHandler Source
        {
            get { return this.source; }
            set
            {
                this.source = value;

                if (this.source != null)
                {
                    this.source.UsageType = DataHandlerUsageType.AssignmentSource;
                }
            }
        }

        /// <summary>
        /// Determine Destination or Source is null or Empty
        /// </summary>
        /// <returns></returns>
        private bool IsValid()
        {
            var isValid = this.Destination != null && this.Source != null;
            return isValid;
        }

        /// <summary>
        /// Does nothing unless both handlers are set. A missing server or core data is taken from
        /// the activity context. Only document index and global variable destinations are handled;
        /// other destination types are ignored.
        /// </summary>
        public void Execute(NativeActivityContext context, string loginToken = null, IWorkflowServer server = null, DWWorkflowCoreData coreData = null, ConfirmDecision decision = null)
        {
            if (!IsValid())
            {
                return;
            }

            if (server == null)
            {
                server = Hellper.GetWorkflowServer(context);
            }

            if (coreData == null)
            {
                coreData = ContextPropertyHelper.GetPropertyValue<DWWorkflowCoreData>(context, "DW_DWWorkflowCoreData");
            }

            try
            {
                var assignmentSourceValue = this.Source.GetData(context, loginToken);

                if (this.Destination.HandlerType == DataHandlerType.DocumentIndexEntry)
                {
                    try
                    {
                        // For a stamp, the field is written only when the stamp transaction has
                        // reached Commit. Earlier phases, or a missing transaction, skip the
                        // write so that a multi-step stamp stores its value once.
                        bool saveField = true;
                        //when is it stamp, check if it is final stamp or not
                        if (decision != null && decision.IsStamp)
                        {
                            Threading.StampTransactionData stampTransactionData = server.GetStampTransactionData(decision.TransactionId);
                            // if stamp contain more once action, will only store on at final stamp.
                            if (stampTransactionData == null || stampTransactionData.Phase != Threading.StampTransactionPhase.Commit)
                            {
                                saveField = false;
                            }
                        }

                        if (saveField)
                        {
                            // The destination field name loses its "DW_" prefix before the cabinet
                            // field type is looked up.
                            String destFieldName = (this.Destination as DocumentDataHandler).FieldName.Replace("DW_", "");
                            var destFieldType = server.GetFileCabinetFieldType(coreData.FileCabinetID, destFieldName);
                            SaveDocumentMetadataToMemory(context, decision, destFieldType, server, loginToken, assignmentSourceValue);
                        }
                    }
                    catch (Exception exc)
                    {
                        DWLog.Exception(exc);
                        // Any failure here is logged and rethrown as an assignment failure that
                        // keeps the original exception as its inner exception.
                        throw new BpWfServerException(ExceptionTypeEnum.AssignmentValueToFieldFailed,
                            RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ERR_MSG_DocumentMetadataAssignmentFailure, exc);
                    }
                }
                else if (this.Destination.HandlerType == DataHandlerType.GlobalVariable)
                {
                    var destVarName = ((GlobalVariableDataHandler)this.Destination).PropertyName;
                    this.Destination.SetData(context, assignmentSourceValue, loginToken);
                }
            }
            catch (Exception ex)
            {
                DWLog.Exception(DWLogLevel.Error, ex, ex.Message);
                // Rethrowing with "throw ex" resets the stack trace to this point.
                throw ex;
            }
        }

        /// <summary>
        /// Store Document Metadata to Memory for once save
        /// </summary>
        private object SaveDocumentMetadataToMemory(NativeActivityContext context, ConfirmDecision decision, FileCabinetSettings.RalviVikType fieldType, IWorkflowServer server, string loginToken, object assignmentSourceValue)
        {
            object destinationValue = assignmentSourceValue;

            if (Source is FormFieldDataHandler)
            {
                string sourceFieldName = (this.Source as FormFieldDataHandler).PropertyName;
                Field field = decision.Fields.Where(fld => fld.VariableName == sourceFieldName).First();
                assignmentSourceValue = field.Value;
                destinationValue = assignmentSourceValue;
            }
            // Only KeywordList destinations accept many values. Every other type gets a single
            // value.
            var isMultiKeywordlist = (fieldType == FileCabinetSettings.RalviVikType.KeywordList);
            // BPW-3821: SelectList External Source can have multiple-entry which contain List<object> for its value
            if ((this.Source.HandlerType == DataHandlerType.ExternalData)
                // for KeywordList with Source External Select List that have multiple entry, we unwrap the value from the list
                && !isMultiKeywordlist
                && (assignmentSourceValue is List<object>)
                )
            {
                // An external source yields a List<object> for multi-entry select lists.
                // Non-keyword destinations keep only the first entry, or null when the list is
                // empty.
                if (((List<object>)assignmentSourceValue).Count > 0)
                {
                    destinationValue = ((List<object>)assignmentSourceValue)[0];
                }
                else
                {
                    destinationValue = null;
                }
            }

            if (isMultiKeywordlist)
            {
                List<string> mutipleKeyword = new List<string>();

                if (assignmentSourceValue != null)
                {
                    if (assignmentSourceValue is List<object>)
                    {
                        foreach (var item in assignmentSourceValue as List<object>)
                        {
                            if (!string.IsNullOrEmpty(item.ToString()))
                                mutipleKeyword.Add(item.ToString());
                        }
                    }
                    else if (assignmentSourceValue is string)
                    {
                        // A string source is split on "; ", so "a; b; c" gives [a, b, c]. "a;b"
                        // stays as one keyword.
                        string[] sperator = new string[] { "; " };
                        foreach (var item in assignmentSourceValue.ToString().Split(sperator, StringSplitOptions.RemoveEmptyEntries))
                        {
                            if (!string.IsNullOrEmpty(item))
                                mutipleKeyword.Add(item.ToString());
                        }
                    }
                    else
                    {
                        mutipleKeyword.Add(assignmentSourceValue.ToString());
                    }
                }
                // Keyword destinations always receive a list, which is empty when the source is
                // null.
                destinationValue = mutipleKeyword;
            }

            //should store multi keyword list to memory and UpdateDocument the value to entries. So that it will be treated as same as other keyword list type
            Destination.Value = destinationValue;
            return assignmentSourceValue;
        }
    }
}
