/*
 * Keeps the top-level category trees of a note file, finds trees by ID or by name across all of
 * them, and merges incoming trees into the list. Loading reads a version and count header and
 * hands each record to NSCategoryTreePro with that version; writing emits the current version, the
 * count and each tree in list order. CheckForExistingCategories relies on GetMaxID and
 * GetTreeByName, so merged or added categories receive IDs above every ID already in use.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace QualaTix
{
namespace NSNoteFiles
{
class NSCategoryTreeProList
{
    #region Private member vars.

    private List<NSCategoryTreePro> theList = new List<NSCategoryTreePro>();

    #endregion Private member vars.

    #region Properties
    public Int32 Count
    {
        get { return this.theList.Count; }
    }

    public List<NSCategoryTreePro> TheList
    {
        get { return this.theList; }
    }
    #endregion Properties

    #region Public Interface
    /// <summary>
    /// Takes the largest of 3, each tree's own maximum and SyncerApp.MaxDesktopCategoryID, then
    /// bumps a result of 21122112 to 21122113, so that value is never returned. Example: trees
    /// topping out at 12 with a desktop maximum of 20 give 20.
    /// </summary>
    public Int64 GetMaxID()
    {
        Int64 theMax = 3;
        int i;
        for (i = 0; i < this.theList.Count; i++)
        {
            Int64 tmpID = this.theList[i].GetMaxID();
            if (tmpID > theMax)
            {
                theMax = tmpID;
            }
        }
        if (SyncerApp.MaxDesktopCategoryID > theMax)
        {
            theMax = SyncerApp.MaxDesktopCategoryID;
        }
        if (theMax == 21122112)
        {
            theMax += 1;
        }
        return theMax;
    }

    public NSCategoryTreePro GetTreeByID(Int64 theID)
    {
        NSCategoryTreePro foundTree = null;
        int i;
        for (i = 0; i < this.theList.Count; i++)
        {
            // The first tree that reports a match is returned and later trees are not searched.
            foundTree = this.theList[i].GetTreeByID(theID);
            if (foundTree != null)
            {
                break;
            }
        }
        return foundTree;
    }

    public NSCategoryTreePro GetTreeByName(string levelName, string parentName, int theLevel)
    {
        NSCategoryTreePro foundTree = null;
        // Names are trimmed once here, so every tree compares the same trimmed values.
        string s1 = levelName.Trim();
        string s2 = parentName.Trim();
        int i;
        for (i = 0; i < this.theList.Count; i++)
        {
            foundTree = this.theList[i].GetTreeByName(s1, s2, theLevel);
            if (foundTree != null)
            {
                break;
            }
        }
        return foundTree;
    }

    public void CheckForExistingCategories(NSCategoryTreePro updateTree)
    {
        // Trees whose name is blank are ignored entirely.
        if (updateTree.Name.Trim().Length > 0)
        {
            updateTree.UpdateParents();
            // Computed before any change, so new IDs start one above the highest ID in use at this
            // moment.
            Int64 curIDOffset = this.GetMaxID() + 1;
            // Only level 0 is matched, by name and parent name; on a match updateTree adopts the
            // existing ID and name, and the found tree merges it, possibly advancing curIDOffset
            // through the ref parameter.
            NSCategoryTreePro foundTree = this.GetTreeByName(updateTree.Name, updateTree.GetParentName(), 0);
            if (foundTree != null)
            {
                updateTree.ID = foundTree.ID;
                updateTree.Name = String.Copy(foundTree.Name);
                foundTree.MergeIdenticalCategories(updateTree, ref curIDOffset);
            }
            else
            {
                updateTree.SetCategoryIDs(curIDOffset);
                // The list stores what Clone returns rather than updateTree itself.
                this.theList.Add(updateTree.Clone());
            }
            updateTree.UpdateParents();
        }
    }

    public void LoadFromNoteFile(string filePath)
    {
        // Clearing first means a missing file leaves an empty list; an empty file parses a count
        // of -21122112, so the loop adds nothing.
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
                NSCategoryTreePro tmpObject = new NSCategoryTreePro();
                tmpObject.ParseFromFileText(ref pos, version, fileText);
                this.theList.Add(tmpObject);
            }
        }
    }

    public void WriteToNoteFile(string filePath, double curVersion)
    {
        // Overwrites the file in ASCII, in the field order LoadFromNoteFile expects.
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

    public void ShowDebug()
    {
        string debugText = string.Format("TREE LIST:\n\nMaxID: {0}", this.GetMaxID());
        System.Windows.Forms.MessageBox.Show(debugText, "NSCategoryTreeProList::ShowDebug");
        int i;
        for (i = 0; i < this.theList.Count; i++)
        {
            string tmpStr = this.theList[i].GetDebugText("           ");
            debugText = string.Format("MaxID: {0}\nMaxLevel: {1}\nHighestLevelID: {2}\n{3}",
                this.theList[i].GetMaxID(), this.theList[i].GetHighestLevel(), this.theList[i].GetHighestBranchID(), tmpStr);
            System.Windows.Forms.MessageBox.Show(debugText, "NSCategoryTreeProList::ShowDebug");
        }
    }
    #endregion Public Interface
};
}
}
