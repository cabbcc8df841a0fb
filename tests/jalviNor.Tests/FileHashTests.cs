using System;
using System.IO;
using System.Text;
using DrabeTia.Client;
using Xunit;

namespace jalviNor.Tests
{
    public class FileHashTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "jalviNor.Tests." + Guid.NewGuid().ToString("N"));

        public FileHashTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private string Write(string name, string content)
        {
            string path = Path.Combine(folder, name);
            // ASCII writes no byte order mark, so the file bytes are exactly the content the
            // expected hash is taken from.
            File.WriteAllText(path, content, Encoding.ASCII);
            return path;
        }

        [Fact]
        public void ChecksumIsTheFilesMd5InUppercaseHex()
        {
            // The MD5 of "abc", as 32 uppercase hex digits with no separators.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", FileHash.CalulateMD5CheckSum(Write("abc.txt", "abc")));
        }

        [Fact]
        public void FilesAreEqualByContentNotByName()
        {
            string first = Write("a.vox", "dictation");
            Assert.True(FileHash.AreFilesEqual(first, Write("b.vox", "dictation")));
            // The contents differ only in case, so the comparison is by bytes.
            Assert.False(FileHash.AreFilesEqual(first, Write("c.vox", "Dictation")));
        }

        [Fact]
        public void AFileAnotherReaderHoldsOpenIsHashed()
        {
            string path = Write("held.vox", "abc");
            // The other handle allows only readers, so the hash has to open the file without
            // asking for write access.
            using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                Assert.Equal("900150983CD24FB0D6963F7D28E17F72", FileHash.CalulateMD5CheckSum(path));
        }

        [Fact]
        public void MissingFileThrows()
        {
            Assert.Throws<FileNotFoundException>(() => FileHash.CalulateMD5CheckSum(Path.Combine(folder, "none.vox")));
        }
    }
}
