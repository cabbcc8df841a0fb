/*
 * Holds one shared instance of each playbar command, keyed by AppCommand, plus the PlaybarJob
 * those commands act on. Every command reads the job through the static PlaybarJob property, so
 * setting it here points all of them at the active job; until it is set, their CanExecute returns
 * false. The dictionary is built first and the public fields then read from it, so each public
 * field refers to the same object as its dictionary entry. ForwardPlaybarCommand, declared
 * alongside, moves the current job forward.
 */
using System.Collections.Generic;

using Drabetia.Dictation.Core.Commands;

namespace DrabeTia.Client.Commands.Playbar
{
    public static class ApplicationCommands
    {
        /// <summary>
        /// All commands share this through PlaybarCommandBase.PlaybarJob; null means no job, which
        /// makes every command's CanExecute return false.
        /// </summary>
        public static PlaybarJob PlaybarJob { get; set; }

        /// <summary>
        /// Static field initializers run in textual order, so this dictionary must stay above the
        /// fields below that index into it; placed after them, it would still be null when they
        /// read it, and type initialization would fail.
        /// </summary>
        internal static readonly IDictionary<AppCommand, CommandBase> Commands = new Dictionary<AppCommand, CommandBase>
        {
                    { AppCommand.GotoEnd,               new GotoEndPlaybarCommand() },
                    { AppCommand.GotoStart,             new GotoStartPlaybarCommand() },
                    { AppCommand.JobComplete,           new JobCompletePlaybarCommand() },
                    { AppCommand.JobIncomplete,         new JobIncompletePlaybarCommand() },
                    { AppCommand.SaveReject,            new SaveRejectPlaybarCommand() },
                    { AppCommand.NextBookmark,          new NextBookmarkPlaybarCommand() },
                    { AppCommand.PreviousBookmark,      new PreviousBookmarkPlaybarCommand() },
                    { AppCommand.AddBookmark,           new AddBookmarkPlaybarCommand() },
                    { AppCommand.RemoveBookmark,        new RemoveBookmarkPlaybarCommand() },
                    { AppCommand.RemoveAllBookmarks,    new RemoveAllBookmarksPlaybarCommand() },
                    { AppCommand.EditBookmark,          new EditBookmarkPlaybarCommand() },
                    { AppCommand.NextJob,               new NextJobCommand() },
                    { AppCommand.Play,                  new PlayPlaybarCommand() },
                    { AppCommand.Rewind,                new RewindPlaybarCommand() },
                    { AppCommand.Forward,               new ForwardPlaybarCommand() }
        };

        /// <summary>
        /// Each field is looked up once when the type is initialized; a key missing from the
        /// dictionary would throw KeyNotFoundException at that point.
        /// </summary>
        public static readonly CommandBase GotoEnd                 = Commands[AppCommand.GotoEnd];
        public static readonly CommandBase GotoStart               = Commands[AppCommand.GotoStart];
        public static readonly CommandBase JobComplete             = Commands[AppCommand.JobComplete];
        public static readonly CommandBase JobIncomplete           = Commands[AppCommand.JobIncomplete];
        public static readonly CommandBase SaveReject              = Commands[AppCommand.SaveReject];
        public static readonly CommandBase NextBookmark            = Commands[AppCommand.NextBookmark];
        public static readonly CommandBase PreviousBookmark        = Commands[AppCommand.PreviousBookmark];
        public static readonly CommandBase AddBookmark             = Commands[AppCommand.AddBookmark];
        public static readonly CommandBase EditBookmark            = Commands[AppCommand.EditBookmark];
        public static readonly CommandBase RemoveBookmark          = Commands[AppCommand.RemoveBookmark];
        public static readonly CommandBase RemoveAllBookmarks      = Commands[AppCommand.RemoveAllBookmarks];
        public static readonly CommandBase NextJob                 = Commands[AppCommand.NextJob];
        public static readonly CommandBase Play                    = Commands[AppCommand.Play];
        public static readonly CommandBase Forward                 = Commands[AppCommand.Forward];
        public static readonly CommandBase Rewind                  = Commands[AppCommand.Rewind];
    }

    /// <summary>
    /// Playbar command that calls Forward on the current job once the CanExecute check in the base
    /// class passes.
    /// </summary>
    public class ForwardPlaybarCommand : PlaybarCommandBase
    {
        protected override void InnerExecute()
        {
            PlaybarJob.Forward();
        }
    }
}
