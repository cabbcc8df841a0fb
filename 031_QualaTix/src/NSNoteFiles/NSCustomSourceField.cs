/*
 * Holds one field of a custom source type and moves it between a SyncComCustomSourceFieldInfo
 * object, through Update and CreateSyncInfo, and note-file text, through ParseFromFileText and
 * WriteToNoteFile. The parser and writer handle the same seven values in the same order: type,
 * ending, name, value, then underline, italics and bold. Reordering one of them without the other
 * would misread every later value in the file.
 */
using System;
using System.IO;

using QualaTix.SyncComServices;
using QualaTix.HelperClasses;

namespace QualaTix.NSNoteFiles
{
    class NSCustomSourceField
    {
        public long Type
        {
            get { return type; }
            set { type = value; }
        }
        public long Ending
        {
            get { return ending; }
            set { ending = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }
        public bool Underline
        {
            get { return underline; }
            set { underline = value; }
        }
        public bool Italics
        {
            get { return italics; }
            set { italics = value; }
        }
        public bool Bold
        {
            get { return bold; }
            set { bold = value; }
        }

        public NSCustomSourceField()
        { }

        /// <summary>
        /// A null syncInfo leaves the defaults: type and ending -1, empty name and value, all three
        /// style flags false.
        /// </summary>
        public NSCustomSourceField(SyncComCustomSourceFieldInfo syncInfo)
        {
            if (syncInfo != null)
            {
                Update(syncInfo);
            }
        }

        /// <summary>
        /// Update has no null check of its own, and string.Copy throws if syncInfo.Name or
        /// syncInfo.Value is null; the copies keep this object's strings apart from those of
        /// syncInfo.
        /// </summary>
        public void Update(SyncComCustomSourceFieldInfo syncInfo)
        {
            name = string.Copy(syncInfo.Name);
            value = string.Copy(syncInfo.Value);
            type = syncInfo.Type;
            ending = syncInfo.Ending;

            underline = syncInfo.Underline;
            italics = syncInfo.Italics;
            bold = syncInfo.Bold;
        }

        /// <summary>
        /// The result shares no string instances with this object, so later edits to either side do
        /// not reach the other.
        /// </summary>
        public SyncComCustomSourceFieldInfo CreateSyncInfo()
        {
            SyncComCustomSourceFieldInfo syncInfo = new
                                 SyncComCustomSourceFieldInfo();
            syncInfo.Name = string.Copy(name);
            syncInfo.Value = string.Copy(value);
            syncInfo.Type = type;
            syncInfo.Ending = ending;

            syncInfo.Underline = underline;
            syncInfo.Italics = italics;
            syncInfo.Bold = bold;
            return syncInfo;
        }

        /// <summary>
        /// Each parse call moves pos past the value it reads, so on return pos points just after
        /// the bold flag, where the caller's next record begins.
        /// </summary>
        public void ParseFromFileText(ref int pos, double version,
            string fileText)
        {
            type = NSFileParser.ParseLong(ref pos, fileText);
            ending = NSFileParser.ParseLong(ref pos, fileText);
            name = NSFileParser.ParseString(ref pos, fileText);
            value = NSFileParser.ParseString(ref pos, fileText);
            underline = NSFileParser.ParseBool(ref pos, fileText);
            italics = NSFileParser.ParseBool(ref pos, fileText);
            bold = NSFileParser.ParseBool(ref pos, fileText);
        }

        public void WriteToNoteFile(TextWriter writer)
        {
            NSFileWriter.WriteLong(type, writer);
            NSFileWriter.WriteLong(ending, writer);
            NSFileWriter.WriteString(name, writer);
            NSFileWriter.WriteString(value, writer);
            NSFileWriter.WriteBool(underline, writer);
            NSFileWriter.WriteBool(italics, writer);
            NSFileWriter.WriteBool(bold, writer);
        }

        /// <summary>
        /// Type and ending stay -1 until Update, ParseFromFileText or a setter assigns them.
        /// </summary>
        private long type = -1;
        private long ending = -1;
        private string name = string.Empty;
        private string value = string.Empty; 
        private bool underline;
        private bool italics;
        private bool bold;
    }
}
