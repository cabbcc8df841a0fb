using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace QualaTix
{
namespace NSNoteFiles
{
/// <summary>
/// One category with its sub-categories. Categories.dat holds a list of these trees (the whole
/// hierarchy); each note holds three of them, each a single path from a top category down.
/// </summary>
class NSCategoryTreePro
{
    #region Private member vars.

    private Int64 id = -1;
    private string name = string.Empty;
    private NSCategoryTreePro parent = null;
    private List<NSCategoryTreePro> branches = new List<NSCategoryTreePro>();

    #endregion Private member vars.

    #region Constructors
    public NSCategoryTreePro()
    {
    }

    /// <summary>
    /// Builds the path from the online category set, top level first. Null or blank entries are
    /// skipped; a null or empty set gives an empty tree (blank name).
    /// </summary>
    public NSCategoryTreePro(SyncComServices.SyncComCategoryInfo[] catTreeInfo)
    {
        NSCategoryTreePro curLevel = null;
        if (catTreeInfo != null)
        {
            foreach (SyncComServices.SyncComCategoryInfo curInfo in catTreeInfo)
            {
                if ((curInfo != null) && (curInfo.Name != null) && (curInfo.Name.Trim().Length > 0))
                {
                    if (curLevel == null)
                    {
                        this.name = curInfo.Name.Trim();
                        curLevel = this;
                    }
                    else
                    {
                        NSCategoryTreePro newBranch = new NSCategoryTreePro();
                        newBranch.name = curInfo.Name.Trim();
                        newBranch.parent = curLevel;
                        curLevel.branches.Add(newBranch);
                        curLevel = newBranch;
                    }
                }
            }
        }
    }
    #endregion Constructors

    #region Properties
    public Int64 ID
    {
        get { return this.id; }
        set { this.id = value; }
    }

    public string Name
    {
        get { return this.name; }
        set { this.name = value; }
    }
    #endregion Properties

    #region Public Interface
    public Int64 GetMaxID()
    {
        Int64 theMax = this.id;
        foreach (NSCategoryTreePro branch in this.branches)
        {
            Int64 tmpID = branch.GetMaxID();
            if (tmpID > theMax)
            {
                theMax = tmpID;
            }
        }
        return theMax;
    }

    public NSCategoryTreePro GetTreeByID(Int64 theID)
    {
        if (this.id == theID)
        {
            return this;
        }
        foreach (NSCategoryTreePro branch in this.branches)
        {
            NSCategoryTreePro foundTree = branch.GetTreeByID(theID);
            if (foundTree != null)
            {
                return foundTree;
            }
        }
        return null;
    }

    /// <summary>
    /// Finds the category named levelName whose parent is named parentName, theLevel levels below
    /// this one (0 is this category itself). Names compare case-insensitively.
    /// </summary>
    public NSCategoryTreePro GetTreeByName(string levelName, string parentName, int theLevel)
    {
        return this.FindByName(levelName.Trim(), parentName.Trim(), theLevel, this.GetParentName().Trim());
    }

    public void UpdateParents()
    {
        foreach (NSCategoryTreePro branch in this.branches)
        {
            branch.parent = this;
            branch.UpdateParents();
        }
    }

    public string GetParentName()
    {
        return (this.parent != null) ? this.parent.name : string.Empty;
    }

    /// <summary>
    /// Merges the branches of updateTree, which stands for this same category, into this tree. A
    /// branch of the same name takes the existing ID and is merged in turn; a new branch gets IDs
    /// from nextID on, which moves past them, and a copy of it is added here.
    /// </summary>
    public void MergeIdenticalCategories(NSCategoryTreePro updateTree, ref long nextID)
    {
        foreach (NSCategoryTreePro updateBranch in updateTree.branches)
        {
            NSCategoryTreePro foundBranch = null;
            foreach (NSCategoryTreePro branch in this.branches)
            {
                if (String.Compare(branch.name.Trim(), updateBranch.name.Trim(), true) == 0)
                {
                    foundBranch = branch;
                    break;
                }
            }

            if (foundBranch != null)
            {
                updateBranch.id = foundBranch.id;
                updateBranch.name = String.Copy(foundBranch.name);
                foundBranch.MergeIdenticalCategories(updateBranch, ref nextID);
            }
            else
            {
                updateBranch.AssignIDs(ref nextID);
                NSCategoryTreePro newBranch = updateBranch.Clone();
                newBranch.parent = this;
                this.branches.Add(newBranch);
            }
        }
    }

    /// <summary>
    /// Numbers this category and all below it, top down, from firstID on.
    /// </summary>
    public void SetCategoryIDs(Int64 firstID)
    {
        long nextID = firstID;
        this.AssignIDs(ref nextID);
    }

    public NSCategoryTreePro Clone()
    {
        NSCategoryTreePro returnTree = new NSCategoryTreePro();
        returnTree.id = this.id;
        returnTree.name = String.Copy(this.name);
        foreach (NSCategoryTreePro branch in this.branches)
        {
            NSCategoryTreePro newBranch = branch.Clone();
            newBranch.parent = returnTree;
            returnTree.branches.Add(newBranch);
        }
        return returnTree;
    }

    /// <summary>
    /// The layout is the ID, the name, then a count followed by that many sub-trees.
    /// </summary>
    public void ParseFromFileText(ref Int32 pos, double version, string fileText)
    {
        this.branches.Clear();
        this.id = HelperClasses.NSFileParser.ParseLong(ref pos, fileText);
        this.name = HelperClasses.NSFileParser.ParseString(ref pos, fileText);
        Int64 count = HelperClasses.NSFileParser.ParseLong(ref pos, fileText);
        Int64 i;
        for (i = 0; i < count; i++)
        {
            NSCategoryTreePro tmpObject = new NSCategoryTreePro();
            tmpObject.ParseFromFileText(ref pos, version, fileText);
            tmpObject.parent = this;
            this.branches.Add(tmpObject);
        }
    }

    public void WriteToNoteFile(TextWriter writer)
    {
        HelperClasses.NSFileWriter.WriteLong(this.id, writer);
        HelperClasses.NSFileWriter.WriteString(this.name, writer);
        HelperClasses.NSFileWriter.WriteLong(this.branches.Count, writer);
        foreach (NSCategoryTreePro branch in this.branches)
        {
            branch.WriteToNoteFile(writer);
        }
    }

    /// <summary>
    /// The online form of a note's category path: one entry per level, top first, following the
    /// first branch of each level. An empty tree gives null.
    /// </summary>
    public SyncComServices.SyncComCategoryInfo[] FillSyncTree(int noteBookID)
    {
        if (this.name.Trim().Length == 0)
        {
            return null;
        }
        List<SyncComServices.SyncComCategoryInfo> syncTree = new List<SyncComServices.SyncComCategoryInfo>();
        NSCategoryTreePro curLevel = this;
        while (curLevel != null)
        {
            SyncComServices.SyncComCategoryInfo curInfo = new SyncComServices.SyncComCategoryInfo();
            curInfo.DatabaseID = -1;
            curInfo.NoteBookID = noteBookID;
            curInfo.Name = curLevel.name.Trim();
            syncTree.Add(curInfo);
            curLevel = (curLevel.branches.Count > 0) ? curLevel.branches[0] : null;
        }
        return syncTree.ToArray();
    }

    /// <summary>
    /// Builds the path from an old four-level tree, from the given level down; unassigned levels
    /// are skipped. Old trees carry no IDs, so every ID is left at -1.
    /// </summary>
    public void FillFromOldTree(NSCategoryTree oldTree, int startLevel)
    {
        this.id = -1;
        this.name = string.Empty;
        this.branches.Clear();
        int i;
        for (i = startLevel; i < oldTree.Count; i++)
        {
            if (String.Compare(oldTree.TheTree[i].Name, "<UNASSIGNED>", true) != 0)
            {
                this.name = String.Copy(oldTree.TheTree[i].Name);
                NSCategoryTreePro newBranch = new NSCategoryTreePro();
                newBranch.FillFromOldTree(oldTree, i + 1);
                if (newBranch.name.Length > 0)
                {
                    newBranch.parent = this;
                    this.branches.Add(newBranch);
                }
                break;
            }
        }
    }

    public string GetDebugText(string indent)
    {
        StringBuilder debugText = new StringBuilder();
        this.AppendDebugText(debugText, indent, string.Empty);
        return debugText.ToString();
    }

    /// <summary>
    /// How many levels lie below this category on its longest path (0 for no sub-categories).
    /// </summary>
    public Int32 GetHighestLevel()
    {
        Int32 highestLevel = 0;
        foreach (NSCategoryTreePro branch in this.branches)
        {
            Int32 tmpLevel = branch.GetHighestLevel() + 1;
            if (tmpLevel > highestLevel)
            {
                highestLevel = tmpLevel;
            }
        }
        return highestLevel;
    }

    /// <summary>
    /// The ID of the category at the end of the longest path, the first one found.
    /// </summary>
    public Int64 GetHighestBranchID()
    {
        NSCategoryTreePro curLevel = this;
        while (curLevel.branches.Count > 0)
        {
            NSCategoryTreePro deepest = curLevel.branches[0];
            foreach (NSCategoryTreePro branch in curLevel.branches)
            {
                if (branch.GetHighestLevel() > deepest.GetHighestLevel())
                {
                    deepest = branch;
                }
            }
            curLevel = deepest;
        }
        return curLevel.id;
    }
    #endregion Public Interface

    #region Private Interface
    private NSCategoryTreePro FindByName(string levelName, string parentName, int theLevel, string curParentName)
    {
        if (theLevel == 0)
        {
            if ((String.Compare(this.name.Trim(), levelName, true) == 0)
                && (String.Compare(curParentName, parentName, true) == 0))
            {
                return this;
            }
            return null;
        }
        foreach (NSCategoryTreePro branch in this.branches)
        {
            NSCategoryTreePro foundTree = branch.FindByName(levelName, parentName, theLevel - 1, this.name.Trim());
            if (foundTree != null)
            {
                return foundTree;
            }
        }
        return null;
    }

    private void AssignIDs(ref long nextID)
    {
        this.id = nextID;
        nextID += 1;
        foreach (NSCategoryTreePro branch in this.branches)
        {
            branch.AssignIDs(ref nextID);
        }
    }

    private void AppendDebugText(StringBuilder debugText, string indent, string curIndent)
    {
        debugText.AppendFormat("{0}{1}: {2}\n", curIndent, this.id, this.name);
        foreach (NSCategoryTreePro branch in this.branches)
        {
            branch.AppendDebugText(debugText, indent, curIndent + indent);
        }
    }
    #endregion Private Interface
};
}

//////////////////////////
// end namespace segment
}
