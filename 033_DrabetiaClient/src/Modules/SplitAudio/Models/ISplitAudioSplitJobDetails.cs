/*
 * Carries the inputs for one split request: the job number, length and play position, a review
 * flag, a URL, a facility, and the requesting user's id and name.
 */
namespace DrabeTia.Client.Modules.SplitAudio.Models
{
    public interface ISplitAudioSplitJobDetails
    {
        bool PoReview { get; set; }
        int JobNumber { get; set; }
        int JobLength { get; set; }
        int JobPlayPosition { get; set; }
        string DrabetiaUrl { get; set; }
        string Facility { get; set; }
        int UserId { get; set; }
        string AuthorName { get; set; }
    }
}
