/*
 * Holds one job's fields, either set directly or copied from a database row whose J_-prefixed
 * columns map onto the properties.
 */
using System.Data;

namespace DrabeTia.Client.Models
{
	public class JobData
	{
		public JobData() { }

		/// <summary>
		/// Only J_TRANS and J_SPLIT tolerate database nulls; every other column is cast directly,
		/// so a null or differently typed value there makes the cast throw.
		/// </summary>
		public JobData(DataRow row)
		{
			TypistId = ParseNullableInt(row["J_TRANS"]);
			Password = (int)row["J_PASSWORD"];
			JobNumber = (int)row["J_JNUMBER"];
			JobStatus = (Constants.JobStatus)row["J_STATUS"];
			TypistGroup = (int)row["J_TGROUP"];
            OnHold = (bool)row["J_ONHOLD"];
            JobLength = (int)row["J_LENGTH"];
            AuthorId = (int)row["J_AUTHOR"];
            // A null split becomes an empty string, so JobSplit is never null after this
            // constructor.
            if (row["J_SPLIT"] == System.DBNull.Value) JobSplit = "";
            else JobSplit = (string)row["J_SPLIT"];
            JobSrStatus = (Constants.JobSRStatus)row["J_SRSTATUS"];
            POReview = (bool)row["J_POREVIEW"];
            JobPlayPosition = (int)row["J_CURPOS"];
		}

        public bool POReview { get; set; }

		private int? ParseNullableInt(object value)
		{
            // Returns null for a C# null or DBNull; any other value must be a boxed int, or the
            // cast throws.
            if (value == null || value is System.DBNull) return null;
			return (int?)value;
		}

		public int TypistGroup { get; set; }
		public Constants.JobStatus JobStatus { get; set; }
		public int JobNumber { get; set; }
		public int Password { get; set; }
		public int? TypistId { get; set; }
        /// <summary>
        /// ErrorMessage and IsRejectable are not read from the row and keep their defaults unless
        /// set afterwards.
        /// </summary>
        public string ErrorMessage { get; set; }
        public bool IsRejectable { get; set; }
        public bool OnHold { get; set; }
        public int JobLength { get; set; }
        public int JobPlayPosition { get; set; }
        public int AuthorId { get; set; }
        public Constants.JobSRStatus JobSrStatus { get; set; }
        public string JobSplit { get; set; }
	}
}
