// Stand-in for RalviVik.Common.Logging.FilePublisher of the maker's common library (not in the repository).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace RalviVik.Common.Logging
{
    /// <summary>
    /// Opens (creates) the file when set up and appends each message as a line to it. Attributes: fileName; maxFileSize (KB): when the file grows
    /// past it, the first deleteFirstNKBytes KB (whole lines) are cut away; compactDateTimeFormat ("true"
    /// writes yyyyMMdd HHmmss.fff time stamps).
    /// </summary>
    public class FilePublisher : Publisher
    {
        private static readonly Dictionary<string, object> FileLocks = new Dictionary<string, object>(StringComparer.Ordinal);

        private string fileName;
        private long maxBytes;
        private long deleteBytes;
        private string timeFormat = "yyyy-MM-dd HH:mm:ss.fff";
        private object fileLock;

        public override void Initialize(IDictionary<string, string> attributes)
        {
            string value;
            if (!attributes.TryGetValue("fileName", out value) || string.IsNullOrEmpty(value))
                throw new ArgumentException("FilePublisher needs a fileName attribute.");
            fileName = Path.GetFullPath(value);
            if (attributes.TryGetValue("maxFileSize", out value))
                maxBytes = (long)(ParseNumber(value) * 1024);
            if (attributes.TryGetValue("deleteFirstNKBytes", out value))
                deleteBytes = (long)(ParseNumber(value) * 1024);
            if (attributes.TryGetValue("compactDateTimeFormat", out value) && bool.TryParse(value, out bool compact) && compact)
                timeFormat = "yyyyMMdd HHmmss.fff";
            lock (FileLocks)
            {
                if (!FileLocks.TryGetValue(fileName, out fileLock))
                    FileLocks[fileName] = fileLock = new object();
            }
            lock (fileLock)
                File.AppendAllText(fileName, string.Empty);
        }

        // The numbers are written with the current culture's ToString(); read them the same way.
        private static double ParseNumber(string value)
        {
            double result;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out result)
                || double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
                return result;
            return 0;
        }

        public override void Publish(LogEntry entry)
        {
            lock (fileLock)
            {
                File.AppendAllText(fileName, FormatLine(entry, timeFormat) + Environment.NewLine, Encoding.UTF8);
                if (maxBytes > 0 && new FileInfo(fileName).Length > maxBytes)
                    Trim();
            }
        }

        private void Trim()
        {
            byte[] content = File.ReadAllBytes(fileName);
            long cut = Math.Min(Math.Max(deleteBytes, 1), content.LongLength);
            while (cut < content.LongLength && content[cut - 1] != (byte)'\n')
                cut++;
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                stream.Write(content, (int)cut, (int)(content.LongLength - cut));
        }
    }
}
