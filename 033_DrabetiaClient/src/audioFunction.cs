namespace DrabeTia.Client
{
    /// <summary>
    /// The requests TypistCurrentJob.AudioMethods carries out on the job's audio. The names the
    /// playbar (vo…), the properties view (WS_AUDIO_…), the bookmarks (t…) and the integration API
    /// (audio…) use for one of these requests are that request's value; the integration API's
    /// queries that need no audio action (position, length, complete, skip, stop typing) and the
    /// playbar's stand-by only stop a wind, as every request does first.
    /// </summary>
    public enum audioFunction
    {
        Clear = 1,
        Cut = 2,
        MarkStart = 3,
        MarkEnd = 4,
        Paste = 5,

        GotoAudioBookmark = 6,
        WS_AUDIO_BOOKMARK_SET_POSN = GotoAudioBookmark,

        AddBookmark = 7,
        voAddBookmark = AddBookmark,
        WS_AUDIO_BOOKMARK_ADD = AddBookmark,

        EditSelectedBookmark = 8,
        voEditBookmark = EditSelectedBookmark,
        WS_AUDIO_BOOKMARK_EDIT = EditSelectedBookmark,

        NextBookmark = 9,
        voNextBookmark = NextBookmark,

        PreviousBookmark = 10,
        voPreviousBookmark = PreviousBookmark,

        DeleteBookmark = 11,
        voRemoveBookmark = DeleteBookmark,
        WS_AUDIO_BOOKMARK_DELETE = DeleteBookmark,

        DeleteAllBookmarks = 12,
        voRemoveAllBookmarks = DeleteAllBookmarks,

        PlayStart = 13,
        voPlay = PlayStart,
        WS_AUDIO_BOOKMARK_PLAY = PlayStart,
        tPlaySetStop = PlayStart,

        PlayStop = 14,
        voPause = PlayStop,
        WS_AUDIO_STOP = PlayStop,
        tStop = PlayStop,
        audioPause = PlayStop,

        WindForward = 15,
        voForward = WindForward,

        WindBackwards = 16,
        voRewind = WindBackwards,
        audioRewind = WindBackwards,

        BeginningOfAudio = 17,
        voGotoStart = BeginningOfAudio,

        EndOfFile = 18,
        voGotoEnd = EndOfFile,

        /// <summary>A slider position from 0 to 10000.</summary>
        Position = 19,
        voPosition = Position,
        audioSeekMs = Position,

        /// <summary>A position in seconds.</summary>
        GotoAudioPosition = 20,

        /// <summary>Sets the volume to the value given (0 to 10).</summary>
        VolumePlus = 21,
        voVolume = VolumePlus,
        VolumeMinus = 22,

        Speed = 23,

        voStandBy = 24,
        audioKillWind = 25,
        audioStopTyping = 26,
        audioAudioPosition = 27,
        audioGetAudioLength = 28,
        audioComplete = 29,
        audioSkipBack = 30,
        audioSkipForward = 31
    }
}
