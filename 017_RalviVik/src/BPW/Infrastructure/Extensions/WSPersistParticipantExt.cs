/*
 * Workflow persistence participant that saves a workflow instance's document and task identifiers
 * together with its persisted state. The constructor fixes the workflow definition, document, file
 * cabinet, document version and resurrection data, and stores the task state as the enum member's
 * name. SetPropertyValues snapshots the activity's data context and can replace the task state. At
 * each persist, CollectValues hands all seven values to the runtime under one XML namespace, and
 * PromoteProperties registers the same names with a SqlWorkflowInstanceStore so that five are
 * stored as queryable values and two in binary form.
 */
using System;
using System.Activities;
using System.Activities.Persistence;
using System.Activities.DurableInstancing;
using System.Xml.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using RalviVik.Bpw.DataContracts.Enums;



namespace RalviVik.BPW.Infrastructure.Extensions
{
    public class WSPersistParticipantExt : PersistenceParticipant, IWSPersistParticipantExt
    {
        private readonly XNamespace xNS;

        private readonly Guid workflowDefinitionId;
        private readonly long ralviVikDocumentId;
        private readonly long ralvivikVersionId;
        private readonly Guid ralvivikFileCabinetId;
        /// <summary>
        /// Not readonly, because SetPropertyValues can replace it with any string after
        /// construction.
        /// </summary>
        private string taskState;
        /// <summary>
        /// Null until SetPropertyValues runs, so a persist before that call stores null for
        /// ContextProperties.
        /// </summary>
        private Dictionary<string, object> contextProperties;
        private readonly ResurrectInstanceExtension resurrector;


        public WSPersistParticipantExt(Guid workflowDefId, long dwDocId, Guid fcId, TaskStateEnum state, long docVersionId, ResurrectInstanceExtension resurrector = null)
        {
            workflowDefinitionId = workflowDefId;
            ralviVikDocumentId = dwDocId;
            ralvivikFileCabinetId = fcId;
            // Stored as the enum member's name, so the persisted value is text.
            taskState = state.ToString();
            ralvivikVersionId = docVersionId;
            this.resurrector = resurrector;


            // Every value name is built from this namespace, so CollectValues and
            // PromoteProperties agree only while they use the same local names.
            xNS = XNamespace.Get("http://ralvivik.com/bpw/WSPersistParticipantExt");
        }

        Guid IWSPersistParticipantExt.WorkflowDefinitionId
        {
            get { return workflowDefinitionId; }
        }

        long IWSPersistParticipantExt.RalviVikDocumentId
        {
            get { return ralviVikDocumentId; }
        }

        Guid IWSPersistParticipantExt.RalviVikFileCabinetId
        {
            get { return ralvivikFileCabinetId; }
        }

        string IWSPersistParticipantExt.TaskState
        {
            get { return taskState; }
        }

        long IWSPersistParticipantExt.DocumentVersionId
        {
            get { return ralvivikVersionId; }
        }

        Dictionary<string, object> IWSPersistParticipantExt.ContextProperties
        {
            get { return contextProperties; }
        }

        ResurrectInstanceExtension IWSPersistParticipantExt.Resurrector
        {
            get { return resurrector; }
        }

        /// <summary>
        /// Called by the workflow runtime when the instance is persisted; all the values are
        /// read-write, so they are saved and also loaded back with the instance.
        /// </summary>
        protected override void CollectValues(out IDictionary<XName, object> readWriteValues, out IDictionary<XName, object> writeOnlyValues)
        {
            readWriteValues = new Dictionary<XName, object>();
            readWriteValues.Add(xNS.GetName("WorkflowDefinitionId"), workflowDefinitionId);
            readWriteValues.Add(xNS.GetName("RalviVikDocumentId"), ralviVikDocumentId);
            readWriteValues.Add(xNS.GetName("RalviVikFileCabinetId"), ralvivikFileCabinetId);
            readWriteValues.Add(xNS.GetName("TaskState"), taskState);
            readWriteValues.Add(xNS.GetName("DocumentVersionId"), ralvivikVersionId);
            readWriteValues.Add(xNS.GetName("ContextProperties"), contextProperties);
            readWriteValues.Add(xNS.GetName("Resurrector"), resurrector);

            // No write-only values are supplied.
            writeOnlyValues = null;
        }

        public void PromoteProperties(SqlWorkflowInstanceStore store)
        {
            // These five are promoted as plain values; the order of each list fixes which promoted
            // column holds each value, so reordering the lists changes the stored layout.
            List<XName> promotedProperties = new List<XName>()
                                                   {
                                                       xNS.GetName("WorkflowDefinitionId"),
                                                       xNS.GetName("RalviVikDocumentId"),
                                                       xNS.GetName("RalviVikFileCabinetId"),
                                                       xNS.GetName("TaskState"),
                                                       xNS.GetName("DocumentVersionId")
                                                   };

            // The context dictionary and the resurrection data are promoted in binary form.
            List<XName> binaryPromotedProperties = new List<XName>()
                                                   {
                                                       xNS.GetName("ContextProperties"),
                                                       xNS.GetName("Resurrector")
                                                   };

            // The promotion is registered under the class name as its promotion name.
            store.Promote(typeof(WSPersistParticipantExt).Name, promotedProperties, binaryPromotedProperties);
        }

        void IWSPersistParticipantExt.SetPropertyValues(NativeActivityContext context)
        {
            PropertyDescriptorCollection properties = context.DataContext.GetProperties();
            // A new dictionary replaces any earlier snapshot, and each data context property is
            // stored by name with its current value.
            contextProperties = new Dictionary<string, object>();
            foreach (PropertyDescriptor wfProperty in properties)
            {
                contextProperties[wfProperty.Name] = wfProperty.GetValue(context.DataContext);
            }
        }

        void IWSPersistParticipantExt.SetPropertyValues(NativeActivityContext context, string taskState)
        {
            ((IWSPersistParticipantExt)this).SetPropertyValues(context);
            // The snapshot is taken first, and then the given task state replaces the one set by
            // the constructor.
            this.taskState = taskState;
        }
    }
}
