namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Defines the bookmarks (or named bookmarks) available.
    /// </summary>
    public enum BookmarkNames
    {
        /// <summary>
        /// Names of bookmarks a workflow resumes on.
        /// </summary>
        DoAction,
        Refresh
    }
}
