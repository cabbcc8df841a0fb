/*
 * Lists the keys under which ApplicationCommands stores one playbar command instance each; the
 * order of the members plays no part in that lookup.
 */
namespace DrabeTia.Client.Commands.Playbar
{
    internal enum AppCommand
    {
        GotoEnd,
        GotoStart,
        JobComplete,
        JobIncomplete, 
        SaveReject, 
        NextBookmark, 
        PreviousBookmark, 
        AddBookmark, 
        RemoveBookmark, 
        RemoveAllBookmarks, 
        EditBookmark,
        NextJob,
        Play,
        Forward,
        Rewind
    }
}
