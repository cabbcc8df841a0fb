/*
 * Declares the bookmark controller's operations on IJobBookmark models: adding or editing,
 * deleting one or all, playing, jumping to and selecting bookmarks, moving to the next or previous
 * one, and reading and writing the set. RequiresSave is get-only, so only implementations decide
 * when it is true.
 */
using Drabetia.Client.Bookmarks.Models;

namespace Drabetia.Client.Bookmarks.Controllers
{
    public interface IBookmarksController
    {
        bool RequiresSave { get; }

        void Initialize();
        void UpdateBookmark(IJobBookmark BookmarkModel);
        void ShowEditAdd(IJobBookmark BookmarkModel);

        void DeleteAllBookmarks();
        void DeleteBookmark(IJobBookmark BookmarkModel);

        void PlayBookmarkStart(IJobBookmark BookmarkModel);
        void PlayBookmarkStop();
        void GotoBookmark(IJobBookmark BookmarkModel);

        void SelectBookmark(int index);
        /// <summary>
        /// A caller that omits the argument passes false.
        /// </summary>
        void SelectClosestBookmark(bool audioPositionChanging = false);

        void GotoNextBookmark();
        void GotoPreviousBookmark();

        void WriteBookmarks();

        void ReadBookmarks();
    }
}
