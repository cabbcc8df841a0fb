using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using QualaTix.HelperClasses;

namespace QualaTix.NSNoteFiles
{
    /// <summary>
    /// The custom source types of a notebook, as SourceTypes.dat holds them: the version, a count,
    /// then that many types.
    /// </summary>
    class NSCustomSourceTypeList
    {
        public int Count
        {
            get { return theList.Count; }
        }

        public List<NSCustomSourceType> TheList
        {
            get { return theList; }
        }

        public NSCustomSourceType GetTypeByGUID(string typeGUID)
        {
            foreach (NSCustomSourceType curType in theList)
            {
                // GUIDs are compared without regard to case. The first match is returned, or null
                // when none matches.
                if (String.Compare(curType.TheGUID, typeGUID, true) == 0)
                {
                    return curType;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets every type's IsDirty to the given value, true or false.
        /// </summary>
        public void ResetDirtyFlag(bool isDirty)
        {
            foreach (NSCustomSourceType curType in theList)
            {
                curType.IsDirty = isDirty;
            }
        }

        public void LoadFromNoteFile(string filePath)
        {
            // The list is cleared first, so a missing file leaves it empty.
            theList.Clear();
            if (File.Exists(filePath))
            {
                string fileText = NSFileParser.ReadFileText(filePath);
                int pos = 0;
                // Layout: version, count, then count types. Each type is parsed with the file's
                // version, not the current one.
                double version = NSFileParser.ParseDouble(ref pos, fileText);
                long count = NSFileParser.ParseLong(ref pos, fileText);
                // A count of zero or less reads no types.
                for (long i = 1; i <= count; i++)
                {
                    NSCustomSourceType tmpObject = new NSCustomSourceType();
                    tmpObject.ParseFromFileText(ref pos, version, fileText);
                    theList.Add(tmpObject);
                }
            }
        }

        public void WriteToNoteFile(string filePath, double curVersion)
        {
            // Overwrites the file in ASCII. The version written is curVersion, whatever version
            // was read.
            using (TextWriter writer = new StreamWriter(filePath, false, Encoding.ASCII))
            {
                NSFileWriter.WriteDouble(curVersion, writer);
                NSFileWriter.WriteLong(theList.Count, writer);
                foreach (NSCustomSourceType curType in theList)
                {
                    curType.WriteToNoteFile(writer);
                }
                writer.Close();
            }
        }

        private List<NSCustomSourceType> theList = new List<NSCustomSourceType>();
    }
}
