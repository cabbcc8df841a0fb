/*
 * The kinds of node used by the speech recognition XML concordance, with None as the default zero
 * value.
 */
namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    public enum ConcordanceNodeType
    {
        None,
        Spaces,
        Paragraph,
        Tabs,
        Newlines,
        Word,
        NoSpeech,
        AutoPunctuation,
        Transformation
    }
}
