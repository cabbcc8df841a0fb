// Stand-in for MelteMex.WSVox, the dictation audio engine (a COM renderer that plays, winds and edits
// Vox audio files and keeps bookmarks in their header), which can't be had. It plays nothing aloud:
// an open file's audio is held in memory and the play position advances with a timer at the
// engine's rate while playing (positions and lengths are in Vox bytes, 4000 a second), reaching the
// end stops it and raises Notify 203. Blocks can be marked, cut and pasted; bookmarks are set at
// the play position. Close with wsUpdate writes the audio and the bookmarks back into the file.
// File layout (the Vox header of the dictation libraries): a header of 10748 bytes, then the audio;
// the stand-in keeps its bookmarks in the header's free space at 10100 (count, then positions,
// int32 little-endian).
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace MelteMex
{
    public class WSVox : _IWSVoxEvents_Event
    {
        public const int HeaderLength = 10748;
        public const int BytesPerSecond = 4000;
        private const int BookmarksOffset = 10100;
        private const int MaximumBookmarks = 100;
        private const int TickMilliseconds = 100;
        private const int EndOfAudioNotice = 203;

        private readonly object sync = new object();
        private readonly SynchronizationContext eventContext;
        private readonly List<int> bookmarks = new List<int>();
        private Timer playTimer;
        private string fileName;
        private byte[] header;
        private byte[] audio;
        private byte[] clipboard = new byte[0];
        private int position;
        private int blockStart = -1;
        private int blockEnd = -1;
        private bool playing;

        public event _IWSVoxEvents_NotifyEventHandler Notify;
        public event _IWSVoxEvents_PositionChangedEventHandler PositionChanged;

        public WSVox()
        {
            // The events come on the thread that made the engine (the client's window thread), as
            // the COM object's event thread hands them there.
            eventContext = SynchronizationContext.Current;
        }

        public AuthorOrTypist AuthorOrTypist { get; set; }

        /// <summary>Non-zero: the engine raises Notify.</summary>
        public int EnableNotify { get; set; }

        public void StartEventThread()
        {
        }

        /// <summary>0 = no file open, 1 = open and stopped, 2 = playing.</summary>
        public int Mode
        {
            get
            {
                lock (sync)
                {
                    return audio == null ? 0 : playing ? 2 : 1;
                }
            }
        }

        public int Length
        {
            get
            {
                lock (sync)
                {
                    return audio == null ? 0 : audio.Length;
                }
            }
        }

        public int Position
        {
            get
            {
                lock (sync)
                {
                    return position;
                }
            }
        }

        public int AverageBytesPerSec
        {
            get { return BytesPerSecond; }
        }

        public int Volume { get; set; }

        /// <summary>Opens a Vox file; 0 when it could be read.</summary>
        public int Open(string path, int openMode, int shareMode)
        {
            lock (sync)
            {
                StopTimer();
                byte[] content;
                try
                {
                    content = File.ReadAllBytes(path);
                }
                catch (IOException)
                {
                    return 1;
                }
                catch (UnauthorizedAccessException)
                {
                    return 1;
                }
                if (content.Length < HeaderLength)
                {
                    return 2;
                }
                fileName = path;
                header = new byte[HeaderLength];
                Array.Copy(content, header, HeaderLength);
                audio = new byte[content.Length - HeaderLength];
                Array.Copy(content, HeaderLength, audio, 0, audio.Length);
                position = 0;
                blockStart = blockEnd = -1;
                ReadBookmarks();
                return 0;
            }
        }

        public void Close(CloseFlag flag)
        {
            lock (sync)
            {
                StopTimer();
                if (audio != null && flag == CloseFlag.wsUpdate)
                {
                    WriteBookmarks();
                    using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                    {
                        stream.Write(header, 0, header.Length);
                        stream.Write(audio, 0, audio.Length);
                    }
                }
                audio = null;
                header = null;
                fileName = null;
                position = 0;
                bookmarks.Clear();
            }
        }

        public void Play(short speed)
        {
            lock (sync)
            {
                if (audio == null || playing)
                {
                    return;
                }
                playing = true;
                playTimer = new Timer(OnTick, null, TickMilliseconds, TickMilliseconds);
            }
        }

        public void Stop()
        {
            lock (sync)
            {
                StopTimer();
            }
        }

        /// <summary>-1 and -2 open and close the engine's user fields; nothing to do here.</summary>
        public void PlayUserField(short field)
        {
        }

        public void Reposition(int newPosition)
        {
            lock (sync)
            {
                position = Math.Max(0, Math.Min(newPosition, Length));
            }
        }

        public void BlockMark(BlockMarkFlag flag)
        {
            lock (sync)
            {
                if (flag == BlockMarkFlag.wsBlockStart)
                    blockStart = position;
                else
                    blockEnd = position;
            }
        }

        public void BlockClear()
        {
            lock (sync)
            {
                blockStart = blockEnd = -1;
            }
        }

        /// <summary>Cuts the marked block out of the audio, keeping it for BlockInsert.</summary>
        public void BlockDelete()
        {
            lock (sync)
            {
                if (audio == null || blockStart < 0 || blockEnd < 0)
                {
                    return;
                }
                int start = Math.Min(blockStart, blockEnd);
                int end = Math.Min(Math.Max(blockStart, blockEnd), audio.Length);
                clipboard = new byte[end - start];
                Array.Copy(audio, start, clipboard, 0, clipboard.Length);
                var rest = new byte[audio.Length - clipboard.Length];
                Array.Copy(audio, 0, rest, 0, start);
                Array.Copy(audio, end, rest, start, audio.Length - end);
                audio = rest;
                position = start;
                blockStart = blockEnd = -1;
            }
        }

        /// <summary>Pastes the last cut block at the play position.</summary>
        public void BlockInsert()
        {
            lock (sync)
            {
                if (audio == null || clipboard.Length == 0)
                {
                    return;
                }
                var joined = new byte[audio.Length + clipboard.Length];
                Array.Copy(audio, 0, joined, 0, position);
                Array.Copy(clipboard, 0, joined, position, clipboard.Length);
                Array.Copy(audio, position, joined, position + clipboard.Length, audio.Length - position);
                audio = joined;
            }
        }

        /// <summary>Sets a bookmark at the play position.</summary>
        public void BookMarkSet()
        {
            lock (sync)
            {
                if (bookmarks.Count < MaximumBookmarks && !bookmarks.Contains(position))
                {
                    bookmarks.Add(position);
                }
            }
        }

        public void BookMarksClear()
        {
            lock (sync)
            {
                bookmarks.Clear();
            }
        }

        /// <summary>The first bookmark's header entry, -1 when there is none.</summary>
        public int BookMarkFirst
        {
            get
            {
                lock (sync)
                {
                    return bookmarks.Count > 0 ? 0 : -1;
                }
            }
        }

        /// <summary>The header entry after the one given, -1 after the last.</summary>
        public int get_BookMarkNext(int headerId)
        {
            lock (sync)
            {
                return headerId >= 0 && headerId + 1 < bookmarks.Count ? headerId + 1 : -1;
            }
        }

        /// <summary>The header entry of a bookmark, -1 when there is no such bookmark.</summary>
        public int this[int bookmarkNumber]
        {
            get
            {
                lock (sync)
                {
                    return bookmarkNumber >= 0 && bookmarkNumber < bookmarks.Count ? bookmarkNumber : -1;
                }
            }
        }

        /// <summary>The position a header entry stands at.</summary>
        public int get_BookMarkRelPos(int headerId)
        {
            lock (sync)
            {
                return headerId >= 0 && headerId < bookmarks.Count ? bookmarks[headerId] : -1;
            }
        }

        /// <summary>A bookmark's offset from its header entry's position (the stand-in keeps none).</summary>
        public int get_BookMarkOffset(int bookmarkNumber)
        {
            return 0;
        }

        private void OnTick(object state)
        {
            bool reachedEnd = false;
            lock (sync)
            {
                if (!playing || audio == null)
                {
                    return;
                }
                position = Math.Min(position + BytesPerSecond * TickMilliseconds / 1000, audio.Length);
                if (position >= audio.Length)
                {
                    StopTimer();
                    reachedEnd = true;
                }
            }

            Raise(() =>
            {
                var positionChanged = PositionChanged;
                if (positionChanged != null)
                    positionChanged(Volume);
                var notify = Notify;
                if (reachedEnd && EnableNotify != 0 && notify != null)
                    notify(EndOfAudioNotice);
            });
        }

        private void Raise(System.Action raise)
        {
            if (eventContext != null)
                eventContext.Post(_ => raise(), null);
            else
                raise();
        }

        private void StopTimer()
        {
            playing = false;
            if (playTimer != null)
            {
                playTimer.Dispose();
                playTimer = null;
            }
        }

        private void ReadBookmarks()
        {
            bookmarks.Clear();
            int count = BitConverter.ToInt32(header, BookmarksOffset);
            for (int i = 0; i < count && i < MaximumBookmarks; i++)
            {
                bookmarks.Add(BitConverter.ToInt32(header, BookmarksOffset + 4 + 4 * i));
            }
        }

        private void WriteBookmarks()
        {
            Array.Copy(BitConverter.GetBytes(bookmarks.Count), 0, header, BookmarksOffset, 4);
            for (int i = 0; i < MaximumBookmarks; i++)
            {
                int value = i < bookmarks.Count ? bookmarks[i] : 0;
                Array.Copy(BitConverter.GetBytes(value), 0, header, BookmarksOffset + 4 + 4 * i, 4);
            }
        }
    }
}
