/*
 * Provides the fixed-width text format shared by the note file classes, along with the source,
 * note-source and category types that use it. NSFileParser reads values from a whole-file string
 * at a position passed by ref, each call moving that position past what it consumed, while
 * NSFileWriter emits the matching layout: longs as 16 characters, doubles as 20, booleans as
 * longs, and strings as a length followed by their characters. Record classes call these helpers
 * field by field in a fixed order, so a record's reader and writer must list fields identically.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace QualaTix
{
namespace HelperClasses
{
    static class NSFileParser
    {
        public static string ReadFileText(string filePath)
        {
            StringBuilder fileInfo = new StringBuilder();
            // Reading as ASCII and collapsing CRLF to LF undoes WriteString's newline expansion,
            // so each string occupies exactly the length stored before it.
            using (StreamReader reader = new StreamReader(filePath, System.Text.Encoding.ASCII))
            {
                fileInfo.Append(reader.ReadToEnd());
                reader.Close();
            }
            fileInfo.Replace("\r\n", "\n");
            return fileInfo.ToString();
        }

        /// <summary>
        /// Consumes exactly 16 characters; when pos is already at or past the end it returns
        /// -21122112 and leaves pos unchanged. Text that is not a number gives 0 from TryParse, yet
        /// pos still advances by 16.
        /// </summary>
        public static Int64 ParseLong(ref Int32 pos, string theFileText)
        {
            Int64 returnVal = -21122112;
            if (theFileText.Length > pos)
            {
                Int64.TryParse(theFileText.Substring(pos, 16), out returnVal);
                pos += 16;
            }
            return returnVal;
        }

        /// <summary>
        /// Same scheme over 20 characters, returning -21122112.0 when no text remains and 0 when
        /// the field fails to parse.
        /// </summary>
        public static double ParseDouble(ref Int32 pos, string theFileText)
        {
            double returnVal = -21122112.0;
            if (theFileText.Length > pos)
            {
                double.TryParse(theFileText.Substring(pos, 20), out returnVal);
                pos += 20;
            }
            return returnVal;
        }

        /// <summary>
        /// Any positive long counts as true, so the 2112 that WriteBool emits reads back as true,
        /// while 0 or a negative value reads as false.
        /// </summary>
        public static bool ParseBool(ref Int32 pos, string theFileText)
        {
            bool returnVal = false;
            if (theFileText.Length > pos)
            {
                Int64 val = ParseLong(ref pos, theFileText);
                if (val > 0)
                {
                    returnVal = true;
                }
                else
                {
                    returnVal = false;
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Reads a 16-character length, then that many characters. A negative length, including the
        /// -21122112 returned at end of text, yields an empty string with only the length consumed.
        /// Example: 0000000000000003abc gives abc and moves pos by 19.
        /// </summary>
        public static string ParseString(ref Int32 pos, string theFileText)
        {
            string returnVal = string.Empty;
            if (theFileText.Length > pos)
            {
                Int64 curLen = ParseLong(ref pos, theFileText);
                if (curLen >= 0)
                {
                    returnVal = theFileText.Substring(pos, (Int32)curLen);
                    pos += (Int32)curLen;
                }
            }
            return returnVal;
        }

        public static DateTime ParseDateTime(ref Int32 pos, string theFileText)
        {
            // The year-1000 value is returned both when no text remains and when the rebuilt
            // string fails to parse.
            DateTime returnVal = new DateTime(1000, 1, 1);
            if (theFileText.Length > pos)
            {
                string testStr = ParseString(ref pos, theFileText);
                StringBuilder valStr = new StringBuilder();
                Int32 startPos = 0;
                Int32 foundPos = 0;
                // Each pass finds the next dash: the first two become slashes, the third a space,
                // the fourth a colon, and the fifth a colon followed by the rest of the string. A
                // Y-MM-DD-hh-mm-ss value from WriteDateTime is thus rebuilt as Y/MM/DD hh:mm:ss
                // for DateTime.TryParse; once a dash is missing, no later part is appended.
                for (int i = 1; i <= 5; i++)
                {
                    foundPos = testStr.IndexOf("-", startPos);
                    if ((i == 1) && (foundPos >= 0))
                    {
                        valStr.Append(testStr.Substring(startPos, foundPos - startPos) + '/');
                        startPos = foundPos + 1;
                    }
                    else if ((i == 2) && (foundPos >= 0))
                    {
                        valStr.Append(testStr.Substring(startPos, foundPos - startPos) + '/');
                        startPos = foundPos + 1;
                    }
                    else if ((i == 3) && (foundPos >= 0))
                    {
                        valStr.Append(testStr.Substring(startPos, foundPos - startPos) + ' ');
                        startPos = foundPos + 1;
                    }
                    else if ((i == 4) && (foundPos >= 0))
                    {
                        valStr.Append(testStr.Substring(startPos, foundPos - startPos) + ':');
                        startPos = foundPos + 1;
                    }
                    else if ((i == 5) && (foundPos >= 0))
                    {
                        valStr.Append(testStr.Substring(startPos, foundPos - startPos) + ':');
                        valStr.Append(testStr.Substring(foundPos + 1, testStr.Length - (foundPos + 1)));
                    }
                }
                if (!DateTime.TryParse(valStr.ToString(), out returnVal))
                {
                    returnVal = new DateTime(1000, 1, 1);
                }
            }
            return returnVal;
        }
    }
    }

    namespace HelperClasses
    {
    static class NSFileWriter
    {
        /// <summary>
        /// Zero-padding to 16 digits for non-negative values and to 15 after the minus sign for
        /// negative ones keeps every long at 16 characters, so -5 becomes a minus sign plus
        /// 000000000000005. The width holds only for values of up to 16 digits, or 15 for
        /// negatives.
        /// </summary>
        public static void WriteLong(Int64 theLong, TextWriter writer)
        {
            if (writer != null)
            {
	            string outLong = string.Empty;
	            if (theLong >= 0)
	            {
		            outLong = String.Format("{0:D16}", theLong);
	            }
	            else
	            {
		            outLong = String.Format("{0:D15}", theLong);
	            }
	            writer.Write(outLong);
            }
        }

        /// <summary>
        /// Pads to 20 characters in the same way: ten integer digits for non-negative values or
        /// nine after the minus sign, then a point and nine decimals, so 1.5 becomes
        /// 0000000001.500000000.
        /// </summary>
        public static void WriteDouble(double theDouble, TextWriter writer)
        {
            if (writer != null)
            {
	            string OutDouble = string.Empty;
	            if (theDouble >= 0.0)
	            {
		            OutDouble = String.Format("{0:0000000000.000000000}", theDouble);
	            }
	            else
	            {
		            OutDouble = String.Format("{0:000000000.000000000}", theDouble);
	            }
	            writer.Write(OutDouble);
            }
        }

        public static void WriteBool(bool theBool, TextWriter writer)
        {
            if (writer != null)
            {
	            if (theBool == true)
	            {
		            // Stored as a 16-character long so that ParseBool can read it back through
		            // ParseLong.
		            WriteLong(2112, writer);
	            }
	            else
	            {
		            WriteLong(0, writer);
	            }
            }
        }

        public static void WriteString(string theString, TextWriter writer)
        {
            if (writer != null)
            {
	            // The length is taken before LF is expanded to CRLF, and ReadFileText reverses
	            // that expansion, so the stored length matches the text the parser sees.
	            WriteLong(theString.Length, writer);
	            theString = theString.Replace("\n", "\r\n");
	            writer.Write(theString);
            }
        }

        public static void WriteDateTime(DateTime theDateTime, TextWriter writer)
        {
            if (writer != null)
            {
                // Dashes separate all six parts, with two-digit padding from the month onward,
                // which is the layout ParseDateTime splits on.
                string testStr = string.Format("{0}-{1:D2}-{2:D2}-{3:D2}-{4:D2}-{5:D2}",
                    theDateTime.Year, theDateTime.Month, theDateTime.Day, theDateTime.Hour, theDateTime.Minute, theDateTime.Second);
                WriteString(testStr, writer);
            }
        }
    }
    }

    namespace NSNoteFiles
    {
    /// <summary>
    /// Holds the sources, using the same version-and-count header and per-record layout as the
    /// other list files.
    /// </summary>
    class NSSourceList
    {
        #region Private member vars.

        private List<NSSource> theList = new List<NSSource>();

        #endregion Private member vars.

        #region Properties
        public int Count
        {
            get { return this.theList.Count; }
        }

        public List<NSSource> TheList
        {
            get { return this.theList; }
        }
        #endregion Properties

        #region Public Interface
        public Int64 GetMaxID()
        {
            // The maximum never falls below 1010, even when the list is empty.
            Int64 theMax = 1010;
            int i;
            for (i = 0; i < this.theList.Count; i++)
            {
                if (this.theList[i].SourceID > theMax)
                {
                    theMax = this.theList[i].SourceID;
                }
            }
            return theMax;
        }

        public NSSource GetSourceByID(Int64 ID)
        {
            NSSource foundSrc = null;
            int i;
            for (i = 0; i < this.theList.Count; i++)
            {
                // The first source with this ID wins, since setting i past Count stops the loop.
                if (this.theList[i].SourceID == ID)
                {
                    foundSrc = this.theList[i];
                    i = this.theList.Count + 1;
                }
            }
            return foundSrc;
        }

        public NSSource GetSourceByGUID(string srcGUID)
        {
            NSSource foundSrc = null;
            int i;
            for (i = 0; i < this.theList.Count; i++)
            {
                // GUIDs are compared without regard to case.
                if (String.Compare(this.theList[i].TheGUID, srcGUID, true) == 0)
                {
                    foundSrc = this.theList[i];
                    i = this.theList.Count + 1;
                }
            }
            return foundSrc;
        }

        public void ResetDirtyFlag()
        {
            int i;
            for (i = 0; i < this.theList.Count; i++)
            {
                this.theList[i].IsDirty = true;
            }
        }

        /// <summary>
        /// Clearing first means a missing file leaves no sources; the header's version is passed to
        /// each NSSource parser.
        /// </summary>
        public void LoadFromNoteFile(string filePath)
        {
            this.theList.Clear();
            if (File.Exists(filePath) == true)
            {
                string fileText = HelperClasses.NSFileParser.ReadFileText(filePath);
                Int32 pos = 0;
                double version = HelperClasses.NSFileParser.ParseDouble(ref pos, fileText);
                Int64 count = HelperClasses.NSFileParser.ParseLong(ref pos, fileText);
                Int64 i;
                for (i = 1; i <= count; i++)
                {
                    NSSource tmpObject = new NSSource();
                    tmpObject.ParseFromFileText(ref pos, version, fileText);
                    this.theList.Add(tmpObject);
                }
            }
        }

        /// <summary>
        /// Overwrites the file in ASCII with the header LoadFromNoteFile expects.
        /// </summary>
        public void WriteToNoteFile(string filePath, double curVersion)
        {
            using (TextWriter writer = new StreamWriter(filePath, false, Encoding.ASCII))
            {
                HelperClasses.NSFileWriter.WriteDouble(curVersion, writer);
                HelperClasses.NSFileWriter.WriteLong(this.Count, writer);
                int i;
                for (i = 0; i < this.Count; i++)
                {
                    this.theList[i].WriteToNoteFile(writer);
                }
                writer.Close();
            }
        }
        #endregion Public Interface
    };

    /// <summary>
    /// Pairs a source GUID with note-specific text, stored as two length-prefixed strings.
    /// </summary>
    class NSNoteSourceInfo
    {
        #region Private member vars.

        private string sourceGUID = string.Empty;
        private string noteInfo = string.Empty;

        #endregion Private member vars.

        #region Constructors
        public NSNoteSourceInfo()
        {
            this.sourceGUID = string.Empty;
            this.noteInfo = string.Empty;
        }

        public NSNoteSourceInfo(string sourceGUID, string noteInfo)
        {
            this.sourceGUID = String.Copy(sourceGUID);
            if (noteInfo != null)
            {
                this.noteInfo = String.Copy(noteInfo);
            }
            else
            {
                this.noteInfo = string.Empty;
            }
        }

        /// <summary>
        /// Private copy constructor used by Clone; it copies both strings and turns null into an
        /// empty string, so a clone never holds null.
        /// </summary>
        NSNoteSourceInfo(NSNoteSourceInfo other)
        {
	        if (other.sourceGUID != null)
	        {
		        this.sourceGUID = String.Copy(other.sourceGUID);
	        }
	        else
	        {
		        this.sourceGUID = string.Empty;
	        }
	        if (other.noteInfo != null)
	        {
		        this.noteInfo = String.Copy(other.noteInfo);
	        }
	        else
	        {
		        this.noteInfo = string.Empty;
	        }
        }
        #endregion Constructors

        #region Properties
        public string SourceGUID
        {
            get { return this.sourceGUID; }
            set { this.sourceGUID = value; }
        }

        public string NoteInfo
        {
            get { return this.noteInfo; }
            set { this.noteInfo = value; }
        }
        #endregion Properties

        #region Public Interface
        public NSNoteSourceInfo Clone()
        {
            NSNoteSourceInfo returnVal = new NSNoteSourceInfo(this);
            return returnVal;
        }

        /// <summary>
        /// Always returns true; pos ends just past the second string.
        /// </summary>
        public bool ParseFromFileText(ref Int32 pos, double version, string fileText)
        {
            this.sourceGUID = HelperClasses.NSFileParser.ParseString(ref pos, fileText);
            this.noteInfo = HelperClasses.NSFileParser.ParseString(ref pos, fileText);
            return true;
        }

        public void WriteToNoteFile(TextWriter writer)
        {
            HelperClasses.NSFileWriter.WriteString(this.sourceGUID, writer);
            HelperClasses.NSFileWriter.WriteString(this.noteInfo, writer);
        }
        #endregion Public Interface
    };

    /// <summary>
    /// Unlike the top-level list files, this list has no version header of its own: it is a count
    /// followed by records, embedded inside an enclosing record.
    /// </summary>
    class NSNoteSourceInfoList
    {
        #region Private member vars.

        private List<NSNoteSourceInfo> theList = new List<NSNoteSourceInfo>();

        #endregion Private member vars.

        #region Constructors
        public NSNoteSourceInfoList()
        {
            this.theList = new List<NSNoteSourceInfo>();
        }
        #endregion Constructors

        #region Properties
        public Int32 Count
        {
            get { return this.theList.Count; }
        }

        public List<NSNoteSourceInfo> TheList
        {
            get { return this.theList; }
        }
        #endregion Properties

        #region Public Interface
        /// <summary>
        /// Each entry is copied through NSNoteSourceInfo.Clone, so the copy is built from new entry
        /// objects.
        /// </summary>
        public NSNoteSourceInfoList Clone()
        {
            NSNoteSourceInfoList theCopy = new NSNoteSourceInfoList();
            foreach (NSNoteSourceInfo srcInfo in this.theList)
            {
                theCopy.theList.Add(srcInfo.Clone());
            }
            return theCopy;
        }

        public void Clear()
        {
            this.theList.Clear();
        }

        public void ParseFromFileText(ref Int32 pos, double version, string fileText)
        {
            this.theList.Clear();
            Int64 count = HelperClasses.NSFileParser.ParseLong(ref pos, fileText);
            Int64 i;
            // Counting from 0 up to count means a count of zero, or the -21122112 end-of-text
            // value, adds nothing.
            for (i = 0; i < count; i++)
            {
                NSNoteSourceInfo srcInfo = new NSNoteSourceInfo();
                srcInfo.ParseFromFileText(ref pos, version, fileText);
                this.theList.Add(srcInfo);
            }
        }

        /// <summary>
        /// The count is written first so that ParseFromFileText knows how many records follow.
        /// </summary>
        public void WriteToNoteFile(TextWriter writer)
        {
            HelperClasses.NSFileWriter.WriteLong(this.theList.Count, writer);
            Int32 i;
            for (i = 0; i < this.theList.Count; i++)
            {
                this.theList[i].WriteToNoteFile(writer);
            }
        }
        #endregion Public Interface
    };
    }

    namespace NSNoteFiles
    {
    /// <summary>
    /// Holds an ordered list of categories, one per level, which FillWithDefault sets to four
    /// &lt;UNASSIGNED&gt; levels.
    /// </summary>
    class NSCategoryTree
    {
        #region Private member vars.

        private List<NSCategory> theTree = new List<NSCategory>();

        #endregion Private member vars.

        #region Constructors
        public NSCategoryTree()
        {
        }

        public NSCategoryTree(SyncComServices.SyncComCategoryInfo[] catTreeInfo)
        {
            // The four default slots must exist first because the loop below writes into them by
            // index and stops after index 3, so at most four entries of catTreeInfo are used.
            this.FillWithDefault();
            if ((catTreeInfo != null) && (catTreeInfo.Length > 0))
            {
                string lastParent = "<UNASSIGNED>";
                int i;
                for (i = 0; i < catTreeInfo.Length; i++)
                {
                    SyncComServices.SyncComCategoryInfo curInfo = catTreeInfo[i];
                    // A null or blank entry leaves its slot at the default and does not change
                    // lastParent, so the next named level links to the last named one. Example:
                    // names A, blank, C give slot 0 A under <UNASSIGNED>, slot 1 unchanged and
                    // slot 2 C under A.
                    if ((curInfo != null) && (curInfo.Name.Trim().Length > 0))
                    {
                        this.theTree[i].Name = curInfo.Name.Trim();
                        this.theTree[i].Parent = lastParent;
                        lastParent = this.theTree[i].Name;
                    }
                    if (i >= 3)
                    {
                        i = catTreeInfo.Length + 1;
                    }
                }
            }
        }
        #endregion Constructors

        #region Properties
        public Int32 Count
        {
            get { return this.theTree.Count; }
        }

        public List<NSCategory> TheTree
        {
            get { return this.theTree; }
        }
        #endregion Properties

        #region Public Interface
        public void FillWithDefault()
        {
            this.theTree.Clear();
            int i;
            for (i = 0; i < 4; i++)
            {
                NSCategory newCat = new NSCategory();
                newCat.Level = i;
                // Name and parent both start as <UNASSIGNED>, the marker that GetAssignedCount
                // excludes.
                newCat.Name = "<UNASSIGNED>";
                newCat.Parent = "<UNASSIGNED>";
                this.theTree.Add(newCat);
            }
        }

        public NSCategoryTree Clone()
        {
            NSCategoryTree returnTree = new NSCategoryTree();
            // Each category is rebuilt with copied strings, so the clone shares no NSCategory
            // objects with this tree.
            returnTree.theTree.Clear();
            int i;
            for (i = 0; i < this.theTree.Count; i++)
            {
                NSCategory curCat = new NSCategory();
                curCat.Level = this.theTree[i].Level;
                curCat.Name = String.Copy(this.theTree[i].Name);
                curCat.Parent = String.Copy(this.theTree[i].Parent);
                returnTree.theTree.Add(curCat);
            }
            return returnTree;
        }

        /// <summary>
        /// Counts levels whose name is not &lt;UNASSIGNED&gt;, compared without regard to case; a
        /// default tree gives 0.
        /// </summary>
        public Int32 GetAssignedCount()
        {
            Int32 assignCount = 0;
            int i;
            for (i = 0; i < this.theTree.Count; i++)
            {
                if (String.Compare(this.theTree[i].Name, "<UNASSIGNED>", true) != 0)
                {
                    assignCount += 1;
                }
            }
            return assignCount;
        }

        /// <summary>
        /// Replaces the whole tree with count records read from pos, so a parsed tree may hold
        /// fewer or more than four levels.
        /// </summary>
        public void ParseFromFileText(ref Int32 pos, double version, string fileText)
        {
            this.theTree.Clear();
            Int64 count = HelperClasses.NSFileParser.ParseLong(ref pos, fileText);
            Int64 i;
            for (i = 0; i < count; i++)
            {
                NSCategory tmpObject = new NSCategory();
                tmpObject.ParseFromFileText(ref pos, version, fileText);
                this.theTree.Add(tmpObject);
            }
        }

        public void WriteToNoteFile(TextWriter writer)
        {
            HelperClasses.NSFileWriter.WriteLong(this.Count, writer);
            int i;
            for (i = 0; i < this.Count; i++)
            {
                this.theTree[i].WriteToNoteFile(writer);
            }
        }
        #endregion Public Interface
    };

    class NSCategory
    {
        #region Private member vars.

        /// <summary>
        /// Level starts at -1 until set; FillWithDefault assigns 0 to 3 and parsing reads it from
        /// the file.
        /// </summary>
        private Int64 level = -1;
        private string name = string.Empty;
        private string parent = string.Empty;

        #endregion Private member vars.

        #region Properties

        public Int64 Level
        {
            get { return this.level; }
            set { this.level = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string Parent
        {
            get { return this.parent; }
            set { this.parent = value; }
        }
        #endregion Properties

        #region Public Interface
        /// <summary>
        /// The field order of level, name and parent must match WriteToNoteFile.
        /// </summary>
        public void ParseFromFileText(ref Int32 pos, double version, string fileText)
        {
            this.level = HelperClasses.NSFileParser.ParseLong(ref pos, fileText);
            this.name = HelperClasses.NSFileParser.ParseString(ref pos, fileText);
            this.parent = HelperClasses.NSFileParser.ParseString(ref pos, fileText);
        }

        public void WriteToNoteFile(TextWriter writer)
        {
            HelperClasses.NSFileWriter.WriteLong(this.level, writer);
            HelperClasses.NSFileWriter.WriteString(this.name, writer);
            HelperClasses.NSFileWriter.WriteString(this.parent, writer);
        }
        #endregion Public Interface
    };
}

////////////////////////
// end namespace segment
}
