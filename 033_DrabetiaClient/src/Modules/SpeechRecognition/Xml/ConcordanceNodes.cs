using System;

namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    /// <summary>
    /// One piece of the rendered text of a speech-recognition result, in document order: a word,
    /// a transformation of words, or the spacing, breaks and punctuation between them.
    /// </summary>
    internal abstract class ConcordanceNode
    {
        protected ConcordanceNode(ConcordanceNodeType nodeType, String value)
        {
            NodeType = nodeType;
            Value = value;
        }

        public ConcordanceNodeType NodeType { get; private set; }

        /// <summary>The text this node puts into the document.</summary>
        public String Value { get; private set; }
    }

    /// <summary>A recognised word with the audio it was heard in (seconds) and its confidence.</summary>
    internal class WordNode : ConcordanceNode
    {
        public WordNode(String value, double start, double end, int confidence)
            : base(ConcordanceNodeType.Word, value)
        {
            Start = start;
            End = end;
            Confidence = confidence;
        }

        public double Start { get; private set; }
        public double End { get; private set; }
        public int Confidence { get; private set; }
    }

    /// <summary>Words the recogniser rewrote (capitals, numbers, fillers): the output text over the words' audio.</summary>
    internal class TransformationNode : ConcordanceNode
    {
        public TransformationNode(String value, TransformationType transformationType, double start, double end)
            : base(ConcordanceNodeType.Transformation, value)
        {
            TransformationType = transformationType;
            Start = start;
            End = end;
        }

        public TransformationType TransformationType { get; private set; }
        public double Start { get; private set; }
        public double End { get; private set; }
    }

    internal class SpaceNode : ConcordanceNode
    {
        public SpaceNode(String value)
            : base(ConcordanceNodeType.Spaces, value)
        {
        }
    }

    internal class TabNode : ConcordanceNode
    {
        public TabNode(String value)
            : base(ConcordanceNodeType.Tabs, value)
        {
        }
    }

    /// <summary>Text put in where nothing was said.</summary>
    internal class NoSpeechNode : ConcordanceNode
    {
        public NoSpeechNode(String value)
            : base(ConcordanceNodeType.NoSpeech, value)
        {
        }
    }

    /// <summary>Punctuation the recogniser added.</summary>
    internal class AutoPunctuationNode : ConcordanceNode
    {
        public AutoPunctuationNode(String value)
            : base(ConcordanceNodeType.AutoPunctuation, value)
        {
        }
    }
}
