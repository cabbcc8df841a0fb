using System;
using System.Collections.Generic;

namespace ImUpdate.Core
{
    /// <summary>
    /// Sorting a list of these puts the newest FileVersion first. Date, File, Description and Fixes
    /// play no part in the order.
    /// </summary>
    internal class UpdateRecord : IComparable<UpdateRecord>
    {
        private List<string> fixes;
        private System.Version fileVersion;
        private string file;
        private DateTime date;
        private string description;

        public UpdateRecord(string version, string file)
        {
            this.File = file;
            this.FileVersion = new System.Version(version);
            this.Fixes = new List<string>();
            this.Description = "";
            this.Date = default(DateTime);
        }

        /// <summary>
        /// Return a list of fixes from this update
        /// </summary>
        public List<string> Fixes
        {
            get { return this.fixes; }
            set { this.fixes = value; }
        }

        /// <summary>
        ///  Return the file version of this update
        /// </summary>
        public System.Version FileVersion
        {
            get { return this.fileVersion; }
            set { this.fileVersion = value; }
        }

        /// <summary>
        ///  Return the file of this update
        /// </summary>
        public string File
        {
            get { return this.file; }
            set { this.file = value; }
        }

        /// <summary>
        ///  Return the date of this update
        /// </summary>
        public DateTime Date
        {
            get { return this.date; }
            set { this.date = value; }
        }

        /// <summary>
        ///  Return the description of this update
        /// </summary>
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public int CompareTo(UpdateRecord other)
        {
            var result = this.FileVersion.CompareTo(other.FileVersion);
            // Version.CompareTo returns -1, 0 or 1, so negating it cannot overflow. It turns
            // ascending into descending, so 2.0 sorts before 1.9. A null other throws here.
            return -result;
        }
    }
}
