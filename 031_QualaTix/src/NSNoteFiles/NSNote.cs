/*
 * Holds one note's data in memory and moves it between that object and a positional text record.
 * ParseFromFileText reads fields strictly in sequence through the shared pos cursor, using the
 * file's version number to decide which fields exist and how older layouts map onto the current
 * one. WriteToNoteFile always emits the newest layout in the same order, so the two methods must
 * be changed together. Update merges edited content from another note while this note keeps its
 * identity, and GetSourceNoteInfo looks up per-source text in the source info list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using QualaTix.HelperClasses;
using QualaTix.SyncComServices;

namespace QualaTix.NSNoteFiles
{
    class NSNote
    {

        /// <summary>
        /// -1 means the note has no ID; ParseFromFileText reports failure when the parsed ID is
        /// still negative.
        /// </summary>
        private long noteID = -1;
        private bool isSpellCheckON = true;
        private DateTime firstMod = DateTime.Now;
        private DateTime lastMod = DateTime.Now;
        private string databaseName = String.Empty;
        private string databaseFolder = String.Empty;
        private string fileName = String.Empty;
        private string theGUID = String.Empty;
        private string keyWords = String.Empty;
        private string tmpInfo = String.Empty;
        private string noteText = String.Empty;
        private string rtfInfo = String.Empty;
        /// <summary>
        /// Not part of the file record: neither ParseFromFileText nor WriteToNoteFile touches it,
        /// and only Update carries it over from another note.
        /// </summary>
        private string noteHTML = String.Empty;
        /// <summary>
        /// Holds the linked source IDs in file order; after parsing it contains only the positive
        /// IDs that were read.
        /// </summary>
        private List<Int64> sourceIDsList = new List<Int64>();
        private NSNoteSourceInfoList sourceInfoList = new NSNoteSourceInfoList();

        private List<NSAttachment> attachmentsList = new List<NSAttachment>();

        private NSCategoryTreePro categorySet1 = new NSCategoryTreePro();
        private NSCategoryTreePro categorySet2 = new NSCategoryTreePro();
        private NSCategoryTreePro categorySet3 = new NSCategoryTreePro();

        /// <summary>
        /// The border colour channels have no public property; they are only read and written with
        /// the file record, and they are 0 for files too old to contain them.
        /// </summary>
        private Int64 borderColorR;
        private Int64 borderColorG;
        private Int64 borderColorB;

        /// <summary>
        /// Set by ParseFromFileText, and true only once a record with a non-negative note ID has
        /// been read.
        /// </summary>
        private Boolean isLoaded;

        public NSNote()
        {
            attachmentsList = new List<NSAttachment>();
            sourceIDsList = new List<Int64>();
            SourceInfoList = new NSNoteSourceInfoList();
        }

        /// <summary>
        /// Copies the given GUID; string.Copy throws ArgumentNullException if GUID is null. All
        /// other fields keep their initial values.
        /// </summary>
        public NSNote(string GUID)
        {
            theGUID = string.Copy(GUID);
            firstMod = DateTime.Now;
            attachmentsList = new List<NSAttachment>();
            sourceIDsList = new List<Int64>();
            SourceInfoList = new NSNoteSourceInfoList();
        }

        public Int64 NoteID
        {
            get { return this.noteID; }
            set { this.noteID = value; }
        }

        public DateTime FirstMod
        {
            get { return this.firstMod; }
            set { this.firstMod = value; }
        }

        public DateTime LastMod
        {
            get { return this.lastMod; }
            set { this.lastMod = value; }
        }

        public string TheGUID
        {
            get { return this.theGUID; }
            set { this.theGUID = value; }
        }

        public string KeyWords
        {
            get { return this.keyWords; }
            set { this.keyWords = value; }
        }

        public string TmpInfo
        {
            get { return this.tmpInfo; }
            set { this.tmpInfo = value; }
        }

        public Boolean IsSpellCheckON
        {
            get { return this.isSpellCheckON; }
            set { this.isSpellCheckON = value; }
        }

        public string NoteText
        {
            get { return this.noteText; }
            set { this.noteText = value; }
        }

        public string RtfInfo
        {
            get { return this.rtfInfo; }
            set { this.rtfInfo = value; }
        }

        public string NoteHTML
        {
            get { return this.noteHTML; }
            set { this.noteHTML = value; }
        }

        public List<NSAttachment> AttachmentsList
        {
            get { return this.attachmentsList; }
            set { this.attachmentsList = value; }
        }

        public List<Int64> SourceIDsList
        {
            get { return this.sourceIDsList; }
            set { this.sourceIDsList = value; }
        }

        public NSNoteSourceInfoList SourceInfoList
        {
            get { return this.sourceInfoList; }
            set { this.sourceInfoList = value; }
        }

        public NSCategoryTreePro CategorySet1
        {
            get { return this.categorySet1; }
            set { this.categorySet1 = value; }
        }

        public NSCategoryTreePro CategorySet2
        {
            get { return categorySet2; }
            set { this.categorySet2 = value; }
        }

        public NSCategoryTreePro CategorySet3
        {
            get { return categorySet3; }
            set { this.categorySet3 = value; }
        }

        public Boolean IsLoaded
        {
            get { return this.isLoaded; }
            set { this.isLoaded = value; }
        }

        public string DatabaseName
        {
            get { return this.databaseName; }
            set { this.databaseName = value; }
        }

        public string DatabaseFolder
        {
            get { return this.databaseFolder; }
            set { this.databaseFolder = value; }
        }

        public string FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }

        /// <summary>
        /// Copies the editable content of updateNote into this note. noteID, firstMod, theGUID, the
        /// spell check flag, attachments, border colours, database location and isLoaded are left
        /// as they are, so the note keeps its identity.
        /// </summary>
        public void Update(NSNote updateNote)
        {
            this.lastMod = updateNote.lastMod;
            this.tmpInfo = updateNote.tmpInfo;
            this.noteText = updateNote.noteText;
            this.rtfInfo = updateNote.rtfInfo;
            this.noteHTML = updateNote.noteHTML;

            // Source IDs go into a fresh list, so later changes to updateNote's list do not affect
            // this note.
            this.sourceIDsList = new List<Int64>();
            foreach (Int64 updateSourceID in updateNote.sourceIDsList)
            {
                this.sourceIDsList.Add(updateSourceID);
            }

            // The source info list and the three category sets are assigned by reference, so from
            // here on they are the same objects as updateNote's.
            this.SourceInfoList = updateNote.SourceInfoList;

            this.categorySet1 = updateNote.categorySet1;
            this.categorySet2 = updateNote.categorySet2;
            this.categorySet3 = updateNote.categorySet3;

            this.keyWords = updateNote.keyWords;
        }

        /// <summary>
        /// Returns the note info of the first entry whose SourceGUID matches sourceGUID ignoring
        /// case. It returns an empty string when the list is null, when nothing matches, or when
        /// the match has null or empty info; the search stops at the first match even if its info
        /// is empty.
        /// </summary>
        public string GetSourceNoteInfo(string sourceGUID)
        {
            string infoStr = string.Empty;
            if (SourceInfoList != null)
            {
                foreach (NSNoteSourceInfo sourceInfo in SourceInfoList.TheList)
                {
                    if (String.Compare(sourceInfo.SourceGUID, sourceGUID, true) == 0)
                    {
                        if (sourceInfo.NoteInfo != null && sourceInfo.NoteInfo.Length > 0)
                        {
                            infoStr = string.Copy(sourceInfo.NoteInfo);
                        }
                        break;
                    }
                }
            }
            return infoStr;
        }

        /// <summary>
        /// Reads one note record starting at pos and leaves pos just past it. Each NSFileParser
        /// call advances pos, so the read order must mirror WriteToNoteFile. Returns false when the
        /// parsed note ID is negative, but the whole record is still consumed either way.
        /// </summary>
        public Boolean ParseFromFileText(ref int pos, double version, string fileText)
        {
            isLoaded = true;

            noteID = NSFileParser.ParseLong(ref pos, fileText);

            // Both lists are cleared first so that parsing again into the same object does not
            // append to old entries.
            sourceIDsList.Clear();
            sourceInfoList.Clear();
            if (version > 11.40011)
            {
                // Newer layout: a count followed by that many IDs. Every ID is read to keep pos in
                // step, but zero or negative IDs are dropped, so count 3 with IDs 4, 0, 9 gives
                // [4, 9].
                Int64 count = NSFileParser.ParseLong(ref pos, fileText);
                for (int i = 0; i < count; i++)
                {
                    Int64 sourceID = NSFileParser.ParseLong(ref pos, fileText);
                    if (sourceID > 0) sourceIDsList.Add(sourceID);
                }

                if (version > 11.46005)
                {
                    sourceInfoList.ParseFromFileText(ref pos, version, fileText);
                }
            }
            else
            {
                // Older layout: fixed slots instead of a count, with one slot up to 10.91005 and
                // three after it. A file at version 11.0 reads three slots, and values 5, 0, 7
                // give [5, 7].
                Int64 source1ID = NSFileParser.ParseLong(ref pos, fileText);
                if (source1ID > 0) sourceIDsList.Add(source1ID);
                if (version > 10.91005)
                {
                    Int64 source2ID = NSFileParser.ParseLong(ref pos, fileText);
                    if (source2ID > 0) sourceIDsList.Add(source2ID);
                    Int64 source3ID = NSFileParser.ParseLong(ref pos, fileText);
                    if (source3ID > 0) sourceIDsList.Add(source3ID);
                }

            }

            firstMod = NSFileParser.ParseDateTime(ref pos, fileText);
            lastMod = NSFileParser.ParseDateTime(ref pos, fileText);

            theGUID = NSFileParser.ParseString(ref pos, fileText);

            keyWords = NSFileParser.ParseString(ref pos, fileText);

            tmpInfo = NSFileParser.ParseString(ref pos, fileText);

            // Files at or below 1.100005 carry no spell check flag, so nothing is read and it
            // defaults to on.
            if (version > 1.100005)
            {
                isSpellCheckON = NSFileParser.ParseBool(ref pos, fileText);
            }
            else
            {
                isSpellCheckON = true;
            }

            if (version > 11.37021)
            {
                borderColorR = NSFileParser.ParseLong(ref pos, fileText);
                borderColorG = NSFileParser.ParseLong(ref pos, fileText);
                borderColorB = NSFileParser.ParseLong(ref pos, fileText);
            }
            else
            {
                borderColorR = 0;
                borderColorG = 0;
                borderColorB = 0;
            }

            attachmentsList.Clear();
            // Attachment count; each NSAttachment then parses its own fields from the same cursor
            // and version.
            Int64 count1 = NSFileParser.ParseLong(ref pos, fileText);
            for (int i = 0; i < count1; i++)
            {
                NSAttachment attach = new NSAttachment();
                attach.ParseFromFileText(ref pos, version, fileText);
                this.attachmentsList.Add(attach);
            }

            noteText = NSFileParser.ParseString(ref pos, fileText);
            rtfInfo = NSFileParser.ParseString(ref pos, fileText);

            // Newer files store the three category sets directly. Older files store old-style
            // trees that are converted with FillFromOldTree; at or below 10.860005 only the first
            // tree is stored, and the other two start from FillWithDefault. For example, version
            // 11.0 reads three old trees and converts all three.
            if (version > 11.35005)
            {
                this.categorySet1.ParseFromFileText(ref pos, version, fileText);
                this.categorySet2.ParseFromFileText(ref pos, version, fileText);
                this.categorySet3.ParseFromFileText(ref pos, version, fileText);
            }
            else
            {
                NSCategoryTree oldTree1 = new NSCategoryTree();
                NSCategoryTree oldTree2 = new NSCategoryTree();
                NSCategoryTree oldTree3 = new NSCategoryTree();
                oldTree1.ParseFromFileText(ref pos, version, fileText);

                if (version > 10.860005)
                {
                    oldTree2.ParseFromFileText(ref pos, version, fileText);
                    oldTree3.ParseFromFileText(ref pos, version, fileText);
                }
                else
                {
                    oldTree2.FillWithDefault();
                    oldTree3.FillWithDefault();
                }

                this.categorySet1.FillFromOldTree(oldTree1, 0);
                this.categorySet2.FillFromOldTree(oldTree2, 0);
                this.categorySet3.FillFromOldTree(oldTree3, 0);
            }
            if (noteID < 0)
            {
                isLoaded = false;
            }

            return isLoaded;
        }

        /// <summary>
        /// Writes the record in the order ParseFromFileText reads it. Source IDs are always a count
        /// plus list followed by the source info list, and the spell check flag, border colours and
        /// category sets are always present. This matches the branches ParseFromFileText takes for
        /// versions above 11.46005.
        /// </summary>
        public void WriteToNoteFile(TextWriter writer)
        {
            NSFileWriter.WriteLong(noteID, writer);

            NSFileWriter.WriteLong(sourceIDsList.Count, writer);
            for (int i = 0; i < sourceIDsList.Count; i++)
            {
                NSFileWriter.WriteLong(sourceIDsList[i], writer);
            }

            sourceInfoList.WriteToNoteFile(writer);

            NSFileWriter.WriteDateTime(firstMod, writer);
            NSFileWriter.WriteDateTime(lastMod, writer);

            NSFileWriter.WriteString(theGUID, writer);

            NSFileWriter.WriteString(keyWords, writer);

            NSFileWriter.WriteString(tmpInfo, writer);

            NSFileWriter.WriteBool(isSpellCheckON, writer);

            NSFileWriter.WriteLong(borderColorR, writer);
            NSFileWriter.WriteLong(borderColorG, writer);
            NSFileWriter.WriteLong(borderColorB, writer);

            NSFileWriter.WriteLong(attachmentsList.Count, writer);
            for (int i = 0; i < attachmentsList.Count; i++)
            {
                attachmentsList[i].WriteToNoteFile(writer);
            }

            NSFileWriter.WriteString(noteText, writer);
            NSFileWriter.WriteString(rtfInfo, writer);

            this.categorySet1.WriteToNoteFile(writer);
            this.categorySet2.WriteToNoteFile(writer);
            this.categorySet3.WriteToNoteFile(writer);
        }


    }


}
