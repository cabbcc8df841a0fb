/*
 * Sends a split request for the job described by an ISplitAudioModel to the mobile web service,
 * and checks whether that service is reachable. The constructor fixes the server URL, facility and
 * user. SplitJobs turns the model's enum choices into job statuses, a split position and a child
 * length, logs them, and passes them to MobileWebServiceHelper. Both public calls derive the
 * service address from the stored URL through BuildMobileWebServiceUrl. Service-call failures are
 * logged and come back as strings rather than exceptions.
 */
using System;
using System.ServiceModel;
using DrabeTia.Client.HelperMethods;
using DrabeTia.Client.Modules.SplitAudio.Models;
using DrabeTia.Client.Properties;
using DrabeTia.Client.Resources;
using DrabeTia.Client.Shared;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Modules.SplitAudio.Services
{
    public class JobSplitter : IJobSplitter
    {
        readonly string drabetiaUrl;
        readonly string facility;
        readonly int userId;
        /// <summary>
        /// Held by reference, so SplitJobs reads the model's values as they are when it runs, not
        /// as they were when the splitter was built.
        /// </summary>
        readonly ISplitAudioModel model;
        public JobSplitter(string drabetiaUrl, string facility, int userId, ISplitAudioModel model)
        {
            this.drabetiaUrl = drabetiaUrl;
            this.facility = facility;
            this.userId = userId;
            this.model = model;
        }


        public string SplitJobs()
        {
            // My jobs map to the MyJobs status, shared jobs to Dictation. The same mapping applies
            // to the child jobs below.
            var parJobStatus = model.MoveParentJobOption == MoveParentJobOptionEnum.MyJobs
                                   ? Constants.JobStatus.MyJobs
                                   : Constants.JobStatus.Dictation;
            var chldJobStatus = model.ChildJobLocation == ChildJobLocationEnum.MyJobs
                                    ? Constants.JobStatus.MyJobs
                                    : Constants.JobStatus.Dictation;

            // A whole-job split starts at 0; otherwise the chosen start time is converted to
            // seconds by TimeHelperMethods.
            var splitPositionSecs = model.SplittingPosition == SplittingPositionEnum.WholeJob
                                        ? 0
                                        : TimeHelperMethods.GetSecondsFromDateTime(model.NewStartSplitPositionDateTimeFormat);
            // When splitting by number of children, the child length is sent as 0;
            // NumberOfChildren is sent in both cases.
            var childLen = model.SplittingMethod == SplittingMethodEnum.NumberOfChildren
                               ? 0
                               : model.ChildLength;
            Logger.Debug("Parameters used to set values sent to mobile web service:");
            Logger.Debug("model.MoveParentJobOption = " + model.MoveParentJobOption);
            Logger.Debug("model.ChildJobLocation = " + model.ChildJobLocation);
            Logger.Debug("model.SplittingPosition = " + model.SplittingPosition);
            Logger.Debug("model.SplittingMethod = " + model.SplittingMethod);
            Logger.Debug("--------------------------------------------------");
            Logger.Debug("Parameters sent to mobile web service:");
            Logger.Debug("facility = " + facility);
            Logger.Debug("userId = " + userId);
            Logger.Debug("model.JobNumber = " + model.JobNumber);
            Logger.Debug("splitPositionSecs = " + splitPositionSecs);
            Logger.Debug("model.Overlap = " + model.Overlap);
            Logger.Debug("model.numberOfChildren = " + model.NumberOfChildren);
            Logger.Debug("childLength = " + childLen);
            Logger.Debug("model.completeParentJobOption = " + model.CompleteParentJobOption);
            Logger.Debug("parentJobStatus = " + parJobStatus);
            Logger.Debug("childJobStatus = " + chldJobStatus);
            Logger.Debug("--------------------------------------------------");

            // The address is built before the try block, so a malformed drabetiaUrl throws from
            // here to the caller instead of being logged.
            var mobileWebServiceHelper = new MobileWebServiceHelper(BuildMobileWebServiceUrl(),
                                                                    Settings.Default.MobileWebServiceURL);
            try
            {
                // userId fills two parameters and the trailing argument is empty; the enum options
                // go over as their integer values, and the service's string is returned unchanged.
                string jobNumberList = mobileWebServiceHelper.SplitDrabeTiaJob(facility, userId, userId,
                                                                                model.JobNumber,
                                                                                splitPositionSecs,
                                                                                model.Overlap,
                                                                                model.NumberOfChildren,
                                                                                childLen,
                                                                                (int)model.CompleteParentJobOption,
                                                                                (int)parJobStatus, (int)chldJobStatus,
                                                                                "");
                Logger.Debug("Called split, return value was " + jobNumberList);

                return jobNumberList;
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
            // Any service exception ends here, so an empty string tells the caller the split
            // failed.
            return "";
        }

        /// <summary>
        /// Returns the service's own availability reply; an unreachable endpoint yields the
        /// LangStrings.ValidEndpoint resource text, and any other exception yields an empty string.
        /// </summary>
        public string TestMWSAvailability()
        {
            string retVal = "";
            var mobileWebServiceHelper = new MobileWebServiceHelper(BuildMobileWebServiceUrl(), Settings.Default.MobileWebServiceURL);
            try
            {
                retVal = mobileWebServiceHelper.TestAvailability();
                return retVal;
            }
            catch (EndpointNotFoundException endpointNotFoundException)
            {
                Logger.Error(endpointNotFoundException);
                return LangStrings.ValidEndpoint;
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
            return retVal;
        }


        internal string BuildMobileWebServiceUrl()
        {
	        // Throws UriFormatException unless drabetiaUrl is an absolute URI.
	        var uri = new Uri(drabetiaUrl, UriKind.Absolute);

	        var domainEnd = 1;
            for (var i = 0; i < 3; i++)
			domainEnd = uri.OriginalString.IndexOf('/', domainEnd + 1);

	        return uri.OriginalString.Substring(0, domainEnd + 1) + @"mobilewebservice/wsiMobile.asmx";        
        }
    }
}
