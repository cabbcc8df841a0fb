/*
 * Defines a cloneable bookmark with a read-only Id, a play state and its index, text, a position
 * in three forms, attached files and a voice note, plus the two-member PlayState enum.
 */
using System;
using System.Collections.Generic;

namespace Drabetia.Client.Bookmarks.Models
{
    public interface IJobBookmark : ICloneable
    {
        int Id { get; }
        PlayState PlayState { get; set; }
        int PlayStateIndex { get; set; }
        string Text { get; set; }
        /// <summary>
        /// These three position properties are set separately, and the interface does not keep them
        /// consistent.
        /// </summary>
        long PositionSecs { get; set; }
        string Position { get; set; }
        long PositionMilliseconds { get; set; }
        List<string> AttachedFiles { get; set; }
        string VoiceNote { get; set; }
    }

    public enum PlayState { Play, Stop };
}
