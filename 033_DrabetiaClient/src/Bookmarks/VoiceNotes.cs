/*
 * Plays a single WAV voice note and tells listeners when playback ends. StartPlaying reads the
 * file's length from its header, starts a SoundPlayer and enables a 200 ms timer. On each tick the
 * elapsed wall-clock time is compared with that length, and once it is exceeded StopPlaying(true)
 * raises StoppedPlaying and releases the player. The same header reader backs WaveFileSecs, which
 * formats the length for display. Playback state lives in the playing flag, the start time and the
 * player field, which the timer and the public methods share.
 */
using System;
using System.IO;
using System.Media;
using System.Runtime.InteropServices;
using DrabeTia.Libraries.Diagnostics;
using System.Windows.Forms;

namespace DrabeTia.Client.Bookmarks
{
    class VoiceNotes
    {
        const Int32 WAVE_HEADER_SIZE = 44;
        const Int32 MAX_MILLISECONDS = 120000;

        DateTime dtRecordPlayStart;
        SoundPlayer player;

        Timer tmrPlay;

        bool playing;
        int audioSeconds;

        string waveFilename = string.Empty;

        public VoiceNotes(string WaveFilename)
        {
            waveFilename = WaveFilename;

            tmrPlay = new Timer();
            tmrPlay.Interval = 200;
            tmrPlay.Tick += new EventHandler(tmrPlay_Tick);
            tmrPlay.Enabled = false;
        }

        ~VoiceNotes()
        {
            if (tmrPlay.Enabled)
            {
                tmrPlay.Enabled = false;
            }

            tmrPlay.Tick -= new EventHandler(tmrPlay_Tick);
        }

        /// <summary>
        /// SoundPlayer.Play returns at once and raises no event when the sound finishes, so the end
        /// of playback is detected here by time. Elapsed time is truncated to whole seconds, so
        /// with audioSeconds = 5 the stop happens on the first tick at or after 6.0 seconds.
        /// </summary>
        void tmrPlay_Tick(object sender, EventArgs e)
        {
            int timePlaying = (int)((DateTime.Now - dtRecordPlayStart).TotalMilliseconds / 1000.0);

            if (timePlaying > audioSeconds)
            {
                Logger.Debug("Voice file play timed out");
                StopPlaying(true);
            }
        }

        public void StartPlaying()
        {
            Logger.Debug("StartPlaying waveFilename=" + waveFilename);

            // A second StartPlaying stops the current sound quietly, without raising
            // StoppedPlaying, before it starts again.
            if (playing)
            {
                StopPlaying(false);
            }

            if (File.Exists(waveFilename))
            {
                Logger.Debug("StartPlaying start play");

                audioSeconds = WaveFileSeconds(waveFilename, false);
                dtRecordPlayStart = DateTime.Now;
                tmrPlay.Enabled = true;

                playing = true;

                player = new SoundPlayer(waveFilename);
                player.Play();

            }
            else
            {
                // A missing file raises StoppedPlaying straight away, so listeners leave their
                // playing state as if the note had finished.
                StopPlaying(true);
            }

            Logger.Debug("StartPlaying exit");
        }

        public void StopPlaying(bool sendEvent)
        {
            Logger.Debug("StopPlaying sendEvent=" + sendEvent.ToString());

            // The event fires before the timer is disabled and the player is released.
            if (sendEvent)
                StoppedPlaying(this, new EventArgs());

            tmrPlay.Enabled = false;
            playing = false;

            if (player != null)
            {
                player.Stop();
                player.Dispose();
                player = null;
            }

            Logger.Debug("StopPlaying exit");
        }

        public string WaveFileSecs()
        {
            int iSecs1 = WaveFileSeconds(waveFilename, false);

            Logger.Debug("WaveFileSecs waveFilename=" + waveFilename + " secs=" + iSecs1);


            // A missing or unreadable file yields 0 from WaveFileSeconds, so the caller gets an
            // empty string instead of 0:00:00.
            if (iSecs1 <= 0)
                return string.Empty;
            return Secs_to_HHMMSS(iSecs1);
        }

        public struct WAVEHEADER
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] ChunkId;
            public Int32 ChunkSize;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] Format;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] SubChunk1Id;
            public Int32 SubChunk1Size;
            public Int16 AudioFormat;
            public Int16 NumChannels;
            public Int32 SampleRate;
            public Int32 ByteRate;
            public Int16 BlockAlign;
            public Int16 BitsPerSample;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] SubChunk2Id;
            public Int32 SubChunk2Size;
        }

        /// <summary>
        /// Reads the canonical RIFF/WAVE header field by field and returns the data chunk size
        /// divided by the byte rate. For example, 882000 data bytes at 176400 bytes per second
        /// gives 5 seconds, or 5000 when milliseconds is true. Any exception, such as a file
        /// shorter than the header or a zero ByteRate, is logged and turned into 0, and a missing
        /// file also returns 0.
        /// </summary>
        private Int32 WaveFileSeconds(string waveFilename, bool milliseconds = false)
        {
            if (!File.Exists(waveFilename))
            {
                return 0;
            }

            try
            {
                WAVEHEADER wavHdr = new WAVEHEADER();

                // FileShare.ReadWrite lets the header be read while another handle has the file
                // open for writing.
                using (FileStream fsSource = new FileStream(waveFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {

                    fsSource.Seek(0, SeekOrigin.Begin);

                    using (BinaryReader binaryReader = new BinaryReader(fsSource))
                    {

                        wavHdr.ChunkId = binaryReader.ReadBytes(4);
                        wavHdr.ChunkSize = binaryReader.ReadInt32();
                        wavHdr.Format = binaryReader.ReadBytes(4);

                        wavHdr.SubChunk1Id = binaryReader.ReadBytes(4);
                        wavHdr.SubChunk1Size = binaryReader.ReadInt32();
                        wavHdr.AudioFormat = binaryReader.ReadInt16();
                        wavHdr.NumChannels = binaryReader.ReadInt16();
                        wavHdr.SampleRate = binaryReader.ReadInt32();
                        wavHdr.ByteRate = binaryReader.ReadInt32();
                        wavHdr.BlockAlign = binaryReader.ReadInt16();
                        wavHdr.BitsPerSample = binaryReader.ReadInt16();

                        // For a non-PCM format with a 20-byte format chunk, four extra bytes
                        // follow the 16 standard bytes. They are read and discarded so that the
                        // next read lands on the data chunk id.
                        if (wavHdr.AudioFormat != 1 && wavHdr.SubChunk1Size == 20)
                        {
                            Int16 temp = binaryReader.ReadInt16();
                            Int16 extra = binaryReader.ReadInt16();
                        }

                        wavHdr.SubChunk2Id = binaryReader.ReadBytes(4);
                        wavHdr.SubChunk2Size = binaryReader.ReadInt32();

                        //Return either seconds or milliseconds
                        if (milliseconds)
                            return wavHdr.SubChunk2Size * 1000 / wavHdr.ByteRate;
                        else
                            return wavHdr.SubChunk2Size / wavHdr.ByteRate;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("WaveFileSeconds error=" + ex);
            }

            return 0;

        }


        /// <summary>
        /// Splits a count of seconds into hours, minutes and seconds by integer division: 3725
        /// gives 1 hour, 2 minutes and 5 seconds, formatted as 1:02:05. Negative input is treated
        /// as 0. Hours use at least one digit and grow as needed.
        /// </summary>
        private string Secs_to_HHMMSS(Int32 No_Secs)
        {
            string returnString = string.Empty;

            int hours = 0;
            int minutes = 0;
            int seconds = 0;

            try {
                if (No_Secs < 0) {
                    No_Secs = 0;
                }

                hours = Convert.ToInt32(Convert.ToInt32(No_Secs) / 3600);
                minutes = Convert.ToInt32(Convert.ToInt32(No_Secs - (hours * 3600)) / 60);
                seconds = Convert.ToInt32(No_Secs - ((hours * 3600) + (minutes * 60)));
                returnString = hours.ToString("D1") + ":" + minutes.ToString("D2") + ":" + seconds.ToString("D2");

            }
            catch
            {
            }

            return returnString;
        }

        /// <summary>
        /// Raised by StopPlaying(true), whether the stop comes from the timer, a missing file or a
        /// caller.
        /// </summary>
        public event PlayStateChangedEventHandler StoppedPlaying;

        public delegate void PlayStateChangedEventHandler(Object sender, EventArgs e);

    }
}
