using System;
using System.Activities;
using System.Collections.Generic;
using RalviVik.BPW.Infrastructure.Extensions;
using RalviVik.Bpw.DataContracts.Exceptions;

namespace RalviVik.BPW.Infrastructure.Common
{
    /// <summary>
    /// Small helpers of the designer and the activities: the workflow server of a running activity,
    /// moving a server address onto another host, and the next free default activity name.
    /// </summary>
    public static class Hellper
    {
        /// <summary>
        /// The server the workflow host registered as BpwServerExtension; without it the workflow
        /// server counts as not available.
        /// </summary>
        public static IWorkflowServer GetWorkflowServer(ActivityContext context)
        {
            var extension = context.GetExtension<BpwServerExtension>();
            if (extension == null)
            {
                throw new BpWfServerException(ExceptionTypeEnum.DwWorkflowServer,
                    RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ERR_MSG_WorkflowServerIsNotAvailable);
            }
            return extension.ServerInstance;
        }

        /// <summary>
        /// The uri with its host replaced by the host of hostUri; scheme, port, path and query stay.
        /// </summary>
        public static Uri ChangeHostUri(Uri uri, Uri hostUri)
        {
            var builder = new UriBuilder(uri) { Host = hostUri.Host };
            return builder.Uri;
        }

        /// <summary>
        /// The prefix followed by the smallest number from 1 up that gives a name not yet in the
        /// list, e.g. "Task_3" when "Task_1" and "Task_2" are taken.
        /// </summary>
        public static string GetNextActivityName(List<string> names, string prefix)
        {
            var taken = new HashSet<string>(names, StringComparer.OrdinalIgnoreCase);
            int number = 1;
            while (taken.Contains(prefix + number))
            {
                number++;
            }
            return prefix + number;
        }
    }
}
