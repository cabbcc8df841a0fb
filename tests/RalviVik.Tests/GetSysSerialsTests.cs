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
                string expected;
                if (string.Join("", Environment.GetLogicalDrives()).IndexOfAny(new[] { 'C', 'D', ':' }) < 0)
                {
                    var hdd = "NOTFOUND\r\n";
                    var hra = "EX-" + hdd + "\r\n";
                    var mac = ("EX-" + hdd + hra).Substring(0, 12) + "\r\n";
                    expected = hra + mac + hdd;
                }
                else
                {
                    expected = "WASHINGTON-EXCEPTION\r\nMACEXCEPTION\r\nJEFFERSON-EXECEPTION\r\n";
                }
                Assert.Equal(expected, File.ReadAllText(path));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
