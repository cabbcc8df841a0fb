/*
 * Holds one attachment's stored settings (offset, zoom, title, two file names, a type and a
 * display flag) and moves them to and from the fixed-width note file format through NSFileParser
 * and NSFileWriter. ParseFromFileText reads fields in the same order WriteToNoteFile writes them,
 * advancing a shared character position, so the two methods must change together.
 */
using System;
using System.IO;

namespace QualaTix
{
namespace NSNoteFiles
{
class NSAttachment
{
    #region Private member vars.

    /// <summary>
    /// The defaults 10 and true here are the same values ParseFromFileText assigns when a record is
    /// too old to contain these two fields.
    /// </summary>
    private long type = 10;
    private Int64 offset = 0;
    private double zoom = 1.0;
    private string title = string.Empty;
    private string savedFile = string.Empty;
    private string originalFile = string.Empty;
    private bool displayImage = true;

    #endregion Private member vars.

    #region Properties

    public Int64 Type
    {
        get { return this.type; }
        set { this.type = value; }
    }

    public Int64 Offset
    {
        get { return this.offset; }
        set { this.offset = value; }
    }

    public double Zoom
    {
        get { return this.zoom; }
        set { this.zoom = value; }
    }

    public string Title
    {
        get { return this.title; }
        set { this.title = value; }
    }

    public string SavedFile
    {
        get { return this.savedFile; }
        set { this.savedFile = value; }
    }

    public string OriginalFile
    {
        get { return this.originalFile; }
        set { this.originalFile = value; }
    }

    public bool DisplayImage
    {
        get { return this.displayImage; }
        set { this.displayImage = value; }
    }
    #endregion Properties

    #region Public Interface
    /// <summary>
    /// pos is advanced past every field read, so the caller can go on to the next record in the
    /// same text; version only decides whether the trailing type and display fields are present.
    /// </summary>
    public void ParseFromFileText(ref Int32 pos, double version, string fileText)
    {
        this.offset = HelperClasses.NSFileParser.ParseLong(ref pos, fileText);
        this.zoom = HelperClasses.NSFileParser.ParseDouble(ref pos, fileText);
        this.title = HelperClasses.NSFileParser.ParseString(ref pos, fileText);
        this.savedFile = HelperClasses.NSFileParser.ParseString(ref pos, fileText);
        this.originalFile = HelperClasses.NSFileParser.ParseString(ref pos, fileText);
        // Records at or below 1.020007 end after the original file name, and reading two more
        // fields there would consume the next record's text.
        if (version > 1.020007)
        {
            this.type = HelperClasses.NSFileParser.ParseLong(ref pos, fileText);
            this.displayImage = HelperClasses.NSFileParser.ParseBool(ref pos, fileText);
        }
        else
        {
            this.type = 10;
            this.displayImage = true;
        }
    }

    /// <summary>
    /// All seven fields are always written, so the output follows the newer layout whatever version
    /// was parsed.
    /// </summary>
    public void WriteToNoteFile(TextWriter writer)
    {
        HelperClasses.NSFileWriter.WriteLong(this.offset, writer);
        HelperClasses.NSFileWriter.WriteDouble(this.zoom, writer);
        HelperClasses.NSFileWriter.WriteString(this.title, writer);
        HelperClasses.NSFileWriter.WriteString(this.savedFile, writer);
        HelperClasses.NSFileWriter.WriteString(this.originalFile, writer);
        HelperClasses.NSFileWriter.WriteLong(this.type, writer);
        HelperClasses.NSFileWriter.WriteBool(this.displayImage, writer);
    }
    #endregion Public Interface
};
}

//////////////////////////
// end namespace segment
}
