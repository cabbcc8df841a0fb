// Part of the Audio Split Controllers class with implementation of the ISplitAudioController interface.

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Practices.Prism.Events;

using DrabeTia.Client.Modules.SplitAudio.Events;
using DrabeTia.Client.Modules.SplitAudio.Models;
using DrabeTia.Client.Modules.SplitAudio.Services;
using DrabeTia.Client.Modules.SplitAudio.Views;
using DrabeTia.Client.Resources;
using DrabeTia.Client.HelperMethods;
using DrabeTia.Libraries.Diagnostics;
using Microsoft.Practices.Prism;

namespace DrabeTia.Client.Modules.SplitAudio.Controllers
{
    /// <summary>
    /// Exported through MEF as ISplitAudioController.
    /// </summary>
    [Export(typeof(ISplitAudioController))]
    [ContractVerification(true)]
    public class SplitAudioController : ISplitAudioController
    {
        #region Governing variables definitions
            ISplitAudioView view;
            IEventAggregator eventAggregator;
            private string drabetiaUrl;
            private string facility;
            private int userId;
            SplitAudioFinishEvent finishEvent;
        #endregion

        /// <summary>
        /// Construction and initialisation related methods.
        /// </summary>
        [ImportingConstructor]
        public SplitAudioController(ISplitAudioView view, IEventAggregator eventAggregator)
        {
            // A missing view is built on the same aggregator. The model is always replaced with a
            // fresh default one.
            if (view == null)
            {
                view = new SplitAudioView(eventAggregator);
            }
            this.view = view;
            this.eventAggregator = eventAggregator;
            this.view.Model = new SplitAudioModel();
        }



        /// <summary>
        /// Sets up the even aggregator and view if required.
        /// </summary>
        public void Initialize()
        {
            if (this.eventAggregator == null)
            {
                this.eventAggregator = new EventAggregator();
            }

            // Subscribing happens only here, so OnFinishEvent never runs unless Initialize was
            // called. The guard keeps repeated calls from subscribing twice.
            if (this.finishEvent == null)
            {

                this.finishEvent = this.eventAggregator.GetEvent<SplitAudioFinishEvent>();
                if (this.finishEvent == null)
                {
                    throw new SplitAudioException(Properties.Resources.CannotGetFinishEvent);
                }
                this.finishEvent.Subscribe(this.OnFinishEvent);
            }

            if (this.view == null)
            {
                this.view = new SplitAudioView(this.eventAggregator);
            }

            this.view.Initialize();
        }



        /// <summary>
        /// Sets up the model's default's.
        /// </summary>
        /// <param name="jobDetails"></param>
        internal void InitializeModelDefaults(ISplitAudioSplitJobDetails jobDetails)
        {
            this.view.Model.NewStartSplitPositionDateTimeFormat = TimeHelperMethods.GetDateTimeFormatFromSeconds(jobDetails.JobPlayPosition);
            // Child length is half the job, capped at 1800 s, using integer division. For example,
            // 3000 s gives 1500, 7200 s gives 1800 and 1 s gives 0.
            this.view.Model.ChildLengthDateTimeFormat = TimeHelperMethods.GetDateTimeFormatFromSeconds((Math.Min(jobDetails.JobLength / 2, 1800)));
            // Jobs shorter than 5 s get no overlap.
            this.view.Model.Overlap = jobDetails.JobLength < 5 ? 0 : 5;
            this.view.Model.FormTitle = String.Format(Properties.Resources.SplitAudioViewFormTitle, jobDetails.JobNumber, jobDetails.AuthorName);
            
            
        }



        /// <summary>
        /// Method running when the SplitAudioFinishEvent event is broadcast on the Prism even aggregator.  This initiates the 
        /// JobSplitter methods inside.
        /// </summary>
        /// <param name="splitAudioFinishEventArgs"></param>
        internal void OnFinishEvent(SplitAudioFinishEventArgs splitAudioFinishEventArgs)
        {
            JobSplitter jobSplitter;
            // The URL, facility and user come from the last Run. Before any Run they are null and
            // 0.
            jobSplitter = new JobSplitter(this.drabetiaUrl, this.facility, userId, splitAudioFinishEventArgs.Model);
            String messageBody = jobSplitter.TestMWSAvailability();
            // Only this exact text counts as ready. Any other text is shown as the error, and
            // empty text is replaced by the generic splitting error.
            if (messageBody == "Valid Blackberry license, good SQL Connection String and valid Upload Folder entry")
            {
                // All is good to go, so now we can run the actual job split.
                String listOfChildren = jobSplitter.SplitJobs();
                Logger.Debug("Successfully called split jobs");
                // This must come before the message box, which shows ConfirmationMessage.
                GenerateConfirmationMessageFromChildJobs(listOfChildren);
                Logger.Debug("Successfully generated the list of child jobs.  List of children is " + listOfChildren);
                MessageBox.Show(this.view.Model.ConfirmationMessage, Properties.Resources.SplitAudioController_SplitComplete, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (messageBody == String.Empty)
                {
                    MessageBox.Show(Properties.Resources.MWSErrorWhileSplitting, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(messageBody, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }



        /// <summary>
        /// Generates the message which is returned at the end of the split, telling the user where the new jobs have ended up.
        /// </summary>
        internal void GenerateConfirmationMessageFromChildJobs(String childJobList)
        {
            
            // A null or empty child list is reported as a failed split.
            if (!String.IsNullOrEmpty(childJobList))
            {
                String locationOfChildren = this.view.Model.ChildJobLocation ==
                                            ChildJobLocationEnum.SharedJobs ?
                                            LangStrings.FolderSharedJobs : LangStrings.FolderMyJobs;
                // The part count is the number of comma-separated entries, so "101,102,103" gives
                // 3.
                int splitCount = childJobList.Split(',').Length;
                this.view.Model.ConfirmationMessage = String.Format(Properties.Resources.JobWasSplitInParts + " \n", this.view.Model.JobNumber, splitCount) + String.Format(Properties.Resources.LocationOfChildren, childJobList, locationOfChildren);
            }
            else
            {
                this.view.Model.ConfirmationMessage = Properties.Resources.MWSErrorWhileSplitting;
            }
        }



        /// <summary>
        /// Initial call required for the Split Audio.  Sets up the view if it is null, reports any exceptions, and then shows the dialog for splitting if all is well.
        /// </summary>
        public void Run(ISplitAudioSplitJobDetails jobDetails)
        {
            // Dispose clears the view, so Run after Dispose throws here.
            if (this.view == null)
            {
                throw new SplitAudioException(Properties.Resources.ViewNullError);
            }
            if (this.view.Model == null)
            {
                throw new SplitAudioException(Properties.Resources.ModelNullError);
            }
            // The model outlives each Run, so options the user chose last time stay unless
            // InitializeModelDefaults overwrites them.
            this.view.Model.JobLength = jobDetails.JobLength;
            this.view.Model.JobNumber = jobDetails.JobNumber;
            this.userId = jobDetails.UserId;
            this.facility = jobDetails.Facility;
            this.drabetiaUrl = jobDetails.DrabetiaUrl;
            this.view.Model.PoReview = jobDetails.PoReview;

            InitializeModelDefaults(jobDetails);
            this.view.SetupValidators();
            // This is modal and blocks until the dialog closes.
            this.view.ShowDialog();
        }



        /// <summary>
        /// Disposal related methods.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }



        /// <summary>
        /// Disposes of the Audio Splitter controller which unsubscribes the Prism events.
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // With disposing false, nothing is released.
            if (!disposing)
            {
                return;
            }
            
            if (this.finishEvent != null)
            {
                this.finishEvent.Unsubscribe(this.OnFinishEvent);
            }
            // After this, Initialize would build a new view and subscribe again.
            this.view = null;
            this.finishEvent = null;
            
            
        }
    } 
} // End of the namespace statement.
