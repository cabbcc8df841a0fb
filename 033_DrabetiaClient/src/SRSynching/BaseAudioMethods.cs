/*
 * Base class for the audio engine wrappers used in synchronising. It keeps a shared AudioState
 * that the Is… queries read. The virtual play, pause, open and wind methods and WindStop set this
 * state, and overrides that call base keep it in step with the engine. Operations that every
 * engine must provide are abstract. Bookmark members have virtual defaults that do nothing or
 * return -1, for engines without bookmarks.
 */
using MelteMex;
using System;

namespace DrabeTia.Client.SRSynching
{
    abstract class BaseAudioMethods : IDisposable
    {
        /// <summary>
        /// Written by the virtual methods and WindStop here, and read by the Is… queries.
        /// </summary>
        internal AudioStates AudioState;
        abstract internal void Close(CloseFlag closeFlag);
        
        abstract internal void BlockClear();

        abstract internal void BlockCut();

        abstract internal void BlockMarkStart();

        abstract internal void BlockMarkEnd();

        abstract internal void BlockPaste();

        abstract internal void BeginningOfFile();

        abstract internal void EndOfFile(int jobLength);

        abstract internal void PositionAbsolute(int sliderValue, int playbackSpeed);

        abstract internal void Speed(int playbackSpeed);

        abstract internal void Reposition(double newPositionMillisecs);

        virtual internal void PlayStart(int jobLength, int playbackSpeed)
        {
            AudioState = AudioStates.playing;
        }

        virtual internal void PlayPause()
        {
            AudioState = AudioStates.stopped;
        }
        virtual internal void PlayUserField(int field)
        {
            AudioState = AudioStates.playing;
        }

        /// <summary>
        /// Resets the state to stopped and returns 0. An override returns the engine's own result
        /// instead.
        /// </summary>
        virtual internal int Open(string filePath)
        {
            AudioState = AudioStates.stopped;
            return 0;
        }

        virtual internal void BookmarkSet()
        {

        }

        virtual internal void BookmarksClear()
        {
        }

        /// <summary>
        /// Here -1 means no bookmark, which lets callers treat an engine without bookmark support
        /// like one with no bookmarks set.
        /// </summary>
        virtual internal int GetNextBookmarkInHeader(int bookmarkId)
        {
            return -1;
        }

        virtual internal int GetBookmarkOffsetById(int bookmarkId)
        {
            return -1;
        }

        virtual internal int BookmarkFirst
        {
            get
            {
                return -1;
            }
        }

        abstract internal int Volume { get; set; }

        abstract internal int Length { get; }

        abstract internal int Position { get; }

        abstract internal int Mode { get; }

        abstract internal int AverageBytesPerSec { get; }

        abstract internal bool SupportsBookmarks { get; }

        abstract internal bool SupportsVolumeChange { get; }

        abstract internal bool HasEmbeddedAudio { get; }

        abstract internal bool SupportsFastForwardAndRewind { get; }


        virtual internal void Forward()
        {
            AudioState = AudioStates.winding;
        }

        virtual internal void Rewind()
        {
            AudioState = AudioStates.winding;
        }

        /// <summary>
        /// Not virtual, because ending a wind only changes the state and makes no engine call.
        /// </summary>
        internal void WindStop()
        {
            AudioState = AudioStates.stopped;
        }

        internal bool IsPlaying()
        {
            return AudioState == AudioStates.playing;
        }

        internal bool IsInitialised()
        {
            return AudioState != AudioStates.Uninitialised;
        }

        internal bool IsStopped()
        {
            return AudioState == AudioStates.stopped;
        }

        internal bool IsWinding()
        {
            return AudioState == AudioStates.winding;
        }

        abstract public void Dispose();

        protected internal BaseAudioMethods()
        {
        }
    }
}
