/*
 * Represents a custom source type (a GUID, a name, a last-modified time and a list of
 * NSCustomSourceField entries) and converts it to and from SyncComCustomSourceTypeInfo and
 * note-file text. Both directions hand the per-field work to NSCustomSourceField, so a type always
 * travels with its fields. In the note file the field list is stored as a count followed by that
 * many field records, and the parser reads the count back to know how many records to consume.
 * IsDirty is only stored here; nothing in this class sets or reads it.
 */
using System;
using System.Collections.Generic;
using System.IO;

using QualaTix.SyncComServices;
using QualaTix.HelperClasses;

namespace QualaTix.NSNoteFiles
{
    class NSCustomSourceType
    {
        public string TheGUID
        {
            get { return theGUID; }
            set { theGUID = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public DateTime LastModDate
        {
            get { return lastModDate; }
            set { lastModDate = value; }
        }
        public List<NSCustomSourceField> Fields
        {
            get { return fields; }
            set { fields = value; }
        }
        public bool IsDirty
        {
            get { return isDirty; }
            set { isDirty = value; }
        }

        public NSCustomSourceType()
        { }

        /// <summary>
        /// Unlike the field constructor, this one does not check syncInfo for null, so a null
        /// argument throws inside Update.
        /// </summary>
        public NSCustomSourceType(SyncComCustomSourceTypeInfo syncInfo)
        {
            Update(syncInfo);
        }

        /// <summary>
        /// Fields is replaced with a fresh list, so earlier fields are discarded rather than
        /// merged; a null syncInfo.Fields makes the foreach throw.
        /// </summary>
        public void Update(SyncComCustomSourceTypeInfo syncInfo)
        {
            name = string.Copy(syncInfo.Name);
            theGUID = string.Copy(syncInfo.TheGUID);
            lastModDate = syncInfo.LastModDate;

            fields = new List<NSCustomSourceField>();
            foreach (SyncComCustomSourceFieldInfo syncFieldInfo in
                                                 syncInfo.Fields)
            {
                fields.Add(new NSCustomSourceField(syncFieldInfo));
            }
        }

        /// <summary>
        /// noteBookID is set only on the outgoing object, because this class stores no notebook ID
        /// of its own.
        /// </summary>
        public SyncComCustomSourceTypeInfo CreateSyncInfo(int noteBookID)
        {
            SyncComCustomSourceTypeInfo syncInfo = new
                                         SyncComCustomSourceTypeInfo();
            syncInfo.NoteBookID = noteBookID;
            syncInfo.Name = string.Copy(name);
            syncInfo.TheGUID = string.Copy(theGUID);
            syncInfo.LastModDate = lastModDate;
            // With no fields, syncInfo.Fields is left as the new SyncComCustomSourceTypeInfo sets
            // it, rather than as an empty array.
            if (fields.Count > 0)
            {
                syncInfo.Fields =
                    new SyncComCustomSourceFieldInfo[fields.Count];
                for (int i = 0; i < fields.Count; i++)
                {
                    syncInfo.Fields[i] = fields[i].CreateSyncInfo();
                }
            }
            return syncInfo;
        }

        public void ParseFromFileText(ref int pos, double version,
          string fileText)
        {
            theGUID = NSFileParser.ParseString(ref pos, fileText);
            name = NSFileParser.ParseString(ref pos, fileText);
            lastModDate = NSFileParser.ParseDateTime(ref pos, fileText);
            fields = new List<NSCustomSourceField>();
            // A count of 3 here means three field records follow, each read by
            // NSCustomSourceField.ParseFromFileText, which advances the shared pos.
            long numFields = NSFileParser.ParseLong(ref pos, fileText);
            for (int i = 0; i < numFields; i++)
            {
                NSCustomSourceField csrc = new NSCustomSourceField();
                csrc.ParseFromFileText(ref pos, version, fileText);
                fields.Add(csrc);
            }
        }

        public void WriteToNoteFile(TextWriter writer)
        {         
            NSFileWriter.WriteString(theGUID, writer);
            NSFileWriter.WriteString(name, writer);
            NSFileWriter.WriteDateTime(lastModDate, writer);

            // The count must precede the fields because ParseFromFileText reads it first to know
            // how many field records to parse.
            NSFileWriter.WriteLong(fields.Count, writer);
            foreach (NSCustomSourceField syncField in fields)
            {
                syncField.WriteToNoteFile(writer);
            }
        }

        private string name = string.Empty;
        private string theGUID = string.Empty;
        /// <summary>
        /// Defaults to the current time in UTC; Update and ParseFromFileText overwrite it.
        /// </summary>
        private DateTime lastModDate = DateTime.Now.ToUniversalTime();
        private List<NSCustomSourceField> fields = new
                                      List<NSCustomSourceField>();
        private bool isDirty;
    }
}
