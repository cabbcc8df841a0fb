using System;
using System.IO;
using DrabeTia.Client.SRSynching;
using MelteMex;
using Xunit;

namespace jalviNor.Tests
{
    public class VoxAudioTests : IDisposable
    {
        /// <summary>
        /// A unique name per test run, deleted in Dispose.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "jalviNor.Tests." + Guid.NewGuid().ToString("N") + ".vox");

        public VoxAudioTests()
        {
            // A Vox file: the 10748-byte header, then 60 seconds of audio at 4000 bytes a second.
            File.WriteAllBytes(file, new byte[10748 + 60 * 4000]);
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        [Fact]
        public void PositionsAreClampedToTheAudioAndBookmarksKeptInTheHeader()
        {
            using (var audio = new ClsVoxWrapper(new WSVox()))
            {
                Assert.Equal(0, audio.Open(file));
                // Length is in seconds. Position and Reposition are in milliseconds.
                Assert.Equal(60, audio.Length);

                // 65000 ms is past the end, so it is clamped to the 60000 ms length.
                audio.Reposition(65000);
                Assert.Equal(60000, audio.Position);

                audio.Reposition(5000);
                audio.BookmarkSet();
                audio.Reposition(20000);
                audio.BookmarkSet();
                // wsUpdate writes the bookmarks into the header, where the second open reads them.
                audio.Close(CloseFlag.wsUpdate);
            }

            using (var audio = new ClsVoxWrapper(new WSVox()))
            {
                audio.Open(file);
                // Walked as BookmarksIO reads them: offsets in Vox bytes until there is none.
                int id = audio.BookmarkFirst;
                // 5000 ms at 4000 bytes a second is offset 20000. 20000 ms is offset 80000.
                Assert.Equal(20000, audio.GetBookmarkOffsetById(id));
                id = audio.GetNextBookmarkInHeader(id);
                Assert.Equal(80000, audio.GetBookmarkOffsetById(id));
                // -1 means there is no further bookmark.
                Assert.Equal(-1, audio.GetBookmarkOffsetById(audio.GetNextBookmarkInHeader(id)));
                // wsCancel closes the file without writing to it.
                audio.Close(CloseFlag.wsCancel);
            }
        }
    }
}
