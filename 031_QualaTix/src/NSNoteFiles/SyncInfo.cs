namespace QualaTix.NSNoteFiles
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// One note line of Sync.dat: the note's GUID, local ID and file, its delete and sync status
    /// (2112 for deleted or synced), its dirty flag and the UTC times of its last sync, text,
    /// sources, tags and categories edits.
    /// </summary>
    class SyncInfo
    {
        public string NoteGUID
        {
            get { return noteGUID; }
            set { noteGUID = value; }
        }

        public long LocalID
        {
            get { return localID; }
            set { localID = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public long DeleteStatus
        {
            get { return deleteStatus; }
            set { deleteStatus = value; }
        }

        public long SyncStatus
        {
            get { return syncStatus; }
            set { syncStatus = value; }
        }

        public bool IsDirty
        {
            get { return isDirty; }
            set { isDirty = value; }
        }

        public DateTime LastSyncEditUT
        {
            get { return lastSyncEditUT; }
            set { lastSyncEditUT = value; }
        }

        public DateTime LastTextEditUT
        {
            get { return lastTextEditUT; }
            set { lastTextEditUT = value; }
        }

        public DateTime LastSourcesEditUT
        {
            get { return lastSourcesEditUT; }
            set { lastSourcesEditUT = value; }
        }

        public DateTime LastTagsEditUT
        {
            get { return lastTagsEditUT; }
            set { lastTagsEditUT = value; }
        }

        public DateTime LastCatEditUT
        {
            get { return lastCatEditUT; }
            set { lastCatEditUT = value; }
        }

        private string noteGUID = String.Empty;
        private long localID = -1;
        private string fileName = String.Empty;
        private long deleteStatus = -1;
        private long syncStatus = -1;
        private bool isDirty;
        private DateTime lastSyncEditUT = NeverEdited;
        private DateTime lastTextEditUT = NeverEdited;
        private DateTime lastSourcesEditUT = NeverEdited;
        private DateTime lastTagsEditUT = NeverEdited;
        private DateTime lastCatEditUT = NeverEdited;

        // Same "no date" value as NSFileParser.ParseDateTime gives, older than any real edit.
        private static readonly DateTime NeverEdited = new DateTime(1000, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public SyncInfo()
        {
        }

        // Info for a note known only online: not synced, not deleted, never edited here, so
        // every online edit time is newer.
        public static SyncInfo CreateNewEmpty(string noteGUID)
        {
            SyncInfo info = new SyncInfo();
            info.noteGUID = noteGUID;
            return info;
        }

        // Reads the fields in WriteToFile's order. Missing or unreadable fields keep their
        // defaults, so a blank line gives an empty info.
        public void ParseFromFileLine(string line)
        {
            string[] split = line.Split(',');
            noteGUID = split[0].Trim();
            if (split.Length < 11)
                return;

            Int64.TryParse(split[1].Trim(), out localID);
            fileName = split[2].Trim();
            Int64.TryParse(split[3].Trim(), out deleteStatus);
            Int64.TryParse(split[4].Trim(), out syncStatus);
            isDirty = split[5].Trim() == "1";
            lastSyncEditUT = ParseTime(split[6], lastSyncEditUT);
            lastTextEditUT = ParseTime(split[7], lastTextEditUT);
            lastSourcesEditUT = ParseTime(split[8], lastSourcesEditUT);
            lastTagsEditUT = ParseTime(split[9], lastTagsEditUT);
            lastCatEditUT = ParseTime(split[10], lastCatEditUT);
        }

        // One line in the header's style: comma separated with a trailing comma. Times keep
        // their full precision, because the sync compares them strictly.
        public void WriteToFile(TextWriter tw)
        {
            string s = "{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10},";
            tw.WriteLine(string.Format(CultureInfo.InvariantCulture, s, noteGUID, localID, fileName, deleteStatus,
                syncStatus, isDirty ? 1 : 0, FormatTime(lastSyncEditUT), FormatTime(lastTextEditUT),
                FormatTime(lastSourcesEditUT), FormatTime(lastTagsEditUT), FormatTime(lastCatEditUT)));
        }

        public void ShowDebug()
        {
            string s = "GUID: {0}\nID: {1}\nFile: {2}\nDS: {3}\nSS: {4}\nDirty: {5}\nSync: {6}\nText: {7}\nSources: {8}\nTags: {9}\nCats: {10}";
            string n = string.Format(s, noteGUID, localID, fileName, deleteStatus, syncStatus, isDirty,
                lastSyncEditUT, lastTextEditUT, lastSourcesEditUT, lastTagsEditUT, lastCatEditUT);

            MessageBox.Show(n);
        }

        private static string FormatTime(DateTime time)
        {
            if (time.Kind == DateTimeKind.Local)
                time = time.ToUniversalTime();
            return DateTime.SpecifyKind(time, DateTimeKind.Utc).ToString("o", CultureInfo.InvariantCulture);
        }

        private static DateTime ParseTime(string text, DateTime fallback)
        {
            DateTime time;
            if (DateTime.TryParse(text.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out time))
                return time;
            return fallback;
        }
    }
}
