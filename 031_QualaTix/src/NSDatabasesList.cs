/*
 * Holds the list of databases read from a note file and looks them up by name or GUID, comparing
 * both without regard to case. CalculateNewID derives a number for a new database from the numeric
 * part of existing folder names, and CreateCopyWithMain builds a separate list that puts a fixed
 * main entry, carrying the desktop GUID, ahead of clones of every entry. Loading and writing use
 * the same header of version and count followed by one record per database.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace QualaTix
{
namespace NSNoteFiles
{
class NSDatabasesList
{
    #region Private member vars.

    private List<NSDatabase> theList = new List<NSDatabase>();

    #endregion Private member vars.

    #region Properties
    public Int32 Count
    {
        get { return this.theList.Count; }
    }

    public List<NSDatabase> TheList
    {
        get { return this.theList; }
    }
    #endregion Properties

    #region Public Interface
    public NSDatabase GetDatabaseByName(string name)
    {
        NSDatabase foundDB = null;
        int i;
        for (i = 0; i < this.theList.Count; i++)
        {
            // Setting i past Count ends the loop, so the first case-insensitive match wins and
            // null is returned when none matches.
            if (String.Compare(this.theList[i].Name, name, true) == 0)
            {
                foundDB = this.theList[i];
                i = this.theList.Count + 1;
            }
        }
        return foundDB;
    }

    public NSDatabase GetDatabaseByGUID(string GUID)
    {
        NSDatabase foundDB = null;
        int i;
        for (i = 0; i < this.theList.Count; i++)
        {
            if (String.Compare(this.theList[i].GUID, GUID, true) == 0)
            {
                foundDB = this.theList[i];
                i = this.theList.Count + 1;
            }
        }
        return foundDB;
    }

    /// <summary>
    /// The name BravoTroMain maps to the desktop GUID without searching the list, matching the
    /// entry CreateCopyWithMain adds.
    /// </summary>
    public string GetGUIDByName(string name)
    {
        // A name that matches nothing yields an empty string rather than null.
        string returnStr = string.Empty;
        if (String.Compare("BravoTroMain", name, true) == 0)
        {
            returnStr = SyncerApp.DesktopGUID;
        }
        else
        {
            int i;
            for (i = 0; i < this.theList.Count; i++)
            {
                if (String.Compare(this.theList[i].Name, name, true) == 0)
                {
                    returnStr = this.theList[i].GUID;
                    i = this.theList.Count + 1;
                }
            }
        }
        return returnStr;
    }

    public void RemoveByGUID(string GUID)
    {
        Int32 foundIndex = -1;
        int i;
        for (i = 0; i < this.theList.Count; i++)
        {
            if (String.Compare(this.theList[i].GUID, GUID, true) == 0)
            {
                foundIndex = i;
                i = this.theList.Count + 1;
            }
        }
        // Only the first matching entry is removed, and nothing happens when the GUID is absent.
        if (foundIndex >= 0)
        {
            this.theList.RemoveAt(foundIndex);
        }
    }

    /// <summary>
    /// Scans folder names from their third character on; remainders that are not whole numbers,
    /// such as the NSMAIN_ left from _NSMAIN_, are skipped, and the floor is 1. A Random offset
    /// from 2 to 8 seeded by the caller is added, so the same seed and list give the same result.
    /// Example: highest folder number 40 and an offset of 5 give 45, and a result of 2112 becomes
    /// 2116.
    /// </summary>
    public Int64 CalculateNewID(Int32 seed)
    {
        Int64 newID = -1;
        Int64 highestID = 1;
        Int64 curID;
        int i;
        for (i = 0; i < this.theList.Count; i++)
        {
            curID = 0;
            if (Int64.TryParse(this.theList[i].Folder.Substring(2), out curID))
            {
                if (curID > highestID)
                {
                    highestID = curID;
                }
            }
        }
        Random ourRandGen = new Random(seed);
        newID = highestID + (Int64)ourRandGen.Next(2, 9);
        if (newID == 2112)
        {
            newID = newID + 4;
        }
        return newID;
    }

    public NSDatabasesList CreateCopyWithMain()
    {
        NSDatabasesList returnList = new NSDatabasesList();
        NSDatabase theMain = new NSDatabase();
        // The main entry always sits at index 0 of the returned list, and this list itself is not
        // modified.
        theMain.DatabaseID = 21122112;
        theMain.GUID = SyncerApp.DesktopGUID;
        theMain.Name = "BravoTroMain";
        theMain.Folder = "_NSMAIN_";
        returnList.theList.Add(theMain);
        int i;
        for (i = 0; i < this.theList.Count; i++)
        {
            returnList.theList.Add(this.theList[i].Clone());
        }
        return returnList;
    }

    public void LoadFromNoteFile(string filePath)
    {
        // A missing file leaves the list empty because it is cleared first.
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
                NSDatabase tmpObject = new NSDatabase();
                tmpObject.ParseFromFileText(ref pos, version, fileText);
                this.theList.Add(tmpObject);
            }
        }
    }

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
}

//////////////////////////
// end namespace segment
}
