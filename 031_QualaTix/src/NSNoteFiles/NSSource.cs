/*
 * Represents one source with its authors, fields and dates, and converts it to and from two forms.
 * The first is the positional note-file text handled by ParseFromFileText and WriteToNoteFile,
 * which must keep the same field order. The second is the SyncComSourceInfo sync record, built by
 * FillSyncInfo and applied by Update. Authors are stored only as IDs, so both sync methods need
 * the shared NSAuthorList to resolve them, and Update can add new authors to that list. The
 * sync-info constructor assigns the ID and GUID and leaves every other field to Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QualaTix.HelperClasses;
using System.IO;

using QualaTix.SyncComServices;


namespace QualaTix.NSNoteFiles
{
    class NSSource
    {

        /// <summary>
        /// Stays -1 until an ID comes from parsing, the sync constructor or the setter.
        /// </summary>
        private Int64 sourceID = -1;
        private Int64 format = 1;
        private Int64 type = 1;
        private Int64 indent = 3;
        private Int64 visAuthors = 6;
        private Int64 useYearOnly;
        private DateTime date = DateTime.Now;
        private Int64 useManualDate;
        /// <summary>
        /// Says whether date holds a real value; when false, FillSyncInfo sends no date at all.
        /// </summary>
        private bool validDate;
        /// <summary>
        /// Kept in UTC; the parse fallback for older files also uses the current UTC time.
        /// </summary>
        private DateTime lastModDate = DateTime.Now.ToUniversalTime();
        private string theGUID = String.Empty;
        private string authorStr = string.Empty;
        /// <summary>
        /// These are IDs into the NSAuthorList passed to the sync methods, not author objects.
        /// </summary>
        private List<Int64> authorsIDsList = new List<Int64>();
        private string manualDate = String.Empty;
        /// <summary>
        /// Update always resizes this list to 15 entries, while parsing keeps whatever count the
        /// file records.
        /// </summary>
        private List<String> fieldsList = new List<string>();
        /// <summary>
        /// Not read or written by any method here; only the property reaches it.
        /// </summary>
        private Boolean isDirty;
        private NSCustomSourceType customTypeInfo = new NSCustomSourceType();

        public Int64 SourceID
        {
            get { return this.sourceID; }
            set { this.sourceID = value; }
        }

        public Int64 Format
        {
            get { return this.format; }
            set { this.format = value; }
        }

        public Int64 Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public Int64 Indent
        {
            get { return this.indent; }
            set { this.indent = value; }
        }

        public Int64 VisAuthors
        {
            get { return this.visAuthors; }
            set { this.visAuthors = value; }
        }

        public Int64 UseYearOnly
        {
            get { return this.useYearOnly; }
            set { this.useYearOnly = value; }
        }

        public Int64 UseManualDate
        {
            get { return this.useManualDate; }
            set { this.useManualDate = value; }
        }

        public string TheGUID
        {
            get { return this.theGUID; }
            set { this.theGUID = value; }
        }

        public string AuthorStr
        {
            get { return this.authorStr; }
            set { this.authorStr = value; }
        }

        public string ManualDate
        {
            get { return this.manualDate; }
            set { this.manualDate = value; }
        }

        public bool ValidDate
        {
            get { return this.validDate; }
            set { this.validDate = value; }
        }

        public DateTime Date
        {
            get { return this.date; }
            set { this.date = value; }
        }

        public DateTime LastModDate
        {
            get { return this.lastModDate; }
            set { lastModDate = value; }
        }

        public List<Int64> AuthorsIDsList
        {
            get { return this.authorsIDsList; }
            set { this.authorsIDsList = value; }
        }

        public List<string> FieldsList
        {
            get { return this.fieldsList; }
            set { this.fieldsList = value; }
        }

        public bool IsDirty
        {
            get { return this.isDirty; }
            set { this.isDirty = value; }
        }

        public NSCustomSourceType CustomTypeInfo
        {
            get { return this.customTypeInfo; }
            set { this.customTypeInfo = value; }
        }


        public NSSource()
        {
        }

        /// <summary>
        /// Creates a source from sync data with ID newID + 1, so newID 41 gives 42, and a copy of
        /// the sync GUID (string.Copy throws if it is null). Update fills everything else and may
        /// add authors to mainAuthorsList.
        /// </summary>
        public NSSource(Int64 newID, SyncComSourceInfo syncInfo, NSAuthorList mainAuthorsList)
        {
            sourceID = newID + 1;
            theGUID = string.Copy(syncInfo.SourceGUID);
            Update(syncInfo, mainAuthorsList);
        }

        /// <summary>
        /// Builds a new sync record from this source for the given notebook. The manual date and
        /// custom type are always included. Fields and authors are set only when their lists are
        /// non-empty; otherwise they stay as the new SyncComSourceInfo left them.
        /// </summary>
        public SyncComSourceInfo FillSyncInfo(int noteBookID, NSAuthorList mainAuthorsList)
        {
            SyncComSourceInfo syncInfo = new SyncComSourceInfo();
            syncInfo.NoteBookID = noteBookID;
            syncInfo.SourceGUID = theGUID;
            syncInfo.LastModDate = lastModDate;
            syncInfo.Format = format;
            syncInfo.Type = type;
            syncInfo.Indent = indent;
            syncInfo.VisAuthors = visAuthors;
            syncInfo.UseYearOnly = useYearOnly;
            // An invalid date is sent as null, which Update in turn reads as no valid date.
            if (validDate)
            {
                syncInfo.Date = date;
            }
            else
            {
                syncInfo.Date = null;
            }

            syncInfo.UseManualDate = useManualDate;
            syncInfo.ManualDate = manualDate;
            syncInfo.CustomTypeInfo = customTypeInfo.CreateSyncInfo(noteBookID);
            // For types above 1000, the first field value is also copied into every custom field
            // whose type is Publication, so both places carry the same text.
            if (type > 1000 && fieldsList.Count > 0)
            {
                if (syncInfo.CustomTypeInfo.Fields != null)
                {
                    for (int i = 0; i < syncInfo.CustomTypeInfo.Fields.Count(); i++)
                    {
                        if (syncInfo.CustomTypeInfo.Fields[i].Type == (long)eNSSourceFieldTypes.Publication)
                        {
                            syncInfo.CustomTypeInfo.Fields[i].Value = string.Copy(fieldsList[0]);
                        }
                    }
                }
            }

            if (fieldsList.Count > 0)
            {
                syncInfo.Fields = new ArrayOfString();
                for (int i = 0; i < fieldsList.Count; i++)
                {
                    syncInfo.Fields.Add(fieldsList[i]);
                }
            }

            if (this.authorsIDsList.Count > 0)
            {
                // The array has one slot per stored author ID; an ID not found in mainAuthorsList
                // leaves its slot null.
                syncInfo.Authors = new SyncComAuthorInfo[authorsIDsList.Count];
                for (int i = 0; i < authorsIDsList.Count; i++)
                {
                    NSAuthor thisAuthor = mainAuthorsList.GetAuthorByID(authorsIDsList[i]);
                    if (thisAuthor != null)
                    {
                        syncInfo.Authors[i] = thisAuthor.FillSyncInfo(noteBookID);
                    }
                }

            }
            return syncInfo;
        }

        /// <summary>
        /// Overwrites this source's content from a sync record. sourceID, theGUID, authorStr and
        /// isDirty are not changed, and mainAuthorsList is modified when the record names authors
        /// it does not already contain.
        /// </summary>
        public void Update(SyncComSourceInfo syncInfo, NSAuthorList mainAuthorsList)
        {
            format = syncInfo.Format;
            type = syncInfo.Type;
            indent = syncInfo.Indent;
            visAuthors = syncInfo.VisAuthors;
            useYearOnly = syncInfo.UseYearOnly;
            lastModDate = syncInfo.LastModDate;
            // A null sync date clears validDate but leaves the old date value in place.
            if (syncInfo.Date != null)
            {
                validDate = true;
                date = (DateTime)syncInfo.Date;
            }
            else
            {
                validDate = false;
            }
            useManualDate = syncInfo.UseManualDate;
            manualDate = syncInfo.ManualDate;
            // The custom type is rebuilt from the sync data. For types above 1000, the first
            // incoming field is then copied into its Publication fields, mirroring FillSyncInfo.
            customTypeInfo = new NSCustomSourceType(syncInfo.CustomTypeInfo);

            if (type > 1000 && syncInfo.Fields != null && syncInfo.Fields.Count > 0)
            {
                for (int i = 0; i < customTypeInfo.Fields.Count; i++)
                {
                    if (customTypeInfo.Fields[i].Type == (long)eNSSourceFieldTypes.Publication)
                    {
                        customTypeInfo.Fields[i].Value = string.Copy(syncInfo.Fields[0]);
                    }
                }
            }

            // Always exactly 15 entries: incoming values fill from the front and the rest stay
            // empty. So 3 incoming fields give 3 values plus 12 empty strings, and anything past
            // index 14 is dropped.
            fieldsList = new List<string>();
            for (int i = 0; i < 15; i++)
            {
                fieldsList.Add("");
            }

            if (syncInfo.Fields != null && syncInfo.Fields.Count > 0)
            {
                for (int i = 0; i < syncInfo.Fields.Count; i++)
                {
                    if (i < 15)
                    {
                        fieldsList[i] = syncInfo.Fields[i];
                    }
                }
            }

            // Each non-null incoming author is matched against the main list. Null entries are
            // skipped, so this list can be shorter than syncInfo.Authors.
            authorsIDsList = new List<Int64>();
            if (syncInfo.Authors != null && syncInfo.Authors.Length > 0)
            {
                for (int i = 0; i < syncInfo.Authors.Length; i++)
                {
                    SyncComAuthorInfo thisAuthor = syncInfo.Authors[i];
                    if (thisAuthor != null)
                    {
                        NSAuthor mainAuthor = mainAuthorsList.FindAuthor(thisAuthor);
                        if (mainAuthor == null)
                        {
                            //Didn't find the Author, so create new author in main author list
                            mainAuthor = new NSAuthor();
                            // A new ID is two above the current maximum, for example 12 when the
                            // largest existing ID is 10.
                            mainAuthor.AuthorID = mainAuthorsList.GetMaxID() + 2;
                            mainAuthor.FirstName = thisAuthor.FirstName;
                            mainAuthor.MiddleName = thisAuthor.MiddleName;
                            mainAuthor.LastName = thisAuthor.LastName;
                            mainAuthorsList.TheList.Add(mainAuthor);
                        }
                        authorsIDsList.Add(mainAuthor.AuthorID);
                    }
                }
            }
        }

        /// <summary>
        /// Reads one source record starting at pos and leaves pos after it, in the same order
        /// WriteToNoteFile uses. Author IDs and fields are each a count followed by that many
        /// values. Files at or below 11.16008 get the current UTC time as lastModDate. At or below
        /// 11.24005, the manual date and custom type are not read and keep their current values.
        /// </summary>
        public void ParseFromFileText(ref int pos, double version, string fileText)
        {
            theGUID = NSFileParser.ParseString(ref pos, fileText);
            sourceID = NSFileParser.ParseLong(ref pos, fileText);
            authorStr = NSFileParser.ParseString(ref pos, fileText);
            format = NSFileParser.ParseLong(ref pos, fileText);
            type = NSFileParser.ParseLong(ref pos, fileText);
            indent = NSFileParser.ParseLong(ref pos, fileText);
            visAuthors = NSFileParser.ParseLong(ref pos, fileText);

            Int64 authorCount = NSFileParser.ParseLong(ref pos, fileText);

            // Cleared before reading so that parsing again does not append to previous entries.
            this.AuthorsIDsList.Clear();
            for (int i = 0; i < authorCount; i++)
            {
                Int64 thisID = NSFileParser.ParseLong(ref pos, fileText);
                AuthorsIDsList.Add(thisID);
            }

            Int64 fieldsCount = NSFileParser.ParseLong(ref pos, fileText);

            fieldsList.Clear();
            for (int i = 0; i < fieldsCount; i++)
            {
                string thisField = NSFileParser.ParseString(ref pos, fileText);
                fieldsList.Add(thisField);
            }
            useYearOnly = NSFileParser.ParseLong(ref pos, fileText);
            validDate = NSFileParser.ParseBool(ref pos, fileText);
            date = NSFileParser.ParseDateTime(ref pos, fileText);

            if (version > 11.16008)
            {
                lastModDate = NSFileParser.ParseDateTime(ref pos, fileText);
            }
            else
            {
                lastModDate = DateTime.Now.ToUniversalTime();

            }

            if (version > 11.24005)
            {
                useManualDate = NSFileParser.ParseLong(ref pos, fileText);
                manualDate = NSFileParser.ParseString(ref pos, fileText);
                customTypeInfo.ParseFromFileText(ref pos, version, fileText);
            }
        }

        /// <summary>
        /// Writes every field, including lastModDate, the manual date and the custom type, so the
        /// output follows the layout ParseFromFileText expects for versions above 11.24005. isDirty
        /// is not written.
        /// </summary>
        public void WriteToNoteFile(TextWriter writer)
        {
            NSFileWriter.WriteString(theGUID, writer);
            NSFileWriter.WriteLong(sourceID, writer);
            NSFileWriter.WriteString(authorStr, writer);
            NSFileWriter.WriteLong(format, writer);
            NSFileWriter.WriteLong(type, writer);
            NSFileWriter.WriteLong(indent, writer);
            NSFileWriter.WriteLong(visAuthors, writer);

            NSFileWriter.WriteLong(AuthorsIDsList.Count, writer);
            for (int i = 0; i < AuthorsIDsList.Count; i++)
            {
                NSFileWriter.WriteLong(AuthorsIDsList[i], writer);
            }

            NSFileWriter.WriteLong(fieldsList.Count, writer);
            for (int i = 0; i < fieldsList.Count; i++)
            {
                NSFileWriter.WriteString(fieldsList[i], writer);
            }

            NSFileWriter.WriteLong(useYearOnly, writer);
            NSFileWriter.WriteBool(validDate, writer);
            NSFileWriter.WriteDateTime(date, writer);
            NSFileWriter.WriteDateTime(lastModDate, writer);
            NSFileWriter.WriteLong(useManualDate, writer);
            NSFileWriter.WriteString(manualDate, writer);
            customTypeInfo.WriteToNoteFile(writer);
        }
    }


}
