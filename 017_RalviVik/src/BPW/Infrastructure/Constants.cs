/*
 * Exposes three fixed names through read-only properties that each Constants instance sets in its
 * constructor. It also holds two public static fields, the current ModelItem and a list of exit
 * paths. These static fields are shared process-wide and are not tied to any instance.
 */
using System.Activities.Presentation.Model;
using System.Collections.Generic;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Fixed names for generated external code: namespace Ralvivik, class RalvivikClass and entry
    /// method Main.
    /// </summary>
    public class Constants
    {
        string externalNamespaceName;
        string externalClassName;
        string externalEntryMethodName;

        /// <summary>
        /// Any code can read or replace these static fields at any time. Their values outlive any
        /// single Constants object.
        /// </summary>
        public static ModelItem currentModelItem = null;
        public static List<OutputPath> currentExitPaths = new List<OutputPath>();

        public string ExternalNamespaceName
        {
            get { return externalNamespaceName; }
            private set { externalNamespaceName = value; }
        }

        public string ExternaClassName
        {
            get { return externalClassName; }
            private set { externalClassName = value; }
        }

        public string ExternalEntryMethodName
        {
            get { return externalEntryMethodName; }
            private set { externalEntryMethodName = value; }
        }

        public Constants()
        {
            ExternaClassName = "RalvivikClass";
            ExternalEntryMethodName = "Main";
            ExternalNamespaceName = "Ralvivik";
        }
    }
}
