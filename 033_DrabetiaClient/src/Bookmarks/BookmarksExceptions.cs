using System;

namespace DrabeTia.Client.Bookmarks
{
    /// <summary>
    /// A bookmark action that could not be carried out; the more precise kinds below derive from
    /// it, so a handler of this one also takes them.
    /// </summary>
    public class BookmarksException : Exception
    {
        public BookmarksException(string message) : base(message)
        {
        }

        public BookmarksException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public class BookmarkModeNullException : BookmarksException
    {
        public BookmarkModeNullException(string message) : base(message)
        {
        }
    }

    public class NoAudioToAddBookmarkException : BookmarksException
    {
        public NoAudioToAddBookmarkException(string message) : base(message)
        {
        }
    }

    public class BookmarkOutSideOfAudioException : BookmarksException
    {
        public BookmarkOutSideOfAudioException(string message) : base(message)
        {
        }
    }

    public class MaximumAllowedBookmarksExceededException : BookmarksException
    {
        public MaximumAllowedBookmarksExceededException(string message) : base(message)
        {
        }
    }

    public class BookmarksAlreadyAtPositionException : BookmarksException
    {
        public BookmarksAlreadyAtPositionException(string message) : base(message)
        {
        }
    }
}
