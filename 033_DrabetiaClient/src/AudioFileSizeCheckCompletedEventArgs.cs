/*
 * Carries the job row, the audio file name and the check result raised by the file-size check. All
 * three are set once in the constructor and exposed as read-only properties.
 */
using System;
using System.Data;

namespace DrabeTia.Client
{
	public class AudioFileSizeCheckCompletedEventArgs: EventArgs
	{
		private readonly string audioFileName;
		private readonly DataRow jobRow;
		private readonly JobDownloadCheckResult result;

		public AudioFileSizeCheckCompletedEventArgs(DataRow jobRow, string audioFileName, JobDownloadCheckResult result)
		{
			this.audioFileName = audioFileName;
			this.jobRow = jobRow;
			this.result = result;
		}

		public string AudioFileName
		{
			get
			{
				return audioFileName;
			}
		}

		public JobDownloadCheckResult Result
		{
			get
			{
				return result;
			}
		}

		public DataRow JobRow
		{
			get
			{
				return jobRow;
			}
		}
	}
}
