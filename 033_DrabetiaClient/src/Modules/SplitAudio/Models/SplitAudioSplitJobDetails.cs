/*
 * Plain data holder for one job's split details: number, length, server URL, facility, user,
 * author, review flag and play position, all set by the constructor and left writable.
 */
namespace DrabeTia.Client.Modules.SplitAudio.Models
{
    public class SplitAudioSplitJobDetails : ISplitAudioSplitJobDetails
    {
        public int JobNumber {get;set;}
        public int JobLength { get; set; }
        public string DrabetiaUrl { get; set; }
        public string Facility { get; set; }
        public int UserId { get; set; }
        public string AuthorName { get; set; }
        public int JobPlayPosition { get; set; }

        /// <summary>
        /// poReview comes seventh, between authorName and jobPlayPosition, which differs from the
        /// property order, so callers passing positional arguments must follow this list.
        /// </summary>
        public SplitAudioSplitJobDetails(int jobNumber,
            int jobLength, string drabetiaUrl,
            string facility, int userId, string authorName,
            bool poReview, int jobPlayPosition)
        {
            PoReview = poReview;
            JobNumber = jobNumber;
            JobLength = jobLength;
            DrabetiaUrl = drabetiaUrl;
            Facility = facility;
            UserId = userId;
            AuthorName = authorName;
            JobPlayPosition = jobPlayPosition;
        }
        public bool PoReview { get; set; }
    }
}
