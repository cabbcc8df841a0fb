/*
 * A contract for a workflow extension that exposes the definition, document, file-cabinet and
 * version identifiers, context properties and task state. It also exposes a resurrection
 * extension. Its two SetPropertyValues overloads work from a NativeActivityContext, and one also
 * takes a task state.
 */
using RalviVik.Bpw.DataContracts;
using System;
using System.Activities.XamlIntegration;
using System.Collections.Generic;
using System.Xml.Linq;

namespace RalviVik.BPW.Infrastructure.Extensions
{
    public interface IWSPersistParticipantExt
    {
        Guid WorkflowDefinitionId { get; }
        long RalviVikDocumentId { get; }
        Guid RalviVikFileCabinetId { get; }
        Dictionary<string, object> ContextProperties { get; }
        string TaskState { get; }
        long DocumentVersionId { get; }
        ResurrectInstanceExtension Resurrector { get; }

        void SetPropertyValues(System.Activities.NativeActivityContext context);
        void SetPropertyValues(System.Activities.NativeActivityContext context, string taskState);
    }
}
