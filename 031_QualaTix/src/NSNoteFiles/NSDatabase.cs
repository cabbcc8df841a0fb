/*
 * Holds one database record (ID, GUID, name, folder, backup file and creation date), reads and
 * writes it as a note-file entry, and makes independent copies through Clone. Reading depends on
 * the file version: the backup file value is parsed only when the version is above 10.98005, while
 * writing always emits it, so anything this class writes has the newer layout.
 */
using System;
using System.IO;

using QualaTix.HelperClasses;

namespace QualaTix.NSNoteFiles
{
    class NSDatabase
    {
        public long DatabaseID
        {
            get { return databaseID; }
            set { databaseID = value; }
        }
        public string GUID
        {
            get { return guid; }
            set { guid = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Folder
        {
            get { return folder; }
            set { folder = value; }
        }
        public string BackupFile
        {
            get { return backupFile; }
            set { backupFile = value; }
        }
        public DateTime CreatedDate
        {
            get { return createdDate; }
            set { createdDate = value; }
        }

        /// <summary>
        /// string.Copy gives the clone its own string instances; any string field set to null
        /// through its property makes Clone throw.
        /// </summary>
        public NSDatabase Clone()
        {
            NSDatabase newInfo = new NSDatabase();
            newInfo.databaseID = databaseID;
            newInfo.guid = string.Copy(guid);
            newInfo.name = string.Copy(name);
            newInfo.folder = string.Copy(folder);
            newInfo.backupFile = string.Copy(backupFile);
            newInfo.createdDate = createdDate;

            return newInfo;
        }

        public void ParseFromFileText(ref int pos, double version,
            string fileText)
        {
            databaseID = NSFileParser.ParseLong(ref pos, fileText);
            guid = NSFileParser.ParseString(ref pos, fileText);
            name = NSFileParser.ParseString(ref pos, fileText);
            folder = NSFileParser.ParseString(ref pos, fileText);
            // For version 10.98 or any value up to 10.98005 the entry is absent, so backupFile
            // keeps its current value and the next read is the creation date.
            if (version > 10.98005)
            {
                backupFile = NSFileParser.ParseString(ref pos, fileText);
            }
            createdDate = NSFileParser.ParseDateTime(ref pos, fileText);
        }

        public void WriteToNoteFile(TextWriter writer)
        {
            NSFileWriter.WriteLong(databaseID, writer);
            NSFileWriter.WriteString(guid, writer);
            NSFileWriter.WriteString(name, writer);
            NSFileWriter.WriteString(folder, writer);
            // Written unconditionally, matching the layout the parser expects when the version
            // exceeds 10.98005.
            NSFileWriter.WriteString(backupFile, writer);
            NSFileWriter.WriteDateTime(createdDate, writer);
        }

        /// <summary>
        /// The ID stays -1 until ParseFromFileText or the setter assigns it; createdDate defaults
        /// to local time, unlike the UTC default in NSCustomSourceType.
        /// </summary>
        private long databaseID = -1;
        private string guid = string.Empty;
        private string name = string.Empty;
        private string folder = string.Empty;
        private string backupFile = string.Empty;
        private DateTime createdDate = DateTime.Now;
    }
}
