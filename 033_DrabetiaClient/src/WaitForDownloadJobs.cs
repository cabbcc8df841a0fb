using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Drawing.Imaging;
using DevExpress.Utils.Menu;
namespace DrabeTia.Client
{
	public static class WaitForDownloadJobs
	{
		private const int MAX_THREADS = 10;

		//waitlist of job numbers pending for download
		private static List<int> m_list = new List<int>();
		/// <summary>
		/// Every read and write of m_list takes this lock.
		/// </summary>
		private static object m_lock = new object();

		/// <summary>
		/// Add a job number to the wait list. 
		/// If a priority download is requested the job number is placed first in the list. 
		/// </summary>
		/// <param name="jobNumberToDownload"></param>
		/// <param name="priorityDownload"></param>
		/// <returns>
		/// True if job number has been added to list false job number already exists. Allows the calling code to 
		/// fire a on new job in queue event.
		/// </returns>
		public static bool AddJob(int jobNumberToDownload, bool priorityDownload)
		{
			lock (m_lock)
			{
				if (m_list.Exists(element => element == jobNumberToDownload))
				{
					if (priorityDownload)
					{
						m_list.Remove(jobNumberToDownload);
						// Putting a job at the front shifts every other job back one place, so the
						// job that was tenth drops out of the download window.
						m_list.Insert(0, jobNumberToDownload);
					}
					// A duplicate returns false even when it was moved to the front, so no new-job
					// event fires for it.
					return false;
				}
				if (priorityDownload)
					m_list.Insert(0, jobNumberToDownload);
				else
					m_list.Add(jobNumberToDownload);
				return true;
			}
		}

		/// <summary>
		/// Remove a job number from the wait list 
		/// </summary>
		/// <param name="jobNumberToDownload"></param>
		/// <returns>
		/// Always true.
		/// </returns>
		public static bool RemoveJob(int jobNumberToDownload)
		{
			lock (m_lock)
			{
				// Removing a job that isn't queued changes nothing and still returns true.
				m_list.Remove(jobNumberToDownload);
				return true;
			}
		}

		/// <summary>
		/// Determines if a job number may be downloaded 
		/// </summary>
		/// <param name="jobNumberToDownload"></param>
		/// <returns>
		/// True if the job number is within the first MAX_THREADS items in the queue.
		/// </returns>
		public static bool SemaphoreWait(int jobNumberToDownload)
		{
			lock (m_lock)
			{
				int counter = 0;
				foreach (int j in m_list)
				{
					counter++;
					// Counting comes before the match test, so only the first ten entries can
					// return true. With twelve jobs queued, the tenth passes and the eleventh
					// fails.
					if (counter > MAX_THREADS)
						return false;
					if (j == jobNumberToDownload)
						return true;
				}
				// A job that isn't in the queue is never allowed to download.
				return false;
			}
		}

	}
}
