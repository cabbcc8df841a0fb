/*
 * Builds the XName keys for workflow instance-store properties. Built-in properties use the
 * System.Activities/4.0 properties namespace of the WF4 persistence layer, and custom ones use
 * this code's own namespace. Every property returns a fresh call to one of the two helpers.
 * XName.Get atomizes names, so repeated reads return the same instance, which compares by
 * reference.
 */
using System.Activities;
using System.Activities.DurableInstancing;
using System.Xml.Linq;


namespace RalviVik.BPW.Infrastructure
{
    public static class WorkflowStoreNamespace
    {
        /// <summary>
        /// Namespace of the properties that the built-in workflow persistence writes, such as
        /// Bookmarks, Status and the timer entries.
        /// </summary>
        public const string InternalNameFormat = "urn:schemas-microsoft-com:System.Activities/4.0/properties";
        /// <summary>
        /// Namespace for this code's own values, such as document and workflow definition ids.
        /// Changing it changes every key built from it, so values saved under the old namespace
        /// would no longer match.
        /// </summary>
        public const string CustomFormat = "http://workflow.example/bpw/WSPersistParticipantExt";

        /// <summary>
        /// Example: "Status" gives the name Status in the internal namespace; the same local name
        /// passed to GetCustomNameFormat is a different XName.
        /// </summary>
        public static XName GetInternalNameFormat(string internalVariable)
        {
            return XName.Get(internalVariable, InternalNameFormat);
        }

        public static XName GetCustomNameFormat(string customVariable)
        {
            return XName.Get(customVariable, CustomFormat);
        }

        public static XName Bookmarks
        {
            get
            {
                return GetInternalNameFormat("Bookmarks");
            }
        }

        public static XName Workflow
        {
            get
            {
                return GetInternalNameFormat("Workflow");
            }
        }

        public static XName LastUpdate
        {
            get
            {
                return GetInternalNameFormat("LastUpdate");
            }
        }

        public static XName Status
        {
            get
            {
                return GetInternalNameFormat("Status");
            }
        }

        public static XName SuspendReason
        {
            get
            {
                return GetInternalNameFormat("SuspendReason");
            }
        }

        public static XName SuspendException
        {
            get
            {
                return GetInternalNameFormat("SuspendException");
            }
        }

        public static XName RegisteredTimers
        {
            get
            {
                return GetInternalNameFormat("RegisteredTimers");
            }
        }

        public static XName TimerExpirationTime
        {
            get
            {
                return GetInternalNameFormat("TimerExpirationTime");
            }
        }

        /// <summary>
        /// From here on, every name uses the custom namespace.
        /// </summary>
        public static XName WorkflowDefinitionId
        {
            get
            {
                return GetCustomNameFormat("WorkflowDefinitionId");
            }
        }

        public static XName RalviVikDocumentName
        {
            get
            {
                return GetCustomNameFormat("RalviVikDocumentName");
            }
        }

        public static XName RalviVikDocType
        {
            get
            {
                return GetCustomNameFormat("RalviVikDocType");
            }
        }


        public static XName RalviVikDocumentId
        {
            get
            {
                return GetCustomNameFormat("RalviVikDocumentId");
            }
        }
        /// <summary>
        /// The local name here is DocumentVersionId, not the property's name, so the stored key
        /// reads DocumentVersionId.
        /// </summary>
        public static XName RalvivikVersionId
        {
            get
            {
                return GetCustomNameFormat("DocumentVersionId");
            }
        }
        public static XName RalviVikFileCabinetName
        {
            get
            {
                return GetCustomNameFormat("RalviVikFileCabinetName");
            }
        }


        public static XName TaskState
        {
            get
            {
                return GetCustomNameFormat("TaskState");
            }
        }

        public static XName ContextProperties
        {
            get
            {
                return GetCustomNameFormat("ContextProperties");
            }
        }

        public static XName Resurrector
        {
            get
            {
                return GetCustomNameFormat("Resurrector");
            }
        }
    }
}
