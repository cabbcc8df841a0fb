/*
 * Simple data types for recognised words: per-word recognition data, event data for a clicked word
 * with its audio range, and an id-to-text pair.
 */
using System;
using DrabeTia.Client.Modules.SpeechRecognition.Document;

namespace DrabeTia.Client.Modules.SpeechRecognition.Models
{
    public class Word
    {
        public int Utterance { get; set; }

        public int Id { get; set; }

        /// <summary>
        /// Start and End are float, while the click event arguments take double; a float converts
        /// to double implicitly and without loss.
        /// </summary>
        public float Start { get; set; }

        public float End { get; set; }

        public int Confidence { get; set; }

        public string Token { get; set; }
    }

    public class WordClickedEventArgs : EventArgs
    {
        /// <summary>
        /// Only stores the id and the two audio positions as given; it does not check that start
        /// comes before end.
        /// </summary>
        public WordClickedEventArgs(int id, double start, double end)
        {
            Id = id;
            AudioStartPosition = start;
            AudioEndPosition = end;
        }

        public int Id { get; set; }
        public double AudioStartPosition { get; set; }
        public double AudioEndPosition { get; set; }
    }

    internal class WordReference
    {
        public WordReference(int id, string value)
        {
            Id = id;
            Value = value;
        }

        public int Id { get; set; }
        public string Value { get; set; }
    }
}
