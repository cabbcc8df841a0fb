/*
 * Holds the settings for splitting one audio job into child jobs, for the split view to bind to.
 * Positions and lengths are stored as DateTime values and read back as whole seconds through
 * TimeHelperMethods, while each enum option also has an int mirror that casts in both directions.
 * Both constructors end in InitializeDefaults, which sets the whole option set to fixed values.
 * Only NumberOfChildren raises PropertyChanged.
 */
using System;
using System.ComponentModel;
using DrabeTia.Client.HelperMethods;

namespace DrabeTia.Client.Modules.SplitAudio.Models
{
    public class SplitAudioModel : ISplitAudioModel
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Backing field, so the NumberOfChildren setter can compare against the old value before
        /// notifying.
        /// </summary>
        private int numberOfChildren;

        /// <summary>
        /// JobNumber and JobLength are set first, and InitializeDefaults leaves them untouched, so
        /// they keep the values passed in.
        /// </summary>
        public SplitAudioModel(int jobNumber, int jobLength)
        {
            this.JobNumber = jobNumber;
            this.JobLength = jobLength;
            this.InitializeDefaults();
        }

        /// <summary>
        /// Defaults are a 5400-second start position, two children, 1800-second children, a
        /// 5-second overlap and a fixed English title. Calling this again overwrites any values a
        /// caller set afterwards.
        /// </summary>
        public void InitializeDefaults()
        {
            this.NewStartSplitPositionDateTimeFormat = TimeHelperMethods.GetDateTimeFormatFromSeconds(5400);
            this.NumberOfChildren = 2;
            this.ChildLengthDateTimeFormat = TimeHelperMethods.GetDateTimeFormatFromSeconds(1800);
            this.Overlap = 5;
            this.SplittingMethod = SplittingMethodEnum.NumberOfChildren;
            this.SplittingPosition = SplittingPositionEnum.WholeJob;
            this.CompleteParentJobOption = CompleteParentJobOptionEnum.Now;
            this.MoveParentJobOption = MoveParentJobOptionEnum.MyJobs;
            this.ChildJobLocation = ChildJobLocationEnum.SharedJobs;
            this.FormTitle = "Split Audio - Split job into parts";
        }

        public SplitAudioModel()
        {
            this.InitializeDefaults();
        }

        public int JobNumber { get; set; }

        public int JobLength { get; set; }

        /// <summary>
        /// Read-only; it is recomputed from NewStartSplitPositionDateTimeFormat on every read, so
        /// set that property to change it.
        /// </summary>
        public int NewStartSplitPosition
        {
            get
            {
                return TimeHelperMethods.GetSecondsFromDateTime
                    (this.NewStartSplitPositionDateTimeFormat);
            }
        }


        public int NumberOfChildren
        {
            get
            {
                return this.numberOfChildren;
            }

            set 
            {
                // The event fires only on a real change. When the constructor sets the default of
                // 2, the field moves from 0, but nothing can have subscribed yet.
                if (this.numberOfChildren != value)
                {
                    this.numberOfChildren = value;
                    this.NotifyPropertyChanged("NumberOfChildren");
                }
            }


        }

        /// <summary>
        /// Read-only; it is derived in seconds from ChildLengthDateTimeFormat on each read.
        /// </summary>
        public int ChildLength
        {
            get
            {
                return TimeHelperMethods.GetSecondsFromDateTime
                                      (this.ChildLengthDateTimeFormat);
            }
        }

        public int Overlap { get; set; }

        public string ConfirmationMessage { get; set; }

        public string FormTitle { get; set; }

        public SplittingMethodEnum SplittingMethod { get; set; }

        public SplittingPositionEnum SplittingPosition { get; set; }

        public CompleteParentJobOptionEnum CompleteParentJobOption { get; set; }

        public MoveParentJobOptionEnum MoveParentJobOption { get; set; }

        public ChildJobLocationEnum ChildJobLocation { get; set; }

		public SimpleSplitOptionEnum SimpleSplitOption { get; set; }

        public DateTime NewStartSplitPositionDateTimeFormat { get; set; }

        /// <summary>
        /// String view of JobLength. Assigning it parses the text and overwrites JobLength in
        /// seconds.
        /// </summary>
        public String JobLengthTimeFormat
        {
            get
            {
                return TimeHelperMethods.GetTimeFormatFromSeconds(this.JobLength);
            }
            set
            {
                this.JobLength = TimeHelperMethods.GetSecondsFromTime(value);
            }
        }

        public DateTime ChildLengthDateTimeFormat { get; set; }

        /// <summary>
        /// The int mirrors cast directly with no range check, so an int with no matching enum
        /// member is stored as it is.
        /// </summary>
        public int SplittingMethodInt
        {
            get { return (int)this.SplittingMethod; }
            set { this.SplittingMethod = (SplittingMethodEnum)value; }
        }

        public int SplittingPositionInt
        {
            get { return (int)this.SplittingPosition; }
            set { this.SplittingPosition = (SplittingPositionEnum)value; }
        }

        public int CompleteParentJobOptionInt
        {
            get { return (int)this.CompleteParentJobOption; }
            set { this.CompleteParentJobOption = (CompleteParentJobOptionEnum)value; }
        }

        public int MoveParentJobOptionInt
        {
            get { return (int)this.MoveParentJobOption; }
            set { this.MoveParentJobOption = (MoveParentJobOptionEnum)value; }
        }

        public int ChildJobLocationInt
        {
            get { return (int)this.ChildJobLocation; }
            set { this.ChildJobLocation = (ChildJobLocationEnum)value; }
        }

        public int SimpleSplitOptionInt
        {
            get { return (int)this.SimpleSplitOption; }
            set { this.SimpleSplitOption = (SimpleSplitOptionEnum)value; }
        }

        public bool PoReview { get; set; }

        private void NotifyPropertyChanged(String info)
        {
            // Skips raising when there are no subscribers.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

	} // End of the class definition.

} // End of the namespace statement.
