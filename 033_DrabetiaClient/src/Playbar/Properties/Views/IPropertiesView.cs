/*
 * Extends IBookmarksView with properties-panel members: visibility flags, show, refresh, hide and
 * save calls, and notifications when job audio starts and stops playing.
 */
using Drabetia.Client.Bookmarks.views;

namespace DrabeTia.Client.Playbar.Properties.Views
{
    public interface IPropertiesView : IBookmarksView
    {
        bool IsVisable { get; }
        bool BookmarksViewVisible { get; set; }

        void ShowProperties(TypistCurrentJob typistCurrentJob, PlaybarJob playbar);
        void RefreshBindings();
        void HideProperties();
        void SaveProperties();

        void JobAudioPlayingStarted();
        void JobAudioPlayingStopped();
    }
}
