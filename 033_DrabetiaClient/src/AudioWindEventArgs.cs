/*
 * Event data holding a single direction flag, Forward, which the constructor sets and which stays
 * writable afterwards.
 */
using System;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Client;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client
{
    public class AudioWindEventArgs: EventArgs
    {
        public AudioWindEventArgs(bool forward)
        {
            this.Forward = forward;
        }

        public bool Forward { get; set; }
    }
}
