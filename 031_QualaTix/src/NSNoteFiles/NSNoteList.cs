/*
 * Holds an ordered, in-memory list of NSNote objects and moves it to and from a note file. Lookups
 * scan the list in order and return the first match, or null if none matches. GUID matching
 * ignores case. LoadFromNoteFile clears the list and then reads a version number, a count, and
 * that many notes, all through one shared position cursor. WriteToNoteFile writes the same layout
 * back, so the two methods must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QualaTix.NSNoteFiles
{
	class NSNoteList
    {
        private List<NSNote> theList = new List<NSNote>();

        public int Count
        {
            get { return theList.Count; }
        }

        /// <summary>
        /// Returns the live list, so any change a caller makes to it skips AddNote and RemoveNote.
        /// </summary>
        public List<NSNote> TheList
        {
            get { return theList; }
        }

        public NSNoteList()
        {
        }

        public NSNote GetFirstUnloadedNote()
        {
            NSNote theNote = null;

            for (int i = 0; i < theList.Count; i++)
            {
                if (!theList[i].IsLoaded)
                {
                    theNote = theList[i];

                    // Moving i past the end stops the loop at the first match, so the earliest
                    // unloaded note in list order is returned.
                    i = theList.Count + 1;
                }
            }

            return theNote;
        }

        public NSNote GetNoteByID(long ID)
        {
            NSNote theNote = null;

            for (int i = 0; i < theList.Count; i++)
            {
                if (theList[i].NoteID == ID)
                {
                    theNote = theList[i];

                    i = theList.Count + 1;
                }
            }

            return theNote;
        }

        public NSNote GetNoteByGUID(string noteGUID)
        {
            NSNote theNote = null;
            for (int i = 0; i < theList.Count; i++)
            {
                // A case-insensitive compare lets "ABC" match "abc".
                if (String.Compare(theList[i].TheGUID, noteGUID, true) == 0)
                {
                    theNote = theList[i];

                    i = theList.Count + 1;
                }
            }

            return theNote;
        }

        public void AddNote(NSNote theNote)
        {
            theList.Add(theNote);
        }

        public NSNote RemoveNote(string noteGUID)
        {
            NSNote theNote = null;
            // pos stays -1 when no GUID matches, so nothing is removed and null is returned.
            int pos = -1;
            for (int i = 0; i < theList.Count; i++)
            {
                if (String.Compare(theList[i].TheGUID, noteGUID, true) == 0)
                {
                    pos = i;

                    i = theList.Count + 1;
                }
            }

            if (pos >= 0)
            {
                theNote = theList[pos];

                theList.RemoveAt(pos);
            }

            return theNote;
        }

        public void LoadFromNoteFile(string filePath)
        {
            theList.Clear();

            string fileText = HelperClasses.NSFileParser.ReadFileText(filePath);
            int pos = 0;
            // pos is passed by ref so each parse call moves past what it read, which means the
            // version must be read before the count, matching the write order.
            double fileVersion = HelperClasses.NSFileParser.ParseDouble(ref pos, fileText);

            long count = HelperClasses.NSFileParser.ParseLong(ref pos, fileText);
            for (int i = 1; i <= count; i++)
            {
                NSNote theNote = new NSNote();

                // A note that fails to parse is skipped, so Count after loading can be smaller
                // than the count stored in the file.
                if (theNote.ParseFromFileText(ref pos, fileVersion, fileText))
                {
                    theList.Add(theNote);
                }
            }
        }

        public void WriteToNoteFile(string filePath, double curVersion)
        {
            // Passing false overwrites any existing file, and the text is written as ASCII.
            using (System.IO.TextWriter tw = new System.IO.StreamWriter(filePath, false, Encoding.ASCII))
            {
                HelperClasses.NSFileWriter.WriteDouble(curVersion, tw);
                HelperClasses.NSFileWriter.WriteLong(this.Count, tw);

                for (int i = 0; i < this.Count; i++)
                {
                    theList[i].WriteToNoteFile(tw);
                }

                tw.Close();
            }
        }
    }
}
