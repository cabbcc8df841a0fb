/*
 * Turns six job counts into notification text for a desktop alert or an email, sends that email
 * through the server request object, and plays matching sound files. The counts are split into own
 * and other jobs, each with all, priority and overdue. Both text builders pass their counts to a
 * shared summary writer but read different settings: the desktop flags combined with count checks,
 * and the email method flags without them. Sounds play on a separate thread through a nested
 * player object. A playingFiles flag, set before that thread starts and cleared by the player's
 * completion event, stops a second sequence from starting while one runs.
 */
using System;
using System.Linq;
using System.Text;
using Drabetia.Dictation.Client.Core;
using Drabetia.Dictation.Client.Client2;
using System.Media;
using System.Threading;

namespace DrabeTia.Client
{
    class Notification
    {


        private readonly clsWsiServerRequests clsServerRequests;
        private readonly ITypistSettings clsTypistSettings;
        /// <summary>
        /// True from the start of a sound sequence until the player raises its completion event;
        /// while it is true, new play requests are ignored.
        /// </summary>
        private bool playingFiles;
        /// <summary>
        /// Most recent player, kept so StopPlayingSoundNotifications can signal it; each new
        /// sequence replaces it.
        /// </summary>
        private PlaySoundFiles playSoundFilesObject;


        public Notification(ITypistSettings clsTypistSettings,clsWsiServerRequests clsServerRequests)
        {
                   
            this.clsTypistSettings=clsTypistSettings;
            this.clsServerRequests = clsServerRequests;

        }


        /// <summary>
        /// A section is written only when one of its categories is enabled in the desktop settings
        /// and has a nonzero count, so the result is empty when nothing qualifies. Example: only
        /// NotifyMyOverdueJobs on, myOverdueJobs 2 and the rest 0 gives the private label followed
        /// by the overdue part with 2, and no public section.
        /// </summary>
        public String CreateDesktopAlertString(int myJobs,int myPriorityJobs,int myOverdueJobs,int otherJobs, int otherPriorityJobs, int otherOverdueJobs)
        {


            System.Text.StringBuilder sb = new StringBuilder();


            bool notifyMyJobs = clsTypistSettings.NotifyMyJobs;
            bool notifyMyPriorityJobs = clsTypistSettings.NotifyMyPriorityJobs;
            bool notifyMyOverdueJobs = clsTypistSettings.NotifyMyOverdueJobs;

            bool notifyOtherJobs = clsTypistSettings.NotifyOtherJobs;
            bool notifyOtherPriorityJobs = clsTypistSettings.NotifyOtherPriorityJobs;
            bool notifyOtherOverdueJobs = clsTypistSettings.NotifyOtherOverdueJobs;


            bool someMyNotificationsToSend =false;
            if (notifyMyJobs && myJobs>0 || notifyMyPriorityJobs && myPriorityJobs>0 || notifyMyOverdueJobs && myOverdueJobs>0)
            {
                someMyNotificationsToSend = true;
                sb.Append(Client.Resources.LangStrings.NotifyPrivate);
                this.WriteSummaryLine(sb, myPriorityJobs,notifyMyPriorityJobs,myOverdueJobs,notifyMyOverdueJobs, myJobs, notifyMyJobs);
            }

            

            if (notifyOtherJobs && otherJobs>0 || notifyOtherPriorityJobs && otherPriorityJobs>0 || notifyOtherOverdueJobs && otherOverdueJobs>0)
            {
                // The line break only separates the two sections, so it is added only when the
                // private section was written.
                if (someMyNotificationsToSend) sb.AppendLine();
                sb.Append(Client.Resources.LangStrings.NotifyPublic);
                this.WriteSummaryLine(sb, otherPriorityJobs, notifyOtherPriorityJobs, otherOverdueJobs, notifyOtherOverdueJobs,otherJobs, notifyOtherJobs);
            }


            return sb.ToString();
        }


        /// <summary>
        /// Each part starts with a space so it follows the label. When showTotalJobs is set, all
        /// three parts are written, even for zero counts. Otherwise priority and overdue appear
        /// only when enabled and positive, and the total is left out. Example: showTotalJobs false,
        /// showPriorityJobs true with 0, showOverdueJobs true with 3 writes only the overdue part
        /// with 3.
        /// </summary>
        private void WriteSummaryLine(StringBuilder sb, int priorityJobs, bool showPriorityJobs, int overdueJobs, bool showOverdueJobs, int totalJobs, bool showTotalJobs)
        {

            if (showTotalJobs || showPriorityJobs && priorityJobs > 0)
            {
                sb.Append(" ").Append(Resources.LangStrings.NotifyPriority).Append(priorityJobs);
            }

            if (showTotalJobs || showOverdueJobs && overdueJobs > 0)
            {
                sb.Append(" ").Append(Resources.LangStrings.NotifyOverdue).Append(overdueJobs);
            }

            if (showTotalJobs)
            {
                sb.Append(" ").Append(Resources.LangStrings.NotifyTotal).Append(totalJobs);
            }
            
        }
        

        /// <summary>
        /// Unlike the desktop version, a section depends only on its email flags and not on the
        /// counts, so an enabled section is written even when all its counts are zero. The summary
        /// writer still drops zero priority and overdue parts unless the total flag is on.
        /// </summary>
        public String CreateEmailAlertString(int myJobs,int myPriorityJobs, int myOverdueJobs, int otherJobs, int otherPriorityJobs, int otherOverdueJobs)
        {


            System.Text.StringBuilder sb = new StringBuilder();


            bool notifyMyJobs = Utility.GetSafeBool(clsTypistSettings.NotifyMyJobsMethod);
            bool notifyMyPriorityJobs = Utility.GetSafeBool(clsTypistSettings.NotifyMyPriorityJobsMethod);
            bool notifyMyOverdueJobs = Utility.GetSafeBool(clsTypistSettings.NotifyMyOverdueJobsMethod);

            bool notifyOtherJobs = Utility.GetSafeBool(clsTypistSettings.NotifyOtherJobsMethod);
            bool notifyOtherPriorityJobs = Utility.GetSafeBool(clsTypistSettings.NotifyOtherPriorityJobsMethod);
            bool notifyOtherOverdueJobs = Utility.GetSafeBool(clsTypistSettings.NotifyOtherOverdueJobsMethod);




            if (notifyMyJobs || notifyMyPriorityJobs || notifyMyOverdueJobs)
            {
                sb.Append(Client.Resources.LangStrings.NotifyPrivate);
                this.WriteSummaryLine(sb, myPriorityJobs, notifyMyPriorityJobs, myOverdueJobs, notifyMyOverdueJobs, myJobs, notifyMyJobs);
            }
            

            if (notifyOtherJobs || notifyOtherPriorityJobs || notifyOtherOverdueJobs) 
            {
                if (notifyMyJobs || notifyMyPriorityJobs || notifyMyOverdueJobs) sb.AppendLine();
                sb.Append(Client.Resources.LangStrings.NotifyPublic);
                this.WriteSummaryLine(sb, otherPriorityJobs, notifyOtherPriorityJobs, otherOverdueJobs, notifyOtherOverdueJobs, otherJobs, notifyOtherJobs);
            }


            return sb.ToString();
        }
        
        /// <summary>
        /// The sender is rebuilt from the fixed local part in the code and the piece of EmailFrom
        /// after its first '@' (up to any second '@'). When EmailFrom has no '@', it is passed
        /// unchanged. The unchanged EmailFrom, the localized subject, the text, the user id and
        /// true follow as the remaining arguments.
        /// </summary>
        public void SendEmail(string notifyString){


            

            string fromAddress = clsTypistSettings.EmailFrom;


           

            if (clsTypistSettings.EmailFrom.Contains("@"))
            {

                string[] domainParts = clsTypistSettings.EmailFrom.Split("@".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                fromAddress = "drabetia" + "@" + domainParts[1];
            }

            clsServerRequests.SendEmail(fromAddress, clsTypistSettings.EmailFrom, Client.Resources.LangStrings.JobNotificationEmailSubject, notifyString, clsTypistSettings.UserId, true);


        }
        
        /// <summary>
        /// Returns at once while an earlier sequence is still marked as playing. The handler is
        /// attached before the flag is set and the thread started, so the completion event has a
        /// subscriber when the sound thread raises it.
        /// </summary>
        public void PlaySoundNotifications(int myJobs, int myPriorityJobs, int myOverdueJobs, int otherJobs, int otherPriorityJobs, int otherOverdueJobs)
        {


            if (playingFiles) return;

            playSoundFilesObject = null;
            playSoundFilesObject = new PlaySoundFiles(clsTypistSettings, myJobs, myPriorityJobs, myOverdueJobs, otherJobs, otherPriorityJobs, otherOverdueJobs);

            playSoundFilesObject.PlaySoundFilesCompleted += new PlaySoundFilesCompletedEventHandler(playSoundFilesObject_PlaySoundFilesCompleted);
            playingFiles = true;
            Thread soundsThread = new Thread(new ThreadStart(playSoundFilesObject.PlayFiles));
            soundsThread.Start();

        }

        /// <summary>
        /// Only asks the player to stop: the file now playing runs to its end, and playingFiles
        /// stays true until the player raises its completion event. Errors are logged, not thrown.
        /// </summary>
        public void StopPlayingSoundNotifications()
        {

            try
            {
                if (playSoundFilesObject != null && playingFiles)
                {
                    playSoundFilesObject.StopPlaying();
                }
            }
            catch (Exception exc)
            {
                Libraries.Diagnostics.Logger.Error("There was an error stopping the playing of sound notifications", exc);
            }

        }

        /// <summary>
        /// Runs on the sound thread; clearing the flag lets the next PlaySoundNotifications call
        /// start a new sequence.
        /// </summary>
        void playSoundFilesObject_PlaySoundFilesCompleted(object sender)
        {

            try
            {

                playingFiles = false;
            }
            catch (Exception exc)
            {
                Libraries.Diagnostics.Logger.Error("Unexpected exception in the sound playing completed event handler", exc);
            }

        }


        public delegate void PlaySoundFilesCompletedEventHandler(object sender);


        /// <summary>
        /// Keeps its own copy of the six counts taken at construction, so one sequence plays
        /// against fixed values; PlayFiles runs on the thread started by Notification.
        /// </summary>
        class PlaySoundFiles
        {

            public event PlaySoundFilesCompletedEventHandler PlaySoundFilesCompleted;
            private readonly ITypistSettings clsTypistSettings;
            /// <summary>
            /// Volatile because StopPlaying writes it on the caller's thread while PlayFiles reads
            /// it on the sound thread.
            /// </summary>
            private volatile bool shouldStop;


            private readonly int myJobs;
            private readonly int myPriorityJobs;
            private readonly int myOverdueJobs;


            private readonly int otherJobs;
            private readonly int otherPriorityJobs;
            private readonly int otherOverdueJobs;

            public PlaySoundFiles(ITypistSettings clsTypistSettings, int myJobs, int myPriorityJobs, int myOverdueJobs, int otherJobs, int otherPriorityJobs, int otherOverdueJobs)
            {
                this.myJobs = myJobs;
                this.myPriorityJobs = myPriorityJobs;
                this.myOverdueJobs = myOverdueJobs;

                this.otherJobs = otherJobs;
                this.otherPriorityJobs = otherPriorityJobs;
                this.otherOverdueJobs = otherOverdueJobs;

                this.clsTypistSettings = clsTypistSettings;
            }


            public void PlayFiles()
            {


                // Slots 0 to 5 map, in order, to my jobs, my priority, my overdue, other jobs,
                // other priority and other overdue; a path of length zero skips that category.
                string[] soundFile = new string[] { "", "", "", "", "", "" };


                for (int i = 0; i < 6; i++)
                {
                    soundFile[i] = Utility.GetSafeString(clsTypistSettings.GetNotifysoundpath(i));

                }


                
                try
                {

                    // PlaySoundFile blocks until the file ends, so a stop request is seen only at
                    // the checks between files.
                    if (myJobs > 0 && soundFile[0].Length>0) this.PlaySoundFile(soundFile[0]);

              
                    if (shouldStop) return;



                    if (myPriorityJobs > 0 && soundFile[1].Length>0) this.PlaySoundFile(soundFile[1]);


                    if (shouldStop) return;


                    if (myOverdueJobs > 0 && soundFile[2].Length>0) this.PlaySoundFile(soundFile[2]);


                    if (shouldStop) return;


                    if (otherJobs > 0 && soundFile[3].Length>0) this.PlaySoundFile(soundFile[3]);


                    if (shouldStop) return;

                    if (otherPriorityJobs > 0 && soundFile[4].Length>0) this.PlaySoundFile(soundFile[4]);


                    if (shouldStop) return;

                    if (otherOverdueJobs > 0 && soundFile[5].Length > 0) this.PlaySoundFile(soundFile[5]);



                    // Signals completion after a full run so Notification clears its playing flag.
                    this.PlaySoundFilesCompleted(this);

                }
                catch (Exception exc)
                {
                    Libraries.Diagnostics.Logger.Warning("Error in PlaySoundNotifications", exc);
                    // The exception path also signals completion, or playingFiles would stay true
                    // and block all later sequences.
                    this.PlaySoundFilesCompleted(this);
                }
                finally
                {
                    // The early returns on shouldStop skip the earlier raise, so this one covers
                    // them. If a stop arrives after the last check, this line and the normal-end
                    // raise both fire.
                    if (shouldStop) this.PlaySoundFilesCompleted(this);
                }

            }

            public void StopPlaying()
            {

                this.shouldStop = true;

            }

            /// <summary>
            /// Failures are logged and swallowed, so a missing or unreadable file skips only that
            /// sound and the sequence goes on. PlaySync holds the sound thread until playback ends.
            /// </summary>
            private void PlaySoundFile(string source)
            {


                try
                {
                    SoundPlayer player = new SoundPlayer();

                    player.SoundLocation = source;


                    player.PlaySync();
                }
                catch (Exception exc)
                {

                    DrabeTia.Libraries.Diagnostics.Logger.Error("There was an unexpected exception playing the sound file synchronously", exc);


                }
            }
        }

    }
}
