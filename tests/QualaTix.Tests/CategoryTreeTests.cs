using System.IO;
using QualaTix.NSNoteFiles;
using Xunit;

namespace QualaTix.Tests
{
    /// <summary>How a downloaded note's categories are matched against Categories.dat.</summary>
    [Collection("QualaTix")]
    public class CategoryTreeTests
    {
        /// <summary>
        /// Round-trips the trees through a note file, so the tests match against what
        /// LoadFromNoteFile rebuilds rather than the objects built here. The temp file is deleted
        /// even if writing or reading throws.
        /// </summary>
        private static NSCategoryTreeProList LoadedList(params NSCategoryTreePro[] trees)
        {
            NSCategoryTreeProList list = new NSCategoryTreeProList();
            list.TheList.AddRange(trees);
            string path = Path.GetTempFileName();
            try
            {
                list.WriteToNoteFile(path, DesktopData.Version);
                list = new NSCategoryTreeProList();
                list.LoadFromNoteFile(path);
                return list;
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ExistingCategoriesKeepTheirIDsAndNewOnesAreNumberedPastTheHighest()
        {
            NSCategoryTreePro science = new NSCategoryTreePro(DesktopData.Categories("Science", "Physics"));
            // Science gets 5 and its branch Physics gets 6, so the highest ID on file is 6.
            science.SetCategoryIDs(5);
            NSCategoryTreeProList list = LoadedList(science);

            // The names differ only in case. Matching ignores case, keeps the stored spelling and
            // IDs, and numbers the new Optics 7, one past the highest.
            NSCategoryTreePro update = new NSCategoryTreePro(DesktopData.Categories("science", "PHYSICS", "Optics"));
            list.CheckForExistingCategories(update);

            Assert.Equal(5, update.ID);
            Assert.Equal("Science", update.Name);
            Assert.Equal(6, update.GetTreeByName("Physics", "Science", 1).ID);
            Assert.Equal(7, update.GetHighestBranchID());
            // The update merges into the stored tree rather than adding a second one.
            Assert.Single(list.TheList);
            Assert.Equal(7, list.GetTreeByName("Optics", "Physics", 2).ID);
            Assert.All(new long[] { 5, 6, 7 }, id => Assert.NotNull(list.GetTreeByID(id)));
        }

        [Fact]
        public void ANewTopCategoryIsAddedNumberedPastTheDesktopsHighestID()
        {
            NSCategoryTreePro science = new NSCategoryTreePro(DesktopData.Categories("Science"));
            science.SetCategoryIDs(5);
            NSCategoryTreeProList list = LoadedList(science);
            long savedMax = SyncerApp.MaxDesktopCategoryID;
            // A new top category is numbered from MaxDesktopCategoryID, not from the list: 40
            // gives Art 41 and Sculpture 42. The static is restored afterwards so later tests see
            // its old value.
            SyncerApp.MaxDesktopCategoryID = 40;
            try
            {
                NSCategoryTreePro update = new NSCategoryTreePro(DesktopData.Categories("Art", "Sculpture"));
                list.CheckForExistingCategories(update);

                Assert.Equal(41, update.ID);
                Assert.Equal(42, update.GetHighestBranchID());
                Assert.Equal(2, list.Count);
                Assert.Equal(42, list.GetTreeByName("Sculpture", "Art", 1).ID);
                Assert.Equal(5, list.GetTreeByName("Science", "", 0).ID);
            }
            finally
            {
                SyncerApp.MaxDesktopCategoryID = savedMax;
            }
        }
    }
}
