/*
 * Polls for an audio file for up to 20 seconds and reports the outcome through the
 * AudioFileSizeCheckCompleted event. The caller supplies a cancellation callback keyed by the job
 * number from the job row. Each pass checks that callback first, then waits 10 ms if the file does
 * not exist yet, then compares the file's length with 10748 bytes. One of three results is raised:
 * JobDownloadError on cancellation, FileDownloadedOkay once the size is reached, or TimedOut after
 * 20 seconds.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client
{
	internal class AudioFileSizeCheck
	{
		public event AudioFileSizeCheckCompletedEventHandler AudioFileSizeCheckCompleted;

		protected virtual void OnAudioFileSizeCheckCompleted(AudioFileSizeCheckCompletedEventArgs e)
		{
			if (AudioFileSizeCheckCompleted != null)
			{
				AudioFileSizeCheckCompleted(this, e);
			}
		}

		private readonly Func<int, bool> checkJobDownloadIsCancelled;
		private readonly string audioFileName;
		private readonly DataRow jobRow;
		public AudioFileSizeCheck(string audioFileName, DataRow jobRow, Func<int, bool> checkJobDownloadCancelled)
		{
			this.audioFileName = audioFileName;
			checkJobDownloadIsCancelled = checkJobDownloadCancelled;
			this.jobRow = jobRow;
		}

		public void CheckFileSize()
		{
			Logger.Debug("CheckFileSize");
			DateTime startTime = DateTime.Now;
			// The cast throws if the column holds DBNull or a non-int value.
			int jobNumber = (int)jobRow["J_JNUMBER"];
			while ((DateTime.Now - startTime).TotalSeconds < 20)
			{
				if (checkJobDownloadIsCancelled(jobNumber))
				{
					Logger.Debug("CheckFileSize cancelled");
					OnAudioFileSizeCheckCompleted(new AudioFileSizeCheckCompletedEventArgs(jobRow, audioFileName, JobDownloadCheckResult.JobDownloadError));
					return;
				}

				if (!File.Exists(audioFileName))
				{
					Thread.Sleep(10);
					continue;
				}

				var fileInfo = new FileInfo(audioFileName);
				// If the file exists but is shorter than this, the loop repeats without sleeping,
				// so it polls continuously until the size is reached or the time runs out.
				if (fileInfo.Length >= 10748)
				{
					Logger.Debug("CheckFileSize > 10748");
					var completedE = new AudioFileSizeCheckCompletedEventArgs(jobRow, audioFileName, JobDownloadCheckResult.FileDownloadedOkay);
					OnAudioFileSizeCheckCompleted(completedE);
					return;
				}
			}

			// timeout error
			Logger.Debug("CheckFileSize 20sec timeout");
			var timedOutEventArgs = new AudioFileSizeCheckCompletedEventArgs(jobRow, audioFileName, JobDownloadCheckResult.TimedOut);
			OnAudioFileSizeCheckCompleted(timedOutEventArgs);
		}
	}
}
