/*
 * Keeps the sync state between one desktop notebook and one online notebook: a header (sync
 * status, online notebook ID and name, desktop notebook name and GUID, last sync date) plus one
 * SyncInfo record per note. State comes either from LoadInfo, which reads an ASCII text file
 * holding a header line and then one line per note, or from InitializeNew followed by
 * FillNoteSyncInfo, which builds records from the note files under the database path. SaveInfo
 * writes the same layout back to the path remembered by LoadInfo or InitializeNew.
 * SetDatabaseFilePath has to run before FillNoteSyncInfo, because the Notes folder is built from
 * that path. During a sync, callers take records with GetNextDirtyInfo or GetByNoteGUID and drop
 * deleted ones with RemoveDeletedInfos.
 */
namespace QualaTix.NSNoteFiles
{
    using System;
    using System.Windows;
    using System.Windows.Forms;
    using System.Text;
    using System.IO;
    using System.Collections.Generic;

    class SyncInfoList
    {
        public int Count
        {
            get { return theList.Count; }
        }

        public List<SyncInfo> TheList
        {
            get { return theList; }
        }

        public int SyncStatus
        {
            get { return syncStatus; }
        }

        public int OnlineNoteBookID
        {
            get { return onlineNoteBookID; }
        }

        public string DesktopNoteBookName
        {
            get { return desktopNoteBookName; }
        }

        public string DesktopNoteBookGUID
        { 
          get { return desktopNoteBookGUID;}
        }

        public string OnlineNoteBookName
        {
            get { return onlineNoteBookName; }
        }

        public string DatabaseFilePath
        {
            get { return databaseFilePath; }
        }

        public string DatabaseFolder
        {
            get { return databaseFolder; }
        }

        /// <summary>
        /// Scans the whole list on every read, so the result always reflects the records' current
        /// IsDirty flags.
        /// </summary>
        public int DirtyCount
        {
            get
            {
                int n = 0;
                for (int i = 0; i < Count; i++)
                { 
                    if (theList[i].IsDirty)
                        n++;
                }

                return n;
            }
        }

        /// <summary>
        /// Stays -1 until InitializeNew or a loaded header sets it; ClearOnlineNoteBook puts it
        /// back to -1.
        /// </summary>
        private int syncStatus = -1;
        private int onlineNoteBookID = -1;
        private string desktopNoteBookName = String.Empty;
        private string desktopNoteBookGUID = String.Empty;
        private string onlineNoteBookName = String.Empty;
        private DateTime lastSyncDate = DateTime.Now;

        // This filePath is the file path that is used to
        // load and save this sync info object
        //
        private string sourceFilePath = String.Empty;

        // Database paths are used for getting notes and writing notes
        //
        private string databaseFilePath = String.Empty;
        private string databaseFolder = String.Empty;

        /// <summary>
        /// TheList hands out this same list object, so changes made by callers show up here too.
        /// </summary>
        private List<SyncInfo> theList = new List<SyncInfo>();

        public DateTime LastSyncDate
        {
            get { return lastSyncDate; }
            set { lastSyncDate = value; }
        }

        public SyncInfoList()
        {
        }

        /// <summary>
        /// The list starts empty and the database path stays empty. The source path is set, so
        /// SaveInfo can write this object right away.
        /// </summary>
        public static SyncInfoList InitializeNew(int onlineNBID,
            string onlineNBName,
            string desktopNBGUID,
            string desktopNBName,
            string sourcePath)
        {
            SyncInfoList info = new SyncInfoList();
            info.syncStatus = 2112;
            info.onlineNoteBookID = onlineNBID;
            info.onlineNoteBookName = onlineNBName;
            info.desktopNoteBookGUID = desktopNBGUID;

            info.desktopNoteBookName = desktopNBName;
            info.lastSyncDate = DateTime.Now;

            info.sourceFilePath = sourcePath;

            return info;
        }

        // Used when a note book is deleted while syncing or if
        // a different notebook is being synced against.
        //
        public void ClearOnlineNoteBook()
        {
            syncStatus = -1;
            onlineNoteBookID = -1;
            onlineNoteBookName = String.Empty;

            // Every record loses its status and dirty flag, so afterward DirtyCount is 0 and
            // GetNextDirtyInfo returns null. The desktop notebook name and GUID are kept.
            for (int i = 0; i < Count; i++)
            {
                theList[i].SyncStatus = -1;
                theList[i].IsDirty = false;
            }
        }

        public SyncInfo GetByNoteGUID(string noteGUID)
        {
            SyncInfo info = null;

            for (int i = 0; i < Count; i++)
            {
                // The comparison ignores case. Pushing i past Count ends the loop, so the first
                // match is returned, or null if nothing matches.
                if (String.Compare(theList[i].NoteGUID, noteGUID, true) == 0)
                {
                    info = theList[i];
                    i = Count + 1;
                }
            }

            return info;
        }

        /// <summary>
        /// Returns the first dirty record in list order, so repeated calls keep returning the same
        /// record until its IsDirty becomes false.
        /// </summary>
        public SyncInfo GetNextDirtyInfo()
        {
            SyncInfo info = null;

            for (int i = 0; i < Count; i++)
            {
                if (theList[i].IsDirty)
                {
                    info = theList[i];
                    i = Count + 1;
                }
            }

            return info;
        }

        // For breaking the path apart into the database folder path and the Databases folder data path
        //
        public void SetDatabaseFilePath(string newFilePath)
        {
            databaseFilePath = newFilePath;
            databaseFolder = String.Empty;

            // A match at index 0 is ignored, which leaves the folder empty. Example:
            // "C:\Data\Databases\MyDB\" gives the tail "Databases\MyDB\", and stripping the word
            // and the slashes leaves "MyDB".
            int n = databaseFilePath.LastIndexOf("Databases");
            if (n > 0)
            {
                databaseFolder = databaseFilePath.Substring(n, databaseFilePath.Length - n);
                databaseFolder = databaseFolder.Replace("Databases", "");
                databaseFolder = databaseFolder.Replace("/", "");
                databaseFolder = databaseFolder.Replace("\\", "");
                databaseFolder = databaseFolder.Trim();
            }
        }

        /// <summary>
        /// After a removal, i moves back to the last kept index and not to the following one, so
        /// that kept record is checked again. Example: for [A kept, B deleted], B is removed, i
        /// returns to 0, A is checked again and the loop ends at Count 1.
        /// </summary>
        public void RemoveDeletedInfos()
        {
            int i = 0;
            int back = 0;
            while (i < Count)
            {
                if (theList[i].DeleteStatus == 2112)
                {
                    theList.RemoveAt(i);
                    i = back;
                }
                else
                {
                    back = i;
                    i++;
                }
            }
        }

        /// <summary>
        /// The list, the online ID and the source path are reset before reading. Any other header
        /// field keeps its old value if the header has fewer than six parts, and in that case the
        /// source path stays empty, so a later SaveInfo writes nothing. A non-numeric status or ID
        /// makes Int32.Parse throw.
        /// </summary>
        public void LoadInfo(string filePath, bool stopLoadIfOnlineNBIsNotValid)
        {
            bool cont = true;

            onlineNoteBookID = -1;
            sourceFilePath = String.Empty;

            theList.Clear();
            using (TextReader tr = new StreamReader(filePath, Encoding.ASCII))
            {
                char[] delimiterStrings = { Convert.ToChar(",") };
                string[] split;
                if (tr.Peek() >= 0)
                {
                    // A doubled comma is turned into "\0" before splitting, so it is not taken as
                    // a separator. Example: " A,,B" becomes " A\0B" and then, once restored, the
                    // name "A,B".
                    split = tr.ReadLine().Replace(",,", "\0").Split(delimiterStrings, StringSplitOptions.None);
                    if (split != null && split.Length >= 6)
                    {
                        syncStatus = Int32.Parse(split[0].Trim());
                        onlineNoteBookID = Int32.Parse(split[1].Trim());
                        onlineNoteBookName = split[2].Trim().Replace("\0", ",");
                        desktopNoteBookName = split[3].Trim().Replace("\0", ",");
                        // Parsing uses the current culture, as string.Format does in SaveInfo. If
                        // the text cannot be parsed, the date falls back to now.
                        if (!DateTime.TryParse(split[4].Trim(), out this.lastSyncDate))
                            lastSyncDate = DateTime.Now;
                        this.desktopNoteBookGUID = split[5].Trim();
                        sourceFilePath = filePath;
                    }

                    // With this flag set, an ID of 0 or less skips every note line and leaves the
                    // list empty; a header too short to parse leaves the ID at -1.
                    if (stopLoadIfOnlineNBIsNotValid)
                    {
                        if (onlineNoteBookID <= 0)
                            cont = false;
                    }
                }

                if (cont)
                {
                    while (tr.Peek() >= 0)
                    {
                        SyncInfo info = new SyncInfo();
                        // Each remaining line, blank ones included, adds exactly one record.
                        info.ParseFromFileLine(tr.ReadLine());
                        theList.Add(info);
                    }
                }

                tr.Close();
            }
        }

        /// <summary>
        /// Does nothing when no source path is known. Otherwise it overwrites the file, writing the
        /// header and then one line per record.
        /// </summary>
        public void SaveInfo()
        {
            if (sourceFilePath.Length > 0)
            {
                using (TextWriter tw = new StreamWriter(sourceFilePath, false, Encoding.ASCII))
                {
                    // The trailing comma gives the header six commas, matching the "at least six
                    // parts" check in LoadInfo. A comma in a name is written doubled, which LoadInfo
                    // tells from the separators; names without one are written as before.
                    string s = "{0}, {1}, {2}, {3}, {4}, {5},";
                    string n = string.Format(s, syncStatus, onlineNoteBookID, onlineNoteBookName.Replace(",", ",,"), desktopNoteBookName.Replace(",", ",,"), lastSyncDate, desktopNoteBookGUID);
                    tw.WriteLine(n);
                    for (int i = 0; i < Count; i++)
                        theList[i].WriteToFile(tw);

                    tw.Close();
                }
            }
        }

        // This gets info based on all notes in the database
        //
        public void FillNoteSyncInfo()
        {
            // Existing records are thrown away, not merged. The path is joined directly to
            // "Notes\", so it needs a trailing separator: "C:\X\Databases\MyDB\" gives
            // "C:\X\Databases\MyDB\Notes\".
            theList.Clear();

            string folderPath = databaseFilePath + "Notes\\";
            if (Directory.Exists(folderPath))
            {
                string[] files = Directory.GetFiles(folderPath);

                if (files != null)
                {
                    for (int i = 0; i < files.Length; i++)
                    {
                        // Each file may hold several notes, and each note becomes its own record.
                        NSNoteFiles.NSNoteList nl = new NSNoteList();
                        nl.LoadFromNoteFile(files[i]);

                        foreach (NSNote note in nl.TheList)
                        {
                            SyncInfo info = new SyncInfo();
                            info.NoteGUID = note.TheGUID;
                            info.LocalID = note.NoteID;
                            info.FileName = ParseNoteFileName(files[i]);
                            // New records are not deleted (-1), get status 2112 and are dirty, so
                            // GetNextDirtyInfo will visit every one of them.
                            info.DeleteStatus = -1;
                            info.SyncStatus = 2112;
                            info.IsDirty = true;

                            // Track the date/time of the last edit as found in the BravoTro PRO database
                            //
                            info.LastSyncEditUT = note.LastMod.ToUniversalTime();
                            // All four edit times start equal to the note's last change, converted
                            // to UTC.
                            info.LastTextEditUT = info.LastSyncEditUT;
                            info.LastSourcesEditUT = info.LastSyncEditUT;
                            info.LastTagsEditUT = info.LastSyncEditUT;
                            info.LastCatEditUT = info.LastSyncEditUT;

                            theList.Add(info);
                        }
                    }
                }
            }
        }

        private string ParseNoteFileName(string filePath)
        {
            string name = String.Empty;

            // Keeps whatever follows the last "Notes\\" folder in the path, with slashes and
            // spaces removed.
            int n = filePath.LastIndexOf("Notes\\");
            // Example: "C:\DB\Notes\abc.txt" gives "abc.txt". If the path starts with "Notes\" (an
            // empty database path) or does not contain it, the result is an empty string.
            if (n > 0)
            {
                n += "Notes\\".Length;
                name = filePath.Substring(n, filePath.Length - n);
                name = name.Replace("/", "");
                name = name.Replace("\\", "");
                name = name.Trim();
            }

            return name;
        }

        /// <summary>
        /// Shows the header in a modal message box first, then lets each record show its own
        /// details in turn.
        /// </summary>
        public void ShowDebug()
        {
            string s = "SS: {0}\nNBID: {1}\nName: {2}\nPath: {3}";
            string n = string.Format(s, syncStatus, onlineNoteBookID, onlineNoteBookName, sourceFilePath);

            MessageBox.Show(n);

            for (int i = 0; i < Count; i++)
                theList[i].ShowDebug();
        }

    }
}
