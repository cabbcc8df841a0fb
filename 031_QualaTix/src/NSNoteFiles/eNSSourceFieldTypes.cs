namespace QualaTix.NSNoteFiles
{
    /// <summary>
    /// Kinds of source fields; a custom source field's Type holds one of these.
    /// </summary>
    enum eNSSourceFieldTypes
    {
        Publication
    }
}
