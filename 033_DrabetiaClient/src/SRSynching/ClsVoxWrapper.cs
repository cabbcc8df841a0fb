/*
 * Adapts the WSVox engine to BaseAudioMethods. Most members forward straight to the engine, and
 * the play, pause and wind overrides call base afterwards so that AudioState follows. Positions
 * change units here. Length and Position come back as whole seconds after dividing engine units by
 * 4000. Reposition takes milliseconds, clamps them to the file and multiplies by 4 before passing
 * them to the engine, then raises ClsVoxPositionChangedEvent. Dispose releases the engine when it
 * is a COM object.
 */
using System;
using DrabeTia.Libraries.Diagnostics;
using MelteMex;
using System.Runtime.InteropServices;

namespace DrabeTia.Client.SRSynching
{

    class ClsVoxWrapper : BaseAudioMethods
    {
        /// <summary>
        /// The event accessors cast the engine to its event interface and attach or detach handlers
        /// there, so subscribers hook the engine's own event and this class stores no handler.
        /// </summary>
        internal event _IWSVoxEvents_NotifyEventHandler notify
        {
            add
            {
                ((_IWSVoxEvents_Event)clsVox).Notify
                    += value;
            }
            remove
            {
                ((_IWSVoxEvents_Event)clsVox).Notify
                    -= value;
            }
        }

        internal event _IWSVoxEvents_PositionChangedEventHandler positionChanged
        {
            add
            {
                ((_IWSVoxEvents_Event)clsVox).PositionChanged
                    += value;
            }
            remove
            {
                ((_IWSVoxEvents_Event)clsVox).PositionChanged
                    -= value;
            }
        }

        public delegate void ClsVoxPositionChangedEventHandler(Object sender);

        internal event ClsVoxPositionChangedEventHandler ClsVoxPositionChangedEvent;

        protected virtual void OnPositionChangedEvent()
        {
            if (ClsVoxPositionChangedEvent != null)
            {
                ClsVoxPositionChangedEvent(this);
            }
        }

        readonly WSVox clsVox;

        internal override int Length
        {
            get
            {
                // Rounded to the nearest whole second, with halves going away from zero: 10000
                // engine units is 2.5 seconds, reported as 3.
                return GetSecondsFromVoxBytes(clsVox.Length);
            }
        }

        internal override int Position
        {
            get
            {
                // The engine position is scaled by 1000 before the same division by 4000 and the
                // same rounding.
                return GetSecondsFromVoxBytes(clsVox.Position * 1000.0);
            }
        }

        internal override int Mode
        {
            get
            {
                return clsVox.Mode;
            }
        }

        internal override void PlayStart(int jobLength, int playbackSpeed)
        {
            clsVox.Play((short)playbackSpeed);
            base.PlayStart(jobLength, playbackSpeed);
        }

        internal override void PlayPause()
        {
            clsVox.Stop();
            base.PlayPause();
        }

        internal override void PlayUserField(int field)
        {
            clsVox.PlayUserField((short)field);
            base.PlayUserField(field);
        }

        internal override void Close(CloseFlag closeFlag)
        {
            clsVox.Close(closeFlag);
        }

        /// <summary>
        /// base.Open only sets the stopped state; the caller gets the engine's result.
        /// </summary>
        internal override int Open(string filePath)
        {
            base.Open(filePath);
            return clsVox.Open(filePath, 1, 1);
        }

        internal ClsVoxWrapper(WSVox clsVox)
        {
            this.clsVox = clsVox;
        }

        internal override void BlockClear()
        {
            clsVox.BlockClear();
        }

        internal override void BlockCut()
        {
            clsVox.BlockDelete();
        }

        internal override void BlockMarkStart()
        {
            clsVox.BlockMark(BlockMarkFlag.wsBlockStart);
        }

        internal override void BlockMarkEnd()
        {
            clsVox.BlockMark(BlockMarkFlag.wsBlockEnd);
        }

        internal override int BookmarkFirst
        {
            get
            {
                return clsVox.BookMarkFirst;
            }
        }

        internal override void BlockPaste()
        {
            clsVox.BlockInsert();
        }

        internal override void BookmarkSet()
        {
            clsVox.BookMarkSet();
        }

        internal override int GetNextBookmarkInHeader(int bookmarkId)
        {
            return clsVox.get_BookMarkNext(bookmarkId);
        }

        internal override void BookmarksClear()
        {
            clsVox.BookMarksClear();
        }

        /// <summary>
        /// The indexer gives a header id for the bookmark number, with -1 meaning none. Otherwise
        /// the result is that header's relative position plus the bookmark's own offset, so a
        /// header at 1200 with an offset of 300 gives 1500.
        /// </summary>
        internal override int GetBookmarkOffsetById(int bookmarkNumber)
        {
            int headerId = clsVox[bookmarkNumber];

            if (headerId == -1) {
                return -1;
            }

            int headerPos = clsVox.get_BookMarkRelPos(headerId);

            int offset = clsVox.get_BookMarkOffset(bookmarkNumber);

            return offset + headerPos;
        }


        internal override void Forward()
        {
            Reposition(Position + 500);
            base.Forward();
        }

        /// <summary>
        /// Reposition clamps the new position, so stepping back near the start lands on zero rather
        /// than on a negative value.
        /// </summary>
        internal override void Rewind()
        {
            Reposition(Position - 500);
            base.Rewind();
        }

        internal override void BeginningOfFile()
        {
            Reposition(0);
        }

        internal override void EndOfFile(int jobLength)
        {
            // jobLength is taken as seconds, and Reposition clamps anything past Length to the end
            // of the file.
            Reposition(jobLength * 1000);
        }

        /// <summary>
        /// sliderValue is in seconds. While playing, the engine is stopped, moved and started again
        /// at the given speed, so playback continues from the new point. When not playing, only the
        /// position changes.
        /// </summary>
        internal override void PositionAbsolute(int sliderValue, int playbackSpeed)
        {
            if (IsPlaying())
            {
                clsVox.Stop();
                Reposition(sliderValue * 1000);
                clsVox.Play((short)playbackSpeed);
            }
            else
            {
                Reposition(sliderValue * 1000);
            }
        }

        internal override int Volume
        {
            get
            {
                return clsVox.Volume;
            }
            set
            {
                // Scaled by 6553 before it reaches the engine, so a value of 10 becomes 65530.
                clsVox.Volume = value * 6553;
            }
        }

        /// <summary>
        /// Speed is applied by stopping and calling Play again with the new value, so this also
        /// starts playback if it was stopped.
        /// </summary>
        internal override void Speed(int playbackSpeed)
        {
            clsVox.Stop();
            System.Threading.Thread.Sleep(50);   //Give the audio hardware time to do its stuff
            clsVox.Play((short)playbackSpeed);
        }

        /// <summary>
        /// Clamps the target to between 0 and Length seconds, in milliseconds, then converts it at
        /// 4 engine units per millisecond. With Length 60, a request of 75000 becomes 60000 and is
        /// sent as 240000, and a request of -500 becomes 0.
        /// </summary>
        internal override void Reposition(double newPositionMilliseconds)
        {
            if ((newPositionMilliseconds / 1000) > Length)
            {
                newPositionMilliseconds = Length * 1000;
            }

            if (newPositionMilliseconds < 0)
            {
                newPositionMilliseconds = 0;
            }

            double voxPos = (newPositionMilliseconds * (4000.0 / 1000));

            clsVox.Reposition((int)voxPos);

            OnPositionChangedEvent();   //Used to update the posn of the bookmarks
        }

        internal override int AverageBytesPerSec
        {
            get
            {
                return clsVox.AverageBytesPerSec;
            }
        }

        internal override bool SupportsBookmarks
        {
            get
            {
                return true;
            }
        }

        internal override bool SupportsVolumeChange
        {
            get
            {
                return true;
            }
        }

        internal override bool HasEmbeddedAudio
        {
            get
            {
                return true;
            }
        }

        internal override bool SupportsFastForwardAndRewind
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 6000 units is 1.5 seconds, returned as 2 when rounding and as 1 when not. Every caller
        /// here uses the rounding default.
        /// </summary>
        int GetSecondsFromVoxBytes(double voxBytes, bool round = true)
        {

            double seconds = ((double)voxBytes / (double)4000);

            if (round)
            {
                return (int)Math.Round(seconds, MidpointRounding.AwayFromZero);
            }
            else
            {
                return (int)seconds;
            }
        }

        public override void Dispose()
        {
            Logger.Debug("ClsVoxWrapper Dispose(1)");
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        void Dispose(bool disposing)
        {
            Logger.Debug("ClsVoxWrapper Dispose(2)");
            // Runs from both Dispose and the finalizer; SuppressFinalize in Dispose stops a second
            // release.
            // The engine's stand-in (stubs/MelteMex) is a managed object, not a COM one.
            if (Marshal.IsComObject(clsVox))
                Marshal.FinalReleaseComObject(clsVox);
        }

        /// <summary>
        /// Runs only if Dispose was never called.
        /// </summary>
        ~ClsVoxWrapper()
        {
            Logger.Debug("ClsVoxWrapper Dispose(3)");
            Dispose(false);
        }

    }



}
