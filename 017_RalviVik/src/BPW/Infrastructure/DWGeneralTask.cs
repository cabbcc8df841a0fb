/*
 * Serializable settings for a general task: its name, description, possible outputs, the chosen
 * output, and reminder, timeout, reassignment, e-mail and stamp options.
 */
using System.Collections.Generic;
using RalviVik.Bpw.DataContracts.TaskList;

namespace RalviVik.BPW.Infrastructure
{
    [System.Serializable()]
    public class DWGeneralTask
    {
        public System.Guid ActionId { get; set; }

        public string TaskDescription { get; set; }

        public string TaskName { get; set; }

        public List<DWTaskOutput> TaskOutput { get; set; }

        public Reminder ReminderSettings { get; set; }

        public TimeOut TimeOutSettings { get; set; }

        public ReassignOptions ReAssignmentOptions { get; set; }

        public string SelectedOutput { get; set; }

        private SendEmailSettings emailSettings;

        /// <summary>
        /// Built on first read, so this getter never returns null; assigning null only makes the
        /// next read create a fresh SendEmailSettings.
        /// </summary>
        public SendEmailSettings EmailSettings
        {
            get
            {
                if(emailSettings == null)
                {
                    emailSettings = new SendEmailSettings();
                }
                return emailSettings;
            }
            set { emailSettings = value; }
        }

        public StampSettings StampSettings {get; set;}

        /// <summary>
        /// Outputs, reminder, timeout and stamp settings start as new instances, while
        /// ReAssignmentOptions and SelectedOutput stay null until assigned.
        /// </summary>
        public DWGeneralTask()
        {
            TaskOutput = new List<DWTaskOutput>();
            ReminderSettings = new Reminder();
            TimeOutSettings = new TimeOut();
            StampSettings   = new StampSettings();
        }
    }
}
