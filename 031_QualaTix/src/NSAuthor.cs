/*
 * Stores one author's ID and three name parts, round-trips them through the fixed-width note file
 * format, and converts them into a SyncComAuthorInfo for the sync service. Parsing and writing
 * share one field order: ID, first, middle and last name, then two extra strings.
 */
using System;
using System.IO;

namespace QualaTix
{
namespace NSNoteFiles
{
class NSAuthor
{
    #region Private member vars.

    private long authorID = -1;
    private string firstName = string.Empty;
    private string middleName = string.Empty;
    private string lastName = string.Empty;
    /// <summary>
    /// tmp1 and tmp2 have no properties; they are read and written back unchanged, so every record
    /// keeps all six fields.
    /// </summary>
    private string tmp1 = string.Empty;
    private string tmp2 = string.Empty;

    #endregion Private member vars.

    #region Properties

    public Int64 AuthorID
    {
        get { return this.authorID; }
        set { this.authorID = value; }
    }

    public string FirstName
    {
        get { return this.firstName; }
        set { this.firstName = value; }
    }

    public string MiddleName
    {
        get { return this.middleName; }
        set { this.middleName = value; }
    }

    public string LastName
    {
        get { return this.lastName; }
        set { this.lastName = value; }
    }
    #endregion Properties

    #region Public Interface
    /// <summary>
    /// The result carries -1 as DatabaseID and the caller's notebook ID rather than authorID, and
    /// the names are trimmed, so padded values from the file arrive without surrounding spaces.
    /// </summary>
    public SyncComServices.SyncComAuthorInfo FillSyncInfo(int noteBookID)
    {
        SyncComServices.SyncComAuthorInfo newSyncInfo = new QualaTix.SyncComServices.SyncComAuthorInfo();
        newSyncInfo.DatabaseID = -1;
        newSyncInfo.NoteBookID = noteBookID;
        newSyncInfo.FirstName = this.firstName.Trim();
        newSyncInfo.MiddleName = this.middleName.Trim();
        newSyncInfo.LastName = this.lastName.Trim();
        return newSyncInfo;
    }

    /// <summary>
    /// Reads exactly six fields starting at pos and leaves pos just past them; WriteToNoteFile
    /// writes them in the same order, and the two methods must stay in step.
    /// </summary>
    public void ParseFromFileText(ref Int32 pos, double version, string fileText)
    {
        this.authorID = HelperClasses.NSFileParser.ParseLong(ref pos, fileText);
        this.firstName = HelperClasses.NSFileParser.ParseString(ref pos, fileText);
        this.middleName = HelperClasses.NSFileParser.ParseString(ref pos, fileText);
        this.lastName = HelperClasses.NSFileParser.ParseString(ref pos, fileText);
        this.tmp1 = HelperClasses.NSFileParser.ParseString(ref pos, fileText);
        this.tmp2 = HelperClasses.NSFileParser.ParseString(ref pos, fileText);
    }

    public void WriteToNoteFile(TextWriter writer)
    {
        HelperClasses.NSFileWriter.WriteLong(this.authorID, writer);
        HelperClasses.NSFileWriter.WriteString(this.firstName, writer);
        HelperClasses.NSFileWriter.WriteString(this.middleName, writer);
        HelperClasses.NSFileWriter.WriteString(this.lastName, writer);
        HelperClasses.NSFileWriter.WriteString(this.tmp1, writer);
        HelperClasses.NSFileWriter.WriteString(this.tmp2, writer);
    }
    #endregion Public Interface
};
}

//////////////////////////
// end namespace segment
}
