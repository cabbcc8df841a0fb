/*
 * Defines two ConcordanceNode subclasses that differ only in the node type they pass, with the
 * caller's string, to the base constructor.
 */
using System;

namespace DrabeTia.Client.Modules.SpeechRecognition.Xml
{
    internal class NewlineNode : ConcordanceNode
    {
        /// <summary>
        /// The node type is fixed to Newlines, so callers supply only the value.
        /// </summary>
        public NewlineNode(String value)
            : base(ConcordanceNodeType.Newlines, value)
        {
        }
    }

    internal class ParagraphNode : ConcordanceNode
    {
        public ParagraphNode(String value)
            : base(ConcordanceNodeType.Paragraph, value)
        {
        }
    }
}
