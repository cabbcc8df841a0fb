using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DrabeTia.Client.Playbar.Properties.Views;
using Drabetia.Client.Bookmarks.Models;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace jalviNor.Tests
{
    /// <summary>
    /// The job's properties window (PropertiesView) showing the bookmarks the bookmarks controller hands it.
    /// </summary>
    [Collection("Windows Forms")]
    public class PropertiesViewTests
    {
        [Fact]
        public void TheBookmarksHandedToThePropertiesViewAreListedInItsBookmarksGrid()
        {
            var bookmarks = new BookmarksCollection(101, 4000, "", "101.vox", "DrabeTiaBookmarks.xml");
            bookmarks.AddBookmark(new JobBookmark(1, "Check the dosage", 65, 65000));
            bookmarks.AddBookmark(new JobBookmark(2, "Copy to the GP", 130, 130000));

            // Hidden, not disposed, at the end, as the program keeps it.
            var view = new PropertiesView(new EventAggregator());
            try
            {
                // As the properties controller shows the bookmarks tab and the bookmarks controller hands the job's bookmarks over.
                view.BookmarksViewVisible = true;
                view.Bookmarks = bookmarks;
                view.Show();
                var grid = (GridView)((GridControl)view.Controls.Find("gridControlBookmarks", true).Single()).MainView;

                var rows = Enumerable.Range(0, 3).Where(grid.IsValidRowHandle)
                    .Select(row => grid.GetRowCellValue(row, "Position") + " " + grid.GetRowCellValue(row, "Text"));
                Assert.Equal(bookmarks.Select(bookmark => bookmark.Position + " " + bookmark.Text), rows);
            }
            finally
            {
                view.Hide();
            }
        }

        [Fact]
        public void AShownPropertiesViewIsDisposedWithoutError()
        {
            var view = new PropertiesView(new EventAggregator());
            view.Show();
            view.Dispose();
            Assert.True(view.IsDisposed);
        }
    }
}
