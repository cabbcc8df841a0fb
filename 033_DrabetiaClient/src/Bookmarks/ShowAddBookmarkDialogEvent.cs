/*
 * Defines the payload classes for bookmark messages and a few Prism composite events that carry
 * them between loosely coupled parts of the client. Each args class is a plain holder: some carry
 * a job bookmark model, some an integer index or id, and the rest carry nothing and act as bare
 * signals. Publishers create an args object and publish it through the matching event, and
 * subscribers read its properties. No constructor checks its input, so a null model or any index
 * is passed on unchanged.
 */
using Microsoft.Practices.Prism.Events;

namespace DrabeTia.Client.Bookmarks
{
    public class ShowAddBookmarkDialogEventArgs
    {
        public ShowAddBookmarkDialogEventArgs()
            {

            }
    }

    public class ShowEditBookmarkDialogEventArgs
	{
		public Drabetia.Client.Bookmarks.Models.IJobBookmark Model { get; set; }

		public ShowEditBookmarkDialogEventArgs(Drabetia.Client.Bookmarks.Models.IJobBookmark model)
		{
			Model = model;
		}
	}

    public class BookmarkUpdateEventArgs
    {
        public Drabetia.Client.Bookmarks.Models.IJobBookmark Model { get; set; }

        public BookmarkUpdateEventArgs(Drabetia.Client.Bookmarks.Models.IJobBookmark model)
        {
            Model = model;
        }
    }

    public class BookmarkDeleteEventArgs
    {
        public Drabetia.Client.Bookmarks.Models.IJobBookmark Model { get; set; }

        public BookmarkDeleteEventArgs (Drabetia.Client.Bookmarks.Models.IJobBookmark model)
            {
                Model = model;
            }
    }

    public class DeleteAllBookmarksEventArgs
		{
			public DeleteAllBookmarksEventArgs()
            {

            }
		}

    public class DeleteSelectedBookmarkEventArgs
    {
        public DeleteSelectedBookmarkEventArgs()
        {

        }
    }

    public class PlayBookmarkStartEventArgs
    {
        public Drabetia.Client.Bookmarks.Models.IJobBookmark Model { get; set; }

        public PlayBookmarkStartEventArgs(Drabetia.Client.Bookmarks.Models.IJobBookmark model)
		{
			Model = model;
		}
    }

    public class PlayBookmarkStopEventArgs
    {
        public PlayBookmarkStopEventArgs()
        {

        }
    }

    public class PlaySelectedBookmarkStartEventArgs
    {
        public PlaySelectedBookmarkStartEventArgs()
        {

        }
    }


    /// <summary>
    /// Index is stored as given, with no range check, so a listener has to handle values outside
    /// the bookmark list itself.
    /// </summary>
    public class CurrentPlayingBookmarkHasChangedEventArgs
    {
        public int Index { get; set; }

        public CurrentPlayingBookmarkHasChangedEventArgs(int index)
        {
            Index = index;
        }
    }

    /// <summary>
    /// Each constructor fills one property only. Building from a model leaves Id at 0, and building
    /// from an id leaves Model null, so a subscriber has to tell from these defaults which form it
    /// received.
    /// </summary>
    public class GotoBookmarkEventArgs
	{
		public Drabetia.Client.Bookmarks.Models.IJobBookmark Model { get; set; }

		public int Id { get; set; }

		public GotoBookmarkEventArgs (Drabetia.Client.Bookmarks.Models.IJobBookmark model)
		{
			Model = model;
		}

		public GotoBookmarkEventArgs(int id)
		{
			Id = id;
		}
	}

	public class GotoNextBookmarkEventArgs
	{
		public GotoNextBookmarkEventArgs()
			{

			}
	}

	public class GotoPreviousBookmarkEventArgs
	{
        public GotoPreviousBookmarkEventArgs()
            {

            }
	}

    public class SelectedBookmarkHasChangedEventArgs
    {
        public int Index { get; set; }

        public SelectedBookmarkHasChangedEventArgs(int index)
        {
            Index = index;
        }
    }

    public class CurrentSelectedBookmarkChangedEventArgs
    {
        public int Index { get; set; }

        public CurrentSelectedBookmarkChangedEventArgs(int index)
        {
            Index = index;
        }
    }

    public class SelectClosestBookmarkEventArgs
    {
        public SelectClosestBookmarkEventArgs()
        {

        }
    }

    public class WriteBookmarkEventArgs
    {
        public WriteBookmarkEventArgs()
        {

        }
    }

    public class ReadBookmarksEventArgs
    {
        public ReadBookmarksEventArgs()
        {

        }
    }

    /// <summary>
    /// Each event type is a CompositePresentationEvent, so it is fetched from the Prism event
    /// aggregator by its type, and its args class fixes what Publish accepts and what subscribers
    /// receive.
    /// </summary>
    public class BookmarkUpdateEvent : CompositePresentationEvent<BookmarkUpdateEventArgs>
    {
    }

    public class ShowAddBookmarkDialogEvent : CompositePresentationEvent<ShowAddBookmarkDialogEventArgs>
    {
    }

    public class ShowEditBookmarkDialogEvent : CompositePresentationEvent<ShowEditBookmarkDialogEventArgs>
    {
    }

    /// <summary>
    /// Uses the add-dialog args, which hold no bookmark, so publishing this event passes no model
    /// along.
    /// </summary>
    public class ShowEditSelectedBookmarkDialogEvent : CompositePresentationEvent<ShowAddBookmarkDialogEventArgs>
    {
    }
}
