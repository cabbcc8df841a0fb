/*
 * Connects the typist client to other programs through a shared COM events object. At startup it
 * attaches to an instance already registered in the Running Object Table, or creates one and
 * registers it there, and then listens to that object's wsGetData event. Each incoming request
 * carries a numeric id and a clsObject whose strInfo holds the request text and also receives the
 * reply. clsWsiEvents_wsGetData routes each request by id range to handlers for commands, settings
 * reads, job property reads and job property writes, which act on the main form, the typist
 * settings and the current job. Outgoing notifications go through FireIntegrationEvent until
 * CloseEvents detaches the object, and the settings and job must be supplied before requests that
 * use them arrive.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace DrabeTia.Client
{
    internal class RemoteControl
    {
        /// <summary>
        /// Main window that remote commands act on: closing, showing, minimising, going on or
        /// offline, starting jobs and reloading the job list. Its caption is also written to the
        /// events object.
        /// </summary>
        FormMain formMain;
        /// <summary>
        /// Job open for typing, which receives the audio and job property requests. It is null
        /// after the single-argument constructor until SetClassVariables runs. Some handlers test
        /// for null; in others a null job raises an exception that their catch logs.
        /// </summary>
        TypistCurrentJob currentJob;
        /// <summary>
        /// Shared events object that both receives requests and sends notifications. CloseEvents
        /// sets it to null, after which FireIntegrationEvent sends nothing.
        /// </summary>
        wsiEvents.clsEvents clsWsiEvents;
        /// <summary>
        /// Typist settings read by the settings handlers. Commands also consult them for offline
        /// access, job editing rights, the user id and the end-job confirmation flag.
        /// </summary>
        Drabetia.Dictation.Client.Client2.TypistSettings clsTypistSettings;

        /// <summary>
        /// Stores all three collaborators before InitEvents subscribes to requests, so the first
        /// request that arrives already finds the settings and the job in place.
        /// </summary>
        public RemoteControl(Drabetia.Dictation.Client.Client2.TypistSettings clsTypistSettings, TypistCurrentJob currentJob, FormMain formMain)
        {
            this.clsTypistSettings = clsTypistSettings;
            this.currentJob = currentJob;
            this.formMain = formMain;
            InitEvents();
        }

        /// <summary>
        /// Subscribes to requests at once while the settings and the job are still null. Until
        /// SetClassVariables supplies them, requests that dereference either one only end in a
        /// logged warning.
        /// </summary>
        public RemoteControl(FormMain formMain)
        {
            this.formMain = formMain;
            InitEvents();
        }

        /// <summary>
        /// Replaces the settings and the job. Every handler reads these fields when a request
        /// arrives, so the new values apply from the next request onward.
        /// </summary>
        public void SetClassVariables(Drabetia.Dictation.Client.Client2.TypistSettings clsTypistSettings, TypistCurrentJob currentJob)
        {
            this.clsTypistSettings = clsTypistSettings;
            this.currentJob = currentJob;
        }

        /// <summary>
        /// Passes an Integration Event to the wsiEvents object.
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="info"></param>
        public void FireIntegrationEvent(eTypistEvents eventId, string info)
        {
            // Sends nothing once CloseEvents has cleared the object. The enum value is passed to
            // the events object as its integer id.
            if (clsWsiEvents != null)
            {
                clsWsiEvents.OnWsEvent((int)eventId, info);
            }
        }

        /// <summary>
        /// close wsiEvent object
        /// </summary>
        public void CloseEvents()
        {
            // Does nothing when the object is already cleared, so a second call has no effect.
            // Otherwise it blanks this client's caption, resets the client type, may leave the
            // Running Object Table and finally drops the reference.
            if (clsWsiEvents != null)
            {
                //clear caption
                clsWsiEvents.WindowCaptionT = String.Empty;

                //10/5/2007-Reset Client type when closing activex
                clsWsiEvents.ResetClientType(8);

                /*Remove object from ROT only if ControlCenter closed*/
                if ((clsWsiEvents != null) && (clsWsiEvents.WindowCaptionA != null) && (clsWsiEvents.WindowCaptionA.Length == 0))
                {
                    // Leaves the Running Object Table only when WindowCaptionA is an empty string.
                    // A null or non-empty caption keeps the object registered.
                    clsWsiEvents.RemoveFromROT();
                }

                //clear wsievents object
                clsWsiEvents = null;
            }
        }//EO CloseEvents

        /// <summary>
        /// Attaches to or creates the shared events object and subscribes to its requests. It runs
        /// once per constructor call.
        /// </summary>
        private void InitEvents()
        {
            try
            {
                // GetActiveObject looks up the ProgID in the Running Object Table and throws when
                // no instance is registered. That sends control to the catch block, which creates
                // and registers one.
                clsWsiEvents = (wsiEvents.clsEvents)System.Runtime.InteropServices.Marshal.GetActiveObject("wsiEvents.clsEvents");
                clsWsiEvents.WindowCaptionT = formMain.Text;
            }
            catch
            {
                // The cast runs before the assignment, so a failed lookup leaves the field null.
                // If the lookup succeeded but setting the caption threw, the attached instance is
                // kept instead of being replaced.
                if (clsWsiEvents == null)
                {
                    clsWsiEvents = new wsiEvents.clsEvents();
                }
                clsWsiEvents.WindowCaptionT = formMain.Text;
                // Registering the new instance lets later clients find it through the same
                // GetActiveObject lookup.
                clsWsiEvents.RegisterToROT();

            }

            // Both paths reach this subscription, and from here on every request from the events
            // object enters through clsWsiEvents_wsGetData.
            clsWsiEvents.wsGetData += new wsiEvents.clsEvents.wsGetDataEventHandler(clsWsiEvents_wsGetData);
        }

        /// <summary>
        /// Pass integration data into Remote Command
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="info"></param>
        private void ProcessCommand(int eventId, ref wsiEvents.clsObject info)
        {
            try
            {
                // The request text is kept here because several cases overwrite info.strInfo with
                // the reply. info is passed by ref from the dispatcher.
                string request = info.strInfo;
                
                DrabeTia.Libraries.Diagnostics.Logger.Debug("ProcessCommand eventId=" + eventId.ToString() + " request=" + request);

                // An id with no matching case writes nothing, so the caller reads its own request
                // text back in strInfo.
                switch (eventId)
                {
                    #region All
                    case (int)eTypistEvents.trlwTypClose:
                        // Closes the form only when the request text equals "WAITFORNOTHING". Any
                        // other text is ignored.
                        if (request.CompareTo("WAITFORNOTHING") == 0)
                        {
                            formMain.Close();
                        }
                        break;

                    case (int)eTypistEvents.trlwTypMaximize:
                        if (formMain.WindowState != FormWindowState.Maximized)
                        {
                            formMain.WindowState = FormWindowState.Maximized;
                        }
                        formMain.Visible = true;
                        // Setting TopMost to true and then back to false brings the window in
                        // front of others without keeping it pinned above them.
                        formMain.TopMost = true;
                        formMain.TopMost = false;
                        break;

                    case (int)eTypistEvents.trlwTypMinimize:
                        if (formMain.WindowState != FormWindowState.Minimized)
                        {
                            formMain.WindowState = FormWindowState.Minimized;
                        }
                        formMain.Visible = true;
                        break;

                    case (int)eTypistEvents.trlwTypGoOffLine:
                        // Going offline is refused silently, with no reply written, when the
                        // settings deny offline access. Going online in the next case has no such
                        // check.
                        if (clsTypistSettings.AllowedOfflineAccess)
                        {
                            formMain.GoOffLineByRemote();
                        }
                        break;

                    case (int)eTypistEvents.trlwTypGoOnLine:
                        formMain.GoOnLineByRemote();
                        break;

                    case (int)eTypistEvents.trlwTypStartNext:
                        formMain.StartNextJobByRemote();
                        break;

                    case (int)eTypistEvents.trlwTypSelect:                //2.1.1.10
                        // The request text is forwarded unchanged inside RemoteApiEventArgs for
                        // the form to interpret.
                        RemoteApiEventArgs msg = new RemoteApiEventArgs();
                        msg.strInfo = info.strInfo;
                        formMain.startSelectedJobByRemote(msg);
                        break;

                    case (int)eTypistEvents.trlwTypAccept:
                        // Text that is not an integer throws FormatException, which the catch at
                        // the end of this method logs. A negative id skips the move and leaves the
                        // request text as the reply.
                        int jobId = System.Convert.ToInt32(request);
                        if (jobId >= 0)
                        {
                            string error = string.Empty;
                            // Approves the job, sends it to the default group under this typist's
                            // user id and returns any error text from MoveJob as the reply. The
                            // local job list is then reloaded.
                            formMain.MoveJob(jobId, Constants.TypistChanges.chgApproveJob, Constants.TypistGroupChanges.ToDefaultGroup, this.clsTypistSettings.UserId, 0, ref error);
                            info.strInfo = error;
                            formMain.LoadLocalJobsData(true, true);
                        }
                        break;

                    case (int)eTypistEvents.trlwTypReject:
                        string result = string.Empty;
                        // Parses the job id the same way as accept but without the negative check.
                        // The reject result text becomes the reply and the job list is reloaded.
                        formMain.RejectJob(System.Convert.ToInt32(request), ref result);
                        info.strInfo = result;
                        formMain.LoadLocalJobsData(true, true);
                        break;
                    #endregion


                    #region CurrentJob - Audio
                    case (int)eTypistEvents.trlwTypComplete:
                        // Stops typing audio and always replies with an empty string.
                        currentJob.AudioMethods(audioFunction.audioStopTyping);
                        info.strInfo = string.Empty;
                        break;

                    case (int)eTypistEvents.trlwTypEnd:
                        // Pauses playback if the job is playing and stops winding if it is
                        // winding. Whatever those audio calls return, the reply is then set to an
                        // empty string.
                        if (currentJob.AudioState == DrabeTia.Client.SRSynching.AudioStates.playing)
                        {
                            info.strInfo = System.Convert.ToString(currentJob.AudioMethods(audioFunction.audioPause));
                        }
                        if (currentJob.AudioState == DrabeTia.Client.SRSynching.AudioStates.winding)
                        {
                            info.strInfo = System.Convert.ToString(currentJob.AudioMethods(audioFunction.audioKillWind));
                        }
                        info.strInfo = string.Empty;
                        break;

                    case (int)eTypistEvents.trlwTypPlayCompleted:
                        formMain.StartNextJobByRemote();
                        break;

                    case (int)eTypistEvents.trlwTypFinish:
                        // The confirmation flag is saved and switched off while the form completes
                        // the job, then restored afterwards.
                        bool confirmEndJobCommand = this.clsTypistSettings.ConfirmEndJobCommands;
                        this.clsTypistSettings.ConfirmEndJobCommands = false;

                        #region finish
                        // The text is matched without regard to case: "complete" selects
                        // reason_FINISHCOMPLETE. Any other text completes nothing, but the
                        // confirmation flag is still restored.
                        if (info.strInfo.ToUpper() == "COMPLETEANDSTARTNEXT")
                        {
                            formMain.CompleteJobByRemote(Constants.playbarEventReason.reason_FINISHCOMPLETEANDSTARTNEXT);
                        }
                        else if (info.strInfo.ToUpper() == "COMPLETE")
                        {
                            formMain.CompleteJobByRemote(Constants.playbarEventReason.reason_FINISHCOMPLETE);
                        }
                        else if (info.strInfo.ToUpper() == "LEAVEOPEN")
                        {
                            formMain.CompleteJobByRemote(Constants.playbarEventReason.reason_FINISHLEAVE);
                        }
                        #endregion

                        this.clsTypistSettings.ConfirmEndJobCommands = confirmEndJobCommand;
                        break;

                    case (int)eTypistEvents.trlwTypVerify:
                        bool confirmEndJobCommands = this.clsTypistSettings.ConfirmEndJobCommands;
                        // As with finish, the confirmation flag is off while SRCheckEnding(true)
                        // runs and is restored afterwards. The reply is always empty.
                        this.clsTypistSettings.ConfirmEndJobCommands = false;

                        currentJob.TypistPlaybar.SRCheckEnding(true);

                        info.strInfo = string.Empty;
                        this.clsTypistSettings.ConfirmEndJobCommands = confirmEndJobCommands;
                        break;

                    case (int)eTypistEvents.trlwTypGetAudioPos:
                        info.strInfo = System.Convert.ToString(currentJob.AudioMethods(audioFunction.audioAudioPosition));
                        break;

                    // Resume and stopped requests only stop an active wind. In any other audio
                    // state no reply is written.
                    case (int)eTypistEvents.ereqResume:
                        if (currentJob.AudioState == DrabeTia.Client.SRSynching.AudioStates.winding)
                        {
                            info.strInfo = System.Convert.ToString(currentJob.AudioMethods(audioFunction.audioKillWind));
                        }
                        break;

                    case (int)eTypistEvents.ereqGetAudioLength:
                        info.strInfo = System.Convert.ToString(currentJob.AudioMethods(audioFunction.audioGetAudioLength));
                        break;

                    case (int)eTypistEvents.ereqStopped:
                        if (currentJob.AudioState == DrabeTia.Client.SRSynching.AudioStates.winding)
                        {
                            info.strInfo = System.Convert.ToString(currentJob.AudioMethods(audioFunction.audioKillWind));
                        }
                        break;

                    case (int)eTypistEvents.ereqEnd:
                        // Unlike trlwTypEnd, this keeps the audio call's result as the reply.
                        // AudioState is read again before the second check, so if the job is still
                        // winding after the pause, the wind result wins.
                        if (currentJob.AudioState == DrabeTia.Client.SRSynching.AudioStates.playing)
                        {
                            info.strInfo = System.Convert.ToString(currentJob.AudioMethods(audioFunction.audioPause));
                        }
                        if (currentJob.AudioState == DrabeTia.Client.SRSynching.AudioStates.winding)
                        {
                            info.strInfo = System.Convert.ToString(currentJob.AudioMethods(audioFunction.audioKillWind));
                        }
                        break;

                    case (int)eTypistEvents.ereqComplete:
                        info.strInfo = System.Convert.ToString(currentJob.AudioMethods(audioFunction.audioComplete));
                        break;

                    case (int)eTypistEvents.ereqRewind:
                        info.strInfo = System.Convert.ToString(currentJob.AudioMethods(audioFunction.audioRewind));
                        break;

                    case (int)eTypistEvents.ereqSkipBack:
                        info.strInfo = System.Convert.ToString(currentJob.AudioMethods(audioFunction.audioSkipBack));
                        break;

                    case (int)eTypistEvents.ereqSkipForward:
                        info.strInfo = System.Convert.ToString(currentJob.AudioMethods(audioFunction.audioSkipForward));
                        break;

                    case (int)eTypistEvents.ereqCurrentPosition:
                        // Reports the playback position in milliseconds as text.
                        info.strInfo = currentJob.PositionInMiliseconds.ToString();
                        break;

                    case (int)eTypistEvents.ereqJobLength:
                        info.strInfo = System.Convert.ToString(currentJob.JobLength);
                        break;

                    case (int)eTypistEvents.ereqSeek:
                        // Scales the requested position against the job length onto a 0 to 10000
                        // range. For example, 30000 with a length of 120000 gives 0.25 × 10000 =
                        // 2500, which is passed to audioSeekMs. A length of zero produces an
                        // infinite or NaN value, so Convert.ToInt32 throws OverflowException,
                        // which is logged. Text that is not a number throws FormatException.
                        Double requestedPosition = Convert.ToDouble(request);
                        Double length = currentJob.JobLength;
                        Double lengthToSeek = (requestedPosition / length) * 10000;
                        info.strInfo = System.Convert.ToString(currentJob.AudioMethods(audioFunction.audioSeekMs, Convert.ToInt32(lengthToSeek)));
                        break;
                    #endregion


                    #region BrowseJobs
                    case (int)eTypistEvents.trlwTypBrowseRefresh:
                        // Replies "True" when the reload succeeds and "False" when it throws. The
                        // inner catch keeps a reload failure out of the outer warning log.
                        try
                        {
                            formMain.LoadLocalJobsData(true, true);
                            info.strInfo = true.ToString();
                        }
                        catch (Exception ex)
                        {
                            System.Console.WriteLine(ex);
                            info.strInfo = false.ToString();
                        }
                        break;
                    // Handles the second refresh id exactly the same way as trlwTypBrowseRefresh.
                    case (int)eTypistEvents.trlwTypRefresh:
                        try
                        {
                            formMain.LoadLocalJobsData(true, true);
                            info.strInfo = true.ToString();
                        }
                        catch (Exception ex)
                        {
                            System.Console.WriteLine(ex);
                            info.strInfo = false.ToString();
                        }
                        break;

                    case (int)eTypistEvents.trlwTypBrowserDisplay:
                        // "1", "-1" or "true" in any case shows the main window, and any other
                        // text hides it.
                        formMain.Visible = RemoteControl.ConvertToBoolean(request);
                        break;
                    #endregion

                    #region Playbar Display
                    case (int)eTypistEvents.trlwPlaybarDisplay:
                        // Without a current job the playbar request is ignored and no reply is
                        // written.
                        if (currentJob != null)
                        {
                            currentJob.TypistPlaybar.Visible = RemoteControl.ConvertToBoolean(request);
                        }
                        break;

                    case (int)eTypistEvents.ereqGetTypingStatus:
                        // Without a current job the reply is NotTyping, so this request never
                        // fails for lack of a job.
                        if (currentJob != null)
                        {
                            info.strInfo = Convert.ToString(currentJob.TypingStatus);
                        }
                        else
                        {
                            info.strInfo = Convert.ToString(TypingStatusEnum.NotTyping);
                        }
                        break;

                    case (int)eTypistEvents.trlwTypGetRejectedJobs:
                        string rejectJobs = string.Empty;

                        // Joins the rejected job numbers with commas and always ends with "0":
                        // ["12","15"] gives "12,15,0", and an empty list gives just "0".
                        foreach (string jobnum in formMain.rejectedJobs)
                        {
                            rejectJobs = rejectJobs + jobnum + ",";
                        }
                        rejectJobs += "0";

                        info.strInfo = rejectJobs;
                        break;
                    #endregion
                } //EO case list

            }
            catch (System.Exception exc)
            {
                // Any exception, including parse failures, is logged as a warning. The reply then
                // holds whatever was last written to strInfo.
                DrabeTia.Libraries.Diagnostics.Logger.Warning("Error in ProcessCommand", exc);
            }
        }//EO ProcessCommand

        /// <summary>
        /// Set properties in the current job
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="infoObj"></param>
        private void SetTypistJobProperties(int eventId, wsiEvents.clsObject infoObj)
        {
            try
            {
                // Four guards return without a reply when there is no job, no playbar, no loaded
                // job or no edit permission. In each case strInfo still holds the request text.
                if (currentJob == null)
                {
                    return;
                }
                if (currentJob.TypistPlaybar == null)
                {
                    return;
                }
                if (!(currentJob.IsJobLoaded))
                {
                    return;
                }
                if (!(this.clsTypistSettings.AllowedToEditJobs))
                {
                    return;
                }

                string request = infoObj.strInfo;
                string tempStr = string.Empty;

                switch (eventId)
                {
                    #region Current Job
                    case (int)eTypistEvents.trlwTypSetAuthNotes:
                        tempStr = "a_notes";
                        // Truncates notes to 254 characters before storing them under the job
                        // field key. A null request becomes an empty string.
                        currentJob.ClsTypistCurrentJob.SetJobproperty(tempStr, SetMaxStringLength(request, 254));
                        break;

                    case (int)eTypistEvents.trlwTypSetMacro:
                        tempStr = "dt_macro";
                        // Truncates the macro to 36 characters.
                        currentJob.ClsTypistCurrentJob.SetJobproperty(tempStr, SetMaxStringLength(request, 36));
                        break;

                    case (int)eTypistEvents.trlwTypSetNotes:
                        tempStr = "j_notes";
                        currentJob.ClsTypistCurrentJob.SetJobproperty(tempStr, SetMaxStringLength(request, 254));
                        break;

                    case (int)eTypistEvents.trlwTypSetOnHold:
                        tempStr = "j_onhold";
                        // On-hold, priority, review and the SR fields are stored as the raw
                        // request text, without conversion.
                        currentJob.ClsTypistCurrentJob.SetJobproperty(tempStr, request);
                        break;

                    case (int)eTypistEvents.trlwTypSetPriority:
                        tempStr = "j_priority";
                        currentJob.ClsTypistCurrentJob.SetJobproperty(tempStr, request);
                        break;

                    case (int)eTypistEvents.trlwTypSetRedate:
                        tempStr = "j_redate";
                        // Dates are parsed by Convert.ToDateTime using the current culture.
                        // Unparsable text throws FormatException, which is logged.
                        currentJob.ClsTypistCurrentJob.SetJobproperty(tempStr, Convert.ToDateTime(request));
                        break;

                    case (int)eTypistEvents.trlwTypSetReview:
                        tempStr = "j_review";
                        currentJob.ClsTypistCurrentJob.SetJobproperty(tempStr, request);
                        break;

                    case (int)eTypistEvents.trlwTypSetSRCheckComplete:
                        tempStr = "j_srcheckcomplete";
                        currentJob.ClsTypistCurrentJob.SetJobproperty(tempStr, request);
                        break;

                    case (int)eTypistEvents.trlwTypSetSRStatus:
                        tempStr = "j_srstatus";
                        currentJob.ClsTypistCurrentJob.SetJobproperty(tempStr, request);
                        break;

                    case (int)eTypistEvents.trlwTypSetStatus:
                        tempStr = "j_status";
                        // Status, department and job type must parse as integers, or the change is
                        // logged and skipped.
                        currentJob.ClsTypistCurrentJob.SetJobproperty(tempStr, Convert.ToInt32(request));
                        break;

                    case (int)eTypistEvents.trlwTypSetStdate:
                        tempStr = "j_stdate";
                        currentJob.ClsTypistCurrentJob.SetJobproperty(tempStr, Convert.ToDateTime(request));
                        break;

                    case (int)eTypistEvents.trlwTypSetUser:
                        // The first character is a zero-based field index and the rest is the
                        // value: "2Smith" writes "Smith", cut to 256 characters, into j_user3.
                        // Empty text or a non-digit first character throws, and the exception is
                        // logged.
                        int num = System.Convert.ToInt32(request.Substring(0, 1)) + 1;
                        tempStr = "j_user" + num.ToString();
                        string userfield = SetMaxStringLength(request.Substring(1, request.Length - 1), 256);
                        currentJob.ClsTypistCurrentJob.SetJobproperty(tempStr, userfield);
                        break;

                    //3/7/2007
                    case (int)eTypistEvents.ereqSetZipFile:
                        // The only setter that writes a reply. It returns the result of adding the
                        // requested file to the job's zip with false as the second argument.
                        infoObj.strInfo = System.Convert.ToString(currentJob.ZipAddFile(request, false));
                        break;

                    case (int)eTypistEvents.trlwSetDeptID:
                        tempStr = "j_dept";
                        currentJob.ClsTypistCurrentJob.SetJobproperty(tempStr, Convert.ToInt32(request));
                        break;

                    case (int)eTypistEvents.trlwSetJobType:
                        tempStr = "j_jobtype";
                        currentJob.ClsTypistCurrentJob.SetJobproperty(tempStr, Convert.ToInt32(request));
                        break;

                    //25/10/2007 - Set Username to Data1 Field
                    case (int)eTypistEvents.trlwSetUsernameToData1:
                        // Stores the request text as given in the j_data1 field.
                        tempStr = "j_data1";
                        currentJob.ClsTypistCurrentJob.SetJobproperty(tempStr, request);

                        break;
                    #endregion
                } //EO eventId switch

                string x = currentJob["j_dept"].ToString();
            }
            catch (System.Exception exc)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Warning("Error in SetTypistJobProperties", exc);
            }
        }//EO SetTypistJobProperties

        /// <summary>
        /// Get Typist Settings
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="Info"></param>
        private void GetTypistSettings(int eventId, wsiEvents.clsObject Info)
        {
            try
            {

                // Only trlSetVolume reads the request text. Every other case overwrites strInfo
                // with the setting's value.
                string request = Info.strInfo;

                DrabeTia.Libraries.Diagnostics.Logger.Debug("GetTypistSettings eventId=" + eventId.ToString() + " request=" + request);

                switch (eventId)
                {
                    #region Settings
                    case (int)eTypistEvents.trlgetAllowAllocation:
                        // Boolean settings are returned through ToString as "True" or "False".
                        Info.strInfo = this.clsTypistSettings.AllowedToAllocateToOtherTypists.ToString();
                        break;

                    case (int)eTypistEvents.trlgetAllowAllocationToThem:
                        Info.strInfo = this.clsTypistSettings.AllowedToAllocateToThemselves.ToString();
                        break;

                    case (int)eTypistEvents.trlgetAllowEditJob:
                        Info.strInfo = this.clsTypistSettings.AllowedToEditJobs.ToString();
                        break;

                    case (int)eTypistEvents.trlgetAllowEditSecurityCode:
                        Info.strInfo = this.clsTypistSettings.AllowedToEditSecurityCode.ToString();
                        break;

                    case (int)eTypistEvents.trlgetAllowJobReject:
                        Info.strInfo = this.clsTypistSettings.AllowedToRejectJobs.ToString();
                        break;

                    case (int)eTypistEvents.trlgetAllowJobSelection:
                        Info.strInfo = clsTypistSettings.AllowedToSelectJobs.ToString();
                        break;

                    case (int)eTypistEvents.trlgetAutoRefresh:
                        Info.strInfo = this.clsTypistSettings.AutoRefresh.ToString();
                        break;

                    case (int)eTypistEvents.trlgetConfirmEndJob:
                        Info.strInfo = this.clsTypistSettings.ConfirmEndJobCommands.ToString();
                        break;

                    case (int)eTypistEvents.trlgetFastRewind:
                        Info.strInfo = this.clsTypistSettings.FastRewind.ToString();
                        break;

                    case (int)eTypistEvents.trlgetHWND:
                        Info.strInfo = this.clsTypistSettings.hWnd.ToString();
                        break;

                    case (int)eTypistEvents.getInternetUserName:
                        Info.strInfo = this.clsTypistSettings.InternetUserName.ToString();
                        break;

                    case (int)eTypistEvents.trlgetLanguage:
                        Info.strInfo = this.clsTypistSettings.Language.ToString();
                        break;

                    case (int)eTypistEvents.trlgetLicensedto:
                        // LicensedTo and Version are method calls, unlike the property reads
                        // around them.
                        Info.strInfo = this.clsTypistSettings.LicensedTo().ToString();
                        break;

                    case (int)eTypistEvents.trlgetMainFormHeight:
                        Info.strInfo = this.clsTypistSettings.MainFormHeight.ToString();
                        break;

                    case (int)eTypistEvents.trlgetMainFormLeft:
                        Info.strInfo = this.clsTypistSettings.MainFormLeft.ToString();
                        break;

                    case (int)eTypistEvents.trlgetMainFormWidth:
                        Info.strInfo = this.clsTypistSettings.MainFormWidth.ToString();
                        break;

                    case (int)eTypistEvents.trlgetMainFormTop:
                        Info.strInfo = this.clsTypistSettings.MainformTop.ToString();
                        break;

                    case (int)eTypistEvents.ereqGetNewWorkNotification:
                        Info.strInfo = this.clsTypistSettings.NewWorkNotification.ToString();
                        break;

                    case (int)eTypistEvents.trlgetNormalRewind:
                        Info.strInfo = this.clsTypistSettings.NormalRewind.ToString();
                        break;

                    case (int)eTypistEvents.trlgetOnline:
                        Info.strInfo = this.clsTypistSettings.OnLine.ToString();
                        break;

                    case (int)eTypistEvents.trlgetPauseRewind:
                        Info.strInfo = this.clsTypistSettings.PauseRewind.ToString();
                        break;

                    case (int)eTypistEvents.trlgetPlaybarLeft:
                        Info.strInfo = this.clsTypistSettings.PlaybarLeft.ToString();
                        break;

                    case (int)eTypistEvents.trlgetPlaybarTop:
                        Info.strInfo = this.clsTypistSettings.PlaybarTop.ToString();
                        break;

                    case (int)eTypistEvents.trlgetPreviewSecs:
                        Info.strInfo = this.clsTypistSettings.PreviewSeconds.ToString();
                        break;

                    case (int)eTypistEvents.trlgetRefreshInterval:
                        Info.strInfo = this.clsTypistSettings.RefreshInterval.ToString();
                        break;

                    case (int)eTypistEvents.trlgetSpeed:
                        Info.strInfo = this.clsTypistSettings.Speed.ToString();
                        break;

                    //12/9/2007
                    case (int)eTypistEvents.ereqGetSpeechRecogHighlighting:
                        // The only value in this method read from the application's
                        // Properties.Settings instead of the typist settings.
                        Info.strInfo = Properties.Settings.Default.SpeechRecognitionCorrectionHighlighting.ToString();
                        break;

                    case (int)eTypistEvents.trlgetUpLoadURL:
                        Info.strInfo = this.clsTypistSettings.UploadURL.ToString();
                        break;

                    case (int)eTypistEvents.trlgetUserID:
                        Info.strInfo = this.clsTypistSettings.UserId.ToString();
                        break;

                    case (int)eTypistEvents.getUserName:
                        Info.strInfo = this.clsTypistSettings.UserName.ToString();
                        break;

                    case (int)eTypistEvents.trlgetUserSettingsDirectory:
                        Info.strInfo = this.clsTypistSettings.UserWorkingDirectory.ToString();
                        break;

                    case (int)eTypistEvents.trlgetVersion:
                        Info.strInfo = this.clsTypistSettings.Version().ToString();
                        break;

                    case (int)eTypistEvents.trlgetVolume:
                        Info.strInfo = this.clsTypistSettings.Volume.ToString();
                        break;

                    case (int)eTypistEvents.trlgetDrabetiaURL:
                        Info.strInfo = this.clsTypistSettings.DrabeTiaURL.ToString();
                        break;

                    case (int)eTypistEvents.trlgetWordProcessor:
                        Info.strInfo = this.clsTypistSettings.WordProcessor.ToString();
                        break;

                    case (int)eTypistEvents.trlgetWorkingDirectory:
                        Info.strInfo = this.clsTypistSettings.WorkingDirectory.ToString();
                        break;

                    case (int)eTypistEvents.trlSetVolume:
                        // Empty text leaves the volume unchanged. Text that is not an integer
                        // stores 5: "abc" gives 5, "8" gives 8.
                        if (request.Length > 0)
                        {
                            int requestedValue = 5;
                            try
                            {
                                requestedValue = System.Convert.ToInt32(request);
                            }
                            catch { }
                            this.clsTypistSettings.Volume = requestedValue;
                        }
                        // The reply is always the volume now in effect, including when the request
                        // was empty.
                        Info.strInfo = this.clsTypistSettings.Volume.ToString();
                        break;
                    #endregion

                    //6/1/2008 added to check whether browse list get data or not
                    case (int)eTypistEvents.trlwTypQueueRefreshStatus:
                        // Replies "0" when the form has no job data source and "1" otherwise.
                        if (formMain.IsDataSourceNull())
                        {
                            Info.strInfo = "0";
                        }
                        else
                        {
                            Info.strInfo = "1";
                        }
                        break;

                    //9/4/2008 added to get queue refresh status independently
                    case (int)eTypistEvents.ereqQueueRefreshStatus:
                        // This id and ereqGetQueueRefreshStatus return the same flag.
                        Info.strInfo = formMain.IsQueueRefreshed.ToString();
                        break;

                    case (int)eTypistEvents.ereqGetQueueRefreshStatus:
                        Info.strInfo = formMain.IsQueueRefreshed.ToString();
                        break;

                    case (int)eTypistEvents.ereqIsCompleteJobRequestComplete:
                        Info.strInfo = formMain.IsCompleteJobRequestComplete.ToString();
                        break;

                    case (int)eTypistEvents.ereqGetIsJobLoaded:
                        // Replies with lowercase "true" or "false", unlike ereqIsJobLoaded, which
                        // uses "1" or "0". A null job throws, and the exception is logged with the
                        // request text left as the reply.
                        if (currentJob.IsJobLoaded)
                        {
                            Info.strInfo = "true";
                        }
                        else
                        {
                            Info.strInfo = "false";
                        }
                        break;

                    case (int)eTypistEvents.ereqIsLogonSucceeded:
                        Info.strInfo = formMain.hasLogonSucceeded().ToString();
                        break;

                    case (int)eTypistEvents.trlgetFacilityUserName:
                        Info.strInfo = this.clsTypistSettings.FacilityUserName.ToString();
                        break;
                } //EO eventId case

            }
            catch (System.Exception exc)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Warning("Error in GetTypistSettings", exc);
            }

        }//EO GetTypistSettings

        /// <summary>
        /// Get Typist Job Properties
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="info"></param>
        private void GetTypistJobProperties(int eventId, wsiEvents.clsObject info)
        {
            try
            {

                // Apart from the user field cases, the request text is only logged. The cases
                // below take their replies from the current job or the form.
                string request = info.strInfo;

                DrabeTia.Libraries.Diagnostics.Logger.Debug("GetTypistJobProperties eventId=" + eventId.ToString() + " request=" + request);

                //job check not required for some event
                if (eventId != (int)eTypistEvents.ereqIsJobLoaded)
                {
                    // These guards return without a reply when no job is loaded, so strInfo keeps
                    // the request text. ereqIsJobLoaded skips them so it can answer "0".
                    if (currentJob == null)
                    {
                        return;
                    }
                    if (currentJob.TypistPlaybar == null)
                    {
                        return;
                    }
                    if (!(currentJob.IsJobLoaded))
                    {
                        return;
                    }
                }
                switch (eventId)
                {
                    case (int)eTypistEvents.trlgetAuthDescription:
                        // The author description is read from the department record, and the other
                        // author values from the author record, by field key.
                        info.strInfo = currentJob.Department("d_desc").ToString();
                        break;

                    case (int)eTypistEvents.trlgetAuthEmail:
                        info.strInfo = currentJob.Author("a_email").ToString();
                        break;

                    case (int)eTypistEvents.trlgetAuthFax:
                        info.strInfo = currentJob.Author("a_fax").ToString();
                        break;

                    case (int)eTypistEvents.trlgetAuthID:
                        info.strInfo = currentJob.Author("a_id").ToString();
                        break;

                    case (int)eTypistEvents.trlgetAuthMobile:
                        info.strInfo = currentJob.Author("a_mobile").ToString();
                        break;

                    case (int)eTypistEvents.trlgetAuthName:
                        info.strInfo = currentJob.Author("a_name").ToString();
                        break;

                    case (int)eTypistEvents.trlgetAuthNotes:
                        info.strInfo = currentJob.Author("a_notes").ToString();
                        break;

                    case (int)eTypistEvents.trlgetAuthPager:
                        info.strInfo = currentJob.Author("a_pager").ToString();
                        break;

                    case (int)eTypistEvents.trlgetAuthPhone:
                        info.strInfo = currentJob.Author("a_wphone").ToString();
                        break;

                    case (int)eTypistEvents.trlgetAuthTitle:
                        info.strInfo = currentJob.Author("a_title").ToString();
                        break;

                    case (int)eTypistEvents.trlgetCurrentPosition:
                        // The indexer reads job fields by name. A missing key or null value makes
                        // ToString throw, and the exception is logged.
                        info.strInfo = currentJob["j_curpos"].ToString();
                        break;

                    case (int)eTypistEvents.trlgetMacro:
                        info.strInfo = currentJob.Macro;
                        break;

                    case (int)eTypistEvents.trlgetMM2:
                        // Replies "1" when the form finds an audio file for the job number and "0"
                        // otherwise.
                        if (formMain.AudioFileExists(currentJob.JobNumber))
                        {
                            info.strInfo = "1";
                        }
                        else
                        {
                            info.strInfo = "0";
                        }
                        break;

                    case (int)eTypistEvents.trlgetMTAPDate:
                        info.strInfo = currentJob["j_lastupdated"].ToString();
                        break;

                    case (int)eTypistEvents.trlgetMTLength:
                        info.strInfo = currentJob["j_length"].ToString();
                        break;

                    case (int)eTypistEvents.trlgetMTNotes:
                        info.strInfo = currentJob["j_notes"].ToString();
                        break;

                    case (int)eTypistEvents.trlgetMTNumber:
                        info.strInfo = currentJob["j_jnumber"].ToString();
                        break;

                    case (int)eTypistEvents.trlgetMTOntoHold:
                        info.strInfo = currentJob["j_onhold"].ToString();
                        break;

                    case (int)eTypistEvents.trlgetMTPrKey:
                        info.strInfo = currentJob["j_prkey"].ToString();
                        break;

                    case (int)eTypistEvents.trlgetMTPriority:
                        info.strInfo = currentJob["j_priority"].ToString();
                        break;

                    case (int)eTypistEvents.trlgetMTRedate:
                        info.strInfo = currentJob["j_redate"].ToString();
                        break;

                    case (int)eTypistEvents.trlgetMTReview:
                        info.strInfo = currentJob["j_review"].ToString();
                        break;

                    case (int)eTypistEvents.trlgetMTSRCheckComplete:
                        info.strInfo = currentJob.SRCheckComplete.ToString();
                        break;

                    case (int)eTypistEvents.trlgetMTSRCorrectionText:
                        // Stored SR correction text is RTF, so it is converted to plain text
                        // before being returned.
                        info.strInfo = ConvertRTFtoText(currentJob.SRCorrectionText);
                        break;

                    case (int)eTypistEvents.trlgetMTSRStatus:
                        info.strInfo = currentJob["j_srstatus"].ToString();
                        break;

                    case (int)eTypistEvents.trlgetMTSTApplicationSettingsDir:
                        // Always replies with an empty string. The zip file name, zip, reports and
                        // SID data cases below do the same.
                        info.strInfo = String.Empty;
                        break;

                    case (int)eTypistEvents.trlgetMTStatus:
                        info.strInfo = currentJob["j_status"].ToString();
                        break;

                    case (int)eTypistEvents.trlgetMTSTDate:
                        info.strInfo = currentJob["j_stdate"].ToString();
                        break;

                    case (int)eTypistEvents.trlgetMTTemplate:
                        info.strInfo = currentJob.Jobtype("jt_desc").ToString();
                        break;

                    case (int)eTypistEvents.trlgetMTType:
                        info.strInfo = currentJob["j_jobtype"].ToString();
                        break;

                    case (int)eTypistEvents.trlgetTimeTyping:
                        // This returns the total whole seconds of the TimeSpan. For example,
                        // 2 minutes 5 seconds gives "125".
                        info.strInfo = ((int)currentJob.TotalTypingTime.TotalSeconds).ToString();
                        break;

                    case (int)eTypistEvents.trlgetUserField:
                        // The caller's index is zero-based: "0" reads j_user1. Text that is not an
                        // integer throws, and the exception is logged.
                        int num = System.Convert.ToInt32(request) + 1;
                        info.strInfo = currentJob["j_user" + num.ToString()].ToString();
                        break;

                    case (int)eTypistEvents.trlgetuserfieldname:
                        // Unlike the user field value, the request is appended without an offset:
                        // "0" reads jt_udesc0. The same applies to jt_utype in the next case.
                        info.strInfo = currentJob.Jobtype("jt_udesc" + request).ToString();
                        break;

                    case (int)eTypistEvents.trlgetuserfieldtype:
                        //2.1.2.0
                        info.strInfo = currentJob.Jobtype("jt_utype" + request).ToString();
                        break;

                    case (int)eTypistEvents.trlwTypGetZipFileName:
                        //2.1.2.0
                        info.strInfo = string.Empty;
                        break;

                    case (int)eTypistEvents.trlwTypBrowserDisplayEnabled:
                        // When a data source exists but the grid is not loaded, neither reply is
                        // written and the request text remains.
                        if (formMain.IsDataSourceNull())
                        {
                            info.strInfo = "0";
                        }
                        else if (formMain.gridLoaded)
                        {
                            info.strInfo = "1";
                        }
                        break;

                    case (int)eTypistEvents.ereqIsJobLoaded:
                        // This case runs without the guards, so a null job throws here, and the
                        // exception is logged.
                        if (!currentJob.IsJobLoaded)
                        {
                            info.strInfo = "0";
                        }
                        else
                        {
                            info.strInfo = "1";
                        }
                        break;

                    case (int)eTypistEvents.trlwTypGetDeptID:
                        info.strInfo = currentJob["j_dept"].ToString();
                        break;

                    //3/7/2007
                    case (int)eTypistEvents.ereqZipFile:
                        info.strInfo = string.Empty;
                        break;

                    //4/10/2007
                    case (int)eTypistEvents.ereqReportsFile:
                        info.strInfo = string.Empty; 
                        break;

                    case (int)eTypistEvents.ereqSidDataFile:
                        info.strInfo = string.Empty; 
                        break;

                    //2/10/2007
                    case (int)eTypistEvents.trlwGetDataFromJ_Data1:
                        // The cast requires the stored value to be a string. Any other type throws
                        // InvalidCastException, which is logged.
                        info.strInfo = (string)currentJob.ClsTypistCurrentJob.GetJobproperty("J_DATA1");
                        break;
                } //eventId case
            }
            catch (System.Exception exc)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Warning("Error in GetTypistJobProperties", exc);
            }

        }//EO GetTypistJobProperties

        /// <summary>
        /// Convert RTF string into plain
        /// </summary>
        /// <param name="rtfText"></param>
        /// <returns></returns>
        private string ConvertRTFtoText(string rtfText)
        {
            // A RichTextBox parses the RTF and exposes its plain text. Invalid RTF makes the Rtf
            // setter throw ArgumentException, which the calling handler's catch logs.
            RichTextBox tempRTBox = new RichTextBox();
            tempRTBox.Rtf = rtfText;
            return tempRTBox.Text;
        }

        /// <summary>
        /// Convert Object to Boolean
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private static bool ConvertToBoolean(string info)
        {
            try
            {
                // "1", "-1" and "true" in any case give true, and anything else, such as "0",
                // "yes" or "", gives false. A null argument throws inside the try and also yields
                // false.
                if (info.CompareTo("1") == 0 || info.CompareTo("-1") == 0 || info.ToLower().CompareTo("true") == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Set string to be no longer than given length
        /// </summary>
        /// <param name="info"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        private static string SetMaxStringLength(string info, int len)
        {
            try
            {
                // Text within the limit is returned as is. A 300-character string with a limit of
                // 254 keeps its first 254 characters, and null falls into the catch and returns an
                // empty string.
                if (info.Length <= len)
                {
                    return info;
                }
                else
                {
                    return info.Substring(0, len);
                }
            }
            catch
            {
                return String.Empty;
            }
        }//EO SetMaxStringLength

        /// <summary>
        /// Event from the wsiEvents object, dispatched by event id range
        /// </summary>
        /// <param name="evId"></param>
        /// <param name="Info"></param>
        private void clsWsiEvents_wsGetData(int evId, ref wsiEvents.clsObject Info)
        {
            // The id range picks the handler: 50 goes to ProcessCommand, 150 to settings, 250 to
            // job reads and 350 to job writes. Negative ids also go to ProcessCommand, and ids of
            // 400 or more are ignored, leaving strInfo unchanged.
            try
            {
                //Request to control DrabeTia
                if (evId < 100)
                {
                    ProcessCommand(evId, ref Info);
                }
                //Typist Settings
                else if (evId < 200)
                {
                    GetTypistSettings(evId, Info);
                }
                //Current Job GET Properties
                else if (evId < 300)
                {
                    GetTypistJobProperties(evId, Info);
                }
                //Current Job SET Properties
                else if (evId < 400)
                {
                    SetTypistJobProperties(evId, Info);
                }
            }
            catch (System.Exception exc)
            {
                // The handlers catch their own exceptions, so this catch only sees failures in the
                // dispatch itself. It keeps errors from propagating back into the events object.
                DrabeTia.Libraries.Diagnostics.Logger.Warning("Error in clsWsiEvents_wsGetData", exc);
            }
        }//EO clsWsiEvents_wsGetData

    }//EO class
}
