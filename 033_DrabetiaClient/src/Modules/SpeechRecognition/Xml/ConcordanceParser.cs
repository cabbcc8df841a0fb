using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    /// <summary>
    /// Reads a speech-recognition result in the markup of Tags: the words heard (RECOGNITION: UTT
    /// utterances of WRD words with Id, Start, End in seconds and confidence C) and the text
    /// rendered from them (RENDERING/BODY: REF references to words by WRD_Id, TRN transformations
    /// with their INP words and OUT text, AP punctuation, SPC spaces, TAB tabs, NL new lines, NP new
    /// paragraphs, NOSPEECH text). The result is the rendered text as nodes in document order,
    /// the times moved by the offset given.
    /// </summary>
    internal class ConcordanceParser
    {
        private class HeardWord
        {
            public string Text;
            public double Start;
            public double End;
            public int Confidence;
        }

        /// <summary>
        /// Each Parse replaces these fields, so one instance can run only one parse at a time.
        /// </summary>
        private Dictionary<string, HeardWord> words;
        private List<ConcordanceNode> nodes;
        private double offset;

        public Concordance Parse(string xml, double audioStart)
        {
            var document = XDocument.Parse(xml);
            words = new Dictionary<string, HeardWord>();
            nodes = new List<ConcordanceNode>();
            offset = audioStart;

            // All heard words are read before the body, so a reference resolves wherever its word
            // stands in the document. When an Id repeats, the last word with it wins.
            foreach (var recognition in document.Descendants(Tags.Recognition))
            {
                foreach (var word in recognition.Descendants(Tags.Word))
                {
                    var id = (string)word.Attribute(Tags.Id);
                    if (id != null)
                    {
                        words[id] = ReadWord(word);
                    }
                }
            }

            // A BODY under RENDERING is preferred, and any BODY is used otherwise. With no BODY
            // the result has no nodes.
            var body = document.Descendants(Tags.Rendering).Descendants(Tags.Body).FirstOrDefault()
                       ?? document.Descendants(Tags.Body).FirstOrDefault();
            if (body != null)
            {
                VisitChildren(body);
            }

            return new Concordance(nodes);
        }

        private void VisitChildren(XElement parent)
        {
            foreach (var element in parent.Elements())
            {
                Visit(element);
            }
        }

        private void Visit(XElement element)
        {
            switch (element.Name.LocalName)
            {
                case Tags.WordReference:
                    var word = FindWord(element);
                    if (word != null)
                    {
                        // Text inside the REF overrides the heard word's text. A reference to an
                        // unknown Id yields no node.
                        var text = element.Value.Length > 0 ? element.Value : word.Text;
                        // Times are moved by the audio start: a word at 1.5 s with an audioStart
                        // of 10 gives 11.5.
                        nodes.Add(new WordNode(text, word.Start + offset, word.End + offset, word.Confidence));
                    }
                    break;
                case Tags.Word:
                    var heard = ReadWord(element);
                    nodes.Add(new WordNode(heard.Text, heard.Start + offset, heard.End + offset, heard.Confidence));
                    break;
                case Tags.Transformation:
                    nodes.Add(ReadTransformation(element));
                    break;
                case Tags.AutoPunctation:
                    nodes.Add(new AutoPunctuationNode(element.Value));
                    break;
                case Tags.Spaces:
                    // An empty SPC stands for one space, and an empty TAB for one tab.
                    nodes.Add(new SpaceNode(element.Value.Length > 0 ? element.Value : " "));
                    break;
                case Tags.Tabs:
                    nodes.Add(new TabNode(element.Value.Length > 0 ? element.Value : "\t"));
                    break;
                case Tags.NewLine:
                    // NL and NP both carry a new line and differ only in node type.
                    nodes.Add(new NewlineNode(Environment.NewLine));
                    break;
                case Tags.NewParagraph:
                    nodes.Add(new ParagraphNode(Environment.NewLine));
                    break;
                case Tags.NoSpeech:
                    nodes.Add(new NoSpeechNode(element.Value));
                    break;
                default:
                    // Utterances and other groupings: their content in order.
                    VisitChildren(element);
                    break;
            }
        }

        /// <summary>
        /// The output text over the audio of the input words (or the element's own Start and End).
        /// </summary>
        private TransformationNode ReadTransformation(XElement element)
        {
            var inputWords = element.Elements(Tags.Input).Descendants(Tags.WordReference)
                .Select(FindWord).Where(word => word != null).ToList();

            // Each time comes from the element's own attribute if it has one. Otherwise start is
            // the first input word's Start (0 with none) and end is the last input word's End
            // (start with none). Inputs at 2.0–2.4 and 2.5–3.1 give 2.0 to 3.1, before the offset
            // is added.
            double start = ReadTime(element.Attribute(Tags.Start), inputWords.Count > 0 ? inputWords.First().Start : 0);
            double end = ReadTime(element.Attribute(Tags.End), inputWords.Count > 0 ? inputWords.Last().End : start);

            var output = element.Element(Tags.Output);
            // With no OUT, the input words are joined by single spaces.
            var text = output != null ? output.Value : String.Join(" ", inputWords.Select(word => word.Text));

            return new TransformationNode(text, ReadTransformationType((string)element.Attribute(Tags.TransformationType)), start + offset, end + offset);
        }

        private static TransformationType ReadTransformationType(string code)
        {
            switch (code)
            {
                // A missing type reads as None, and an unrecognised one as Unknown.
                case null:
                    return TransformationType.None;
                case Tags.TransformationTypeInitialCaps:
                    return TransformationType.InitialCaps;
                case Tags.TransformationTypeNumberFormat:
                    return TransformationType.NumberFormat;
                case Tags.TransformationTypePauseFiller:
                    return TransformationType.PauseFiller;
                case Tags.TransformationTypeAlignReplace:
                    return TransformationType.AlignReplace;
                default:
                    return TransformationType.Unknown;
            }
        }

        private HeardWord FindWord(XElement reference)
        {
            var id = (string)reference.Attribute(Tags.WordReferenceAttribute);
            HeardWord word;
            return id != null && words.TryGetValue(id, out word) ? word : null;
        }

        private static HeardWord ReadWord(XElement word)
        {
            var token = (string)word.Attribute(Tags.SpeechRecognitionToken);
            return new HeardWord
            {
                Text = word.Value.Length > 0 ? word.Value : token ?? String.Empty,
                Start = ReadTime(word.Attribute(Tags.Start), 0),
                End = ReadTime(word.Attribute(Tags.End), 0),
                Confidence = (int)ReadTime(word.Attribute(Tags.Confidence), 0)
            };
        }

        private static double ReadTime(XAttribute attribute, double missing)
        {
            double value;
            // The invariant culture makes "1.5" read the same under any locale. A missing or
            // unparsable value gives the default.
            if (attribute != null && Double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return missing;
        }
    }

    /// <summary>A parsed speech-recognition result: its rendered text as nodes in document order.</summary>
    internal class Concordance
    {
        public Concordance(IList<ConcordanceNode> nodes)
        {
            Nodes = nodes;
        }

        public IList<ConcordanceNode> Nodes { get; private set; }
    }
}
