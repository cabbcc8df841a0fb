/*
 * Keeps an in-memory list of authors and moves it to and from a note file. LoadFromNoteFile clears
 * the list, reads a version number and an author count from the file text, then has each new
 * author parse its own fields from a shared parse position. WriteToNoteFile writes the same layout
 * back: version, count, then each author in list order. The lookups scan the list linearly, by
 * numeric ID or by first, middle and last name, and GetMaxID reports the largest ID present.
 */
using System.Collections.Generic;
using QualaTix.HelperClasses;
using System.Text;
using System.IO;

namespace QualaTix.NSNoteFiles
{
    class NSAuthorList
    {
        #region Private Variables
        //******************************
        private List<NSAuthor> theList = new List<NSAuthor>();
        //******************************
        #endregion

        #region Public Properties
        //******************************
        public List<NSAuthor> TheList
        {
            // Returns the list field itself, so a caller that adds or removes through it changes
            // this object, and Count follows.
            get { return this.theList; }
        }
        //******************************
        //******************************
        public int Count
        {
            get { return this.theList.Count; }
        }
        //******************************
        #endregion

        #region Constructors and Destructors
        //******************************
        public NSAuthorList()
        {
        }
        //******************************
        #endregion

        #region Public Functions
        //******************************
        public long GetMaxID()
        {
            // Starting at zero means an empty list, or one whose IDs are all zero or below, yields
            // 0; IDs 3, 7 and 5 yield 7.
            long theMaxID = 0;
            //******************************
            for (int i = 0; i < this.theList.Count; i++)
            {
                if (this.theList[i].AuthorID > theMaxID)
                {
                    theMaxID = this.theList[i].AuthorID;
                }
            }
            //******************************
            return theMaxID;
        }
        //******************************
        public NSAuthor GetAuthorByID(long ID)
        {
            NSAuthor theAuthor = null;
            //******************************
            for (int i = 0; i < this.theList.Count; i++)
            {
                if (this.theList[i].AuthorID == ID)
                {
                    theAuthor = this.theList[i];
                    // Pushing the index past the end stops the loop at the first match, so with
                    // duplicate IDs the earliest entry wins; no match leaves null.
                    i = this.theList.Count + 1;
                }
            }
            //******************************
            return theAuthor;
        }
        //******************************
        public NSAuthor FindAuthor(SyncComServices.SyncComAuthorInfo authorInfo)
        {
            NSAuthor theAuthor = null;
            //******************************
            for (int i = 0; i < this.theList.Count; i++)
            {
                NSAuthor compareAuthor = this.theList[i];
                //******************************
                if (string.Compare(compareAuthor.FirstName.Trim(), authorInfo.FirstName.Trim(), true) == 0 &&
                    string.Compare(compareAuthor.MiddleName.Trim(), authorInfo.MiddleName.Trim(), true) == 0 &&
                    string.Compare(compareAuthor.LastName.Trim(), authorInfo.LastName.Trim(), true) == 0)
                {
                    theAuthor = compareAuthor;
                    // Ends the scan so the first matching author in list order is returned.
                    i = this.theList.Count + 1;
                }
            }
            //******************************
            return theAuthor;
        }
        //******************************
        public void LoadFromNoteFile(string filePath)
        {
            // Clearing first means a missing file leaves the list empty instead of keeping earlier
            // entries.
            this.theList.Clear();
            //******************************
            if (File.Exists(filePath))
            {
                string buffer = NSFileParser.ReadFileText(filePath);
                int parseIndex = 0;
                //******************************
                double theVersion = NSFileParser.ParseDouble(ref parseIndex, buffer);
                //******************************
                //Load Authors
                //******************************
                long numAuthors = NSFileParser.ParseLong(ref parseIndex, buffer);
                //******************************
                for (int i = 1; i <= numAuthors; i++)
                {
                    // parseIndex is passed by ref, so each author advances it past its own text
                    // and the next author starts where the previous one ended; a count of zero or
                    // less reads no authors.
                    NSAuthor newAuthor = new NSAuthor();
                    newAuthor.ParseFromFileText(ref parseIndex, theVersion, buffer);
                    //******************************
                    this.theList.Add(newAuthor);
                }
                //******************************
            }
        }
        //******************************
        public void WriteToNoteFile(string filePath, double curVersion)
        {
            // Passing false overwrites any existing file rather than appending, and the text is
            // written as ASCII.
            using (TextWriter tw = new StreamWriter(filePath, false, Encoding.ASCII))
            {
                NSFileWriter.WriteDouble(curVersion, tw);
                
                //******************************
                //Save list of authors
                //******************************
                NSFileWriter.WriteLong(this.Count, tw);
                //******************************
                for (int i = 0; i < this.Count; i++)
                {
                    this.theList[i].WriteToNoteFile(tw);
                }
                //******************************
                tw.Close();
            }
        }
        //******************************
        #endregion
    }
}
