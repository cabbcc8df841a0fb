using Microsoft.Practices.Prism.Events;

namespace DrabeTia.Client.Bookmarks
{
    /// <summary>
    /// Event that is raised when the user wants to delete a bookmark.
    /// </summary>
    public class BookmarkDeleteEvent : CompositePresentationEvent<BookmarkDeleteEventArgs>
    {
    }

    /// <summary>
    /// Request delete all bookmarks.
    /// </summary>
    public class DeleteAllBookmarksEvent : CompositePresentationEvent<DeleteAllBookmarksEventArgs>
    {
    }

    /// <summary>
    /// Request delete the selected bookmark.
    /// </summary>
    public class DeleteSelectedBookmarkEvent : CompositePresentationEvent<DeleteSelectedBookmarkEventArgs>
    {
    }

    /// <summary>
    /// Fires when Play Bookmark started.
    /// </summary>
    public class PlayBookmarkStartEvent : CompositePresentationEvent<PlayBookmarkStartEventArgs>
    {
    }

    /// <summary>
    /// Fires when selected bookmark should be played.
    /// </summary>
    public class PlaySelectedBookmarkStartEvent : CompositePresentationEvent<PlaySelectedBookmarkStartEventArgs>
    {
    }

    /// <summary>
    /// Fires when Play Bookmark stopped.
    /// </summary>
    public class PlayBookmarkStopEvent : CompositePresentationEvent<PlayBookmarkStopEventArgs>
    {
    }

    /// <summary>
    /// Fires when current playing bookmark changed.
    /// </summary>
    public class CurrentPlayingBookmarkHasChangedEvent : CompositePresentationEvent<CurrentPlayingBookmarkHasChangedEventArgs>
    {
    }

    /// <summary>
    /// Write new bookmark at current DSS position.
    /// </summary>
    public class WriteBookmarkEvent : CompositePresentationEvent<WriteBookmarkEventArgs>
    {
    }

    /// <summary>
    /// Reading all bookmarks.
    /// </summary>
    public class ReadBookmarksEvent : CompositePresentationEvent<ReadBookmarksEventArgs>
    {
    }

    /// <summary>
    /// Fires when current selected bookmark has changed.
    /// </summary>
    public class CurrentSelectedBookmarkChangedEvent : CompositePresentationEvent<CurrentSelectedBookmarkChangedEventArgs>
    {
    }

    /// <summary>
    /// Fires when a new bookmark is selected.
    /// </summary>
    public class SelectedBookmarkHasChangedEvent : CompositePresentationEvent<SelectedBookmarkHasChangedEventArgs>
    {
    }

    /// <summary>
    /// Request to select the BookmarkItem closest to the specified time.
    /// </summary>
    public class SelectClosestBookmarkEvent : CompositePresentationEvent<SelectClosestBookmarkEventArgs>
    {
    }

    /// <summary>
    /// Places cursor near beginning of Bookmark, starts playback.
    /// </summary>
    public class GotoBookmarkEvent : CompositePresentationEvent<GotoBookmarkEventArgs>
    {
    }

    /// <summary>
    /// Place cursor near beginning of next Bookmark in sequence.
    /// </summary>
    public class GotoNextBookmarkEvent : CompositePresentationEvent<GotoNextBookmarkEventArgs>
    {
    }

    /// <summary>
    /// Place cursor near beginning of previous Bookmark in sequence.
    /// </summary>
    public class GotoPreviousBookmarkEvent : CompositePresentationEvent<GotoPreviousBookmarkEventArgs>
    {
    }
}
