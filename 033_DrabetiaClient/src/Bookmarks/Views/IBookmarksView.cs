/*
 * Pairs a settable bookmarks collection with a call that refreshes the view's bindings.
 */
using Drabetia.Client.Bookmarks.Models;

namespace Drabetia.Client.Bookmarks.views
{
    public interface IBookmarksView
    {
        IBookmarksCollection Bookmarks { get; set; }
        void RefreshBookmarkBindings();
    }
}
