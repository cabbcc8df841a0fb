using System;
using System.Linq;
using DrabeTia.Client.Modules.SpeechRecognition.Xml;
using Xunit;

namespace jalviNor.Tests
{
    public class ConcordanceParserTests
    {
        // A recognition result: the words heard, and the text rendered from them.
        private const string RecognitionXml =
            "<SRT>" +
            "<RECOGNITION>" +
            "<UTT Id=\"1\" Start=\"0.5\" End=\"3.0\">" +
            "<WRD Id=\"1\" Start=\"0.5\" End=\"0.9\" C=\"91\">dear</WRD>" +
            "<WRD Id=\"2\" Start=\"0.9\" End=\"1.4\" C=\"84\">doctor</WRD>" +
            "<WRD Id=\"3\" Start=\"1.4\" End=\"1.8\" C=\"77\">smith</WRD>" +
            "<WRD Id=\"4\" Start=\"2.0\" End=\"2.4\" C=\"95\">thank</WRD>" +
            "<WRD Id=\"5\" Start=\"2.4\" End=\"3.0\" C=\"96\">you</WRD>" +
            "</UTT>" +
            "</RECOGNITION>" +
            "<RENDERING><BODY>" +
            "<TRN Type=\"IC\"><INP><REF WRD_Id=\"1\"/></INP><OUT>Dear</OUT></TRN>" +
            "<SPC> </SPC><REF WRD_Id=\"2\"/><SPC> </SPC>" +
            "<TRN Type=\"IC\"><INP><REF WRD_Id=\"3\"/></INP><OUT>Smith</OUT></TRN>" +
            "<AP>,</AP><NP/>" +
            "<TRN Type=\"IC\"><INP><REF WRD_Id=\"4\"/></INP><OUT>Thank</OUT></TRN>" +
            "<SPC> </SPC><REF WRD_Id=\"5\"/><AP>.</AP><TAB/><NOSPEECH>[end]</NOSPEECH>" +
            "</BODY></RENDERING>" +
            "</SRT>";

        [Fact]
        public void RenderedTextComesOutInDocumentOrder()
        {
            // The nodes come from the rendering, not the recognition: a bare word reference gives
            // the heard word ("doctor"), while a transformation gives its rendered output
            // ("Smith").
            var concordance = new ConcordanceParser().Parse(RecognitionXml, 0);

            string text = String.Concat(concordance.Nodes.Select(node => node.Value));

            // A paragraph mark renders as Environment.NewLine and a tab mark as a tab. Each space
            // and auto-punctuation element keeps its own text.
            Assert.Equal("Dear doctor Smith," + Environment.NewLine + "Thank you.\t[end]", text);
            Assert.Equal(
                "Transformation Spaces Word Spaces Transformation AutoPunctuation Paragraph " +
                "Transformation Spaces Word AutoPunctuation Tabs NoSpeech",
                String.Join(" ", concordance.Nodes.Select(node => node.NodeType)));
        }

        [Fact]
        public void WordsAndTransformationsCarryTheirAudioMovedByTheOffset()
        {
            // The offset is added to every time, so doctor's 0.9–1.4 becomes 10.9–11.4.
            var concordance = new ConcordanceParser().Parse(RecognitionXml, 10);

            var doctor = concordance.Nodes.OfType<WordNode>().First();
            Assert.Equal("doctor", doctor.Value);
            // Compared to 6 decimal places, since adding 10 to 0.9 in double need not give exactly
            // 10.9.
            Assert.Equal(10.9, doctor.Start, 6);
            Assert.Equal(11.4, doctor.End, 6);
            Assert.Equal(84, doctor.Confidence);

            // Index 1 is the second transformation. It takes the times of word 3, which it refers
            // to: 1.4–1.8 plus 10.
            var smith = concordance.Nodes.OfType<TransformationNode>().ElementAt(1);
            Assert.Equal("Smith", smith.Value);
            Assert.Equal(TransformationType.InitialCaps, smith.TransformationType);
            Assert.Equal(11.4, smith.Start, 6);
            Assert.Equal(11.8, smith.End, 6);
        }
    }
}
