/*
 * Extends IList<IJobBookmark>, so callers get standard list operations together with lookup by
 * integer id, a next-id counter, file and directory names, an audio byte rate, a change flag,
 * hash-signature options, a job number and selection and playback indices.
 */
using System.Collections.Generic;

namespace Drabetia.Client.Bookmarks.Models
{
    public interface IBookmarksCollection : IList<IJobBookmark>
    {
        void AddBookmark(IJobBookmark bookmark);
        IJobBookmark GetBookmarkById(int bookmarkId);
        int NextBookmarkId { get; }
        string UserWorkingDirectory { get; }
        string VoxFileName { get; }
        string XmlFileName { get; }
        int BytesOfAudioPerSecond { get; }
        bool FileChangesMade { get; set; }
        string XmlFileFormat { get; set; }
        bool IncludeFilesNamesInHashSig { get; set; }

        int JobNumber { get; }

        /// <summary>
        /// CurrentSelected and CurrentPlaying are plain ints, and this interface does not bind them
        /// to list positions or ids.
        /// </summary>
        int CurrentSelected { get; set; }

        int CurrentPlaying { get; set; }
    }

}
