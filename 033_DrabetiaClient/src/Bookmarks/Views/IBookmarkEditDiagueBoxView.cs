/*
 * Extends IBookmarksView with a dialog whose Initialize takes a single bookmark.
 */
using Drabetia.Client.Bookmarks.Models;

namespace Drabetia.Client.Bookmarks.views
{
    public interface IBookmarkEditDiagueBoxView : IBookmarksView
    {
        void Initialize(IJobBookmark bookmark);
        void ShowAddEditDialog();
    }
}
