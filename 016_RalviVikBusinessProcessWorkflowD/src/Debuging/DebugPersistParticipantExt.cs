/*
 * Implements IWSPersistParticipantExt for debug runs. The workflow, document, cabinet and version
 * ids and the task state passed to the constructor are kept and returned unchanged through
 * explicit interface properties. Both SetPropertyValues overloads do nothing. ContextProperties
 * builds a new empty dictionary on every read, so entries added to it are not kept. Resurrector is
 * never assigned in this class and therefore returns null.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using RalviVik.Bpw.DataContracts.Enums;
using RalviVik.BPW.Infrastructure;
using RalviVik.BPW.Infrastructure.Extensions;

namespace RalviVik.BusinessProcessWorkflow.Designer.Debuging
{
    /// <summary>
    /// Provides a mock Persistence for debugging.
    /// </summary>

    public class DebugPersistParticipantExt : IWSPersistParticipantExt
    {
         
        private Guid _workflowDefinitionId;
        private long _ralviVikDocumentId;
        private System.Guid _ralviVikFileCabinetId;
        private string _taskState;
        private long _ralvivikDocumentVersionId;
        private ResurrectInstanceExtension resurrector;

        /// <summary>
        /// All members are explicit interface implementations, reachable only through an
        /// IWSPersistParticipantExt reference.
        /// </summary>
        Guid IWSPersistParticipantExt.WorkflowDefinitionId
        {
            get { return _workflowDefinitionId; }
        }

        long IWSPersistParticipantExt.RalviVikDocumentId
        {
            get { return _ralviVikDocumentId; }
        } 

        System.Guid IWSPersistParticipantExt.RalviVikFileCabinetId
        {
            get { return _ralviVikFileCabinetId; }
        }

        string IWSPersistParticipantExt.TaskState
        {
            get { return _taskState; }
        }

        long IWSPersistParticipantExt.DocumentVersionId
        {
            get { return _ralvivikDocumentVersionId; }
        }

        Dictionary<string, object> IWSPersistParticipantExt.ContextProperties
        {
            get { return new Dictionary<string, object>(); }
        }

        ResurrectInstanceExtension IWSPersistParticipantExt.Resurrector
        {
            get { return resurrector; }
        }

        public DebugPersistParticipantExt(Guid workflowDefId, long dwDocId, Guid fcId, TaskStateEnum state, long docVerId)
        {
            _workflowDefinitionId = workflowDefId;
            _ralviVikDocumentId = dwDocId;
            _ralviVikFileCabinetId = fcId;            
            // Stores the enum member's name as text; a TaskStateEnum member named Open, for
            // example, becomes "Open".
            _taskState = state.ToString();
            _ralvivikDocumentVersionId = docVerId;
        }



        /// <summary>
        /// Both overloads return at once without writing to the activity context.
        /// </summary>
        void IWSPersistParticipantExt.SetPropertyValues(NativeActivityContext context)
        {
            return;
        }

        void IWSPersistParticipantExt.SetPropertyValues(NativeActivityContext context, string taskState)
        {           
            return;
        }
    }
}
