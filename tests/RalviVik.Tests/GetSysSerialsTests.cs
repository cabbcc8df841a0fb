using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace RalviVik.Tests
{
    public class GetSysSerialsTests
    {
        [Fact]
        public void MainWritesTheThreeIdLinesToTheGivenPath()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                var path = Path.Combine(folder, "id.txt");
                var main = typeof(GetSysSerialsPrj.Form1).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);

                main.Invoke(null, new object[] { new[] { path } });

                // Under Mono System.Management throws, so the processor and MAC lines fail. With no
                // C:, D: or lettered drive the disk line is "NOTFOUND" and the other two are filled
                // from it as the code defines; otherwise all three fail and the fixed markers stand.
                // Either way the file holds three lines (processor, MAC address, disk).
                string[] expected;
                if (string.Join("", Environment.GetLogicalDrives()).IndexOfAny(new[] { 'C', 'D', ':' }) < 0)
                {
                    expected = new[] { "EX-NOTFOUND", "EX-NOTFOUNDE", "NOTFOUND" };
                }
                else
                {
                    expected = new[] { "WASHINGTON-EXCEPTION", "MACEXCEPTION", "JEFFERSON-EXECEPTION" };
                }
                Assert.Equal(string.Join("\r\n", expected) + "\r\n", File.ReadAllText(path));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
