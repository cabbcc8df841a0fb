/*
 * Scans a string once for runs of asterisks and reports text and emphasis markers to a visitor;
 * the bundled visitor turns them into HTML. One, two or three asterisks select emphasis, strong or
 * both. A marker closes a span only when the same kind is on top of a stack of open spans;
 * otherwise it opens a new one. Text between markers is buffered and sent as one VisitText call
 * just before each marker and at the end. A single asterisk preceded by whitespace or the string
 * start and followed by whitespace stays literal.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RalviVik.Generic.MarkDown
{
    public class MarkdownParser
    {
        /// <summary>
        /// Indexed by asterisk count minus one: 1 gives emphasis, 2 gives strong, 3 gives both.
        /// </summary>
        private static MarkDownState[] states = new[] { MarkDownState.Emphasiszed, MarkDownState.Strong, MarkDownState.StrongEmphasized };

        /// <summary>
        /// Counts consecutive copies of c from start, capped at maxCount. For "****" at index 0
        /// with a cap of 3 it returns 3, leaving the fourth asterisk for the next pass.
        /// </summary>
        private static int LookAhead(string s, int start, char c, int maxCount)
        {
            var i = start;
            while (i < s.Length && s[i] == c && i - start < maxCount)
            {
                i++;
            }
            return i - start;
        }

        /// <summary>
        /// Pops and returns false when the same kind is innermost, which makes a closing marker;
        /// otherwise it pushes and returns true. For "*a **b** c*" the markers come out as em open,
        /// strong open, strong close, em close.
        /// </summary>
        private static bool CheckOpenTagAndStack(Stack<MarkDownState> stack, MarkDownState state)
        {
            if (stack.Count > 0 && stack.Peek() == state)
            {
                stack.Pop();
                return false;
            }
            stack.Push(state);
            return true;
        }

        public static void Parse(string s, MarkdownVisitor markdownVisitor)
        {
            var stack = new Stack<MarkDownState>();
            var current = new StringBuilder();

            var i = 0;
            // Starts true so that a lone asterisk at the very start followed by whitespace, as in
            // "* item", stays literal. It changes only when a character is copied to text, never
            // on a marker.
            var lastSpace = true;
            while (i < s.Length)
            {
                bool outputChar = true;

                var c = s[i];
                if (c == '*')
                {
                    int count = LookAhead(s, i, '*', 3);
                    // In "a * b" the asterisk is single, follows a space and precedes one, so it
                    // is kept as text.
                    var noTag = count == 1 && lastSpace && i + 1 < s.Length && char.IsWhiteSpace(s[i + 1]);

                    if (!noTag)
                    {
                        if (current.Length > 0)
                        {
                            markdownVisitor.VisitText(current.ToString());
                            current.Clear();
                        }

                        var state = states[count - 1];
                        var startTag = CheckOpenTagAndStack(stack, state);
                        switch (state)
                        {
                            case MarkDownState.Emphasiszed:
                                markdownVisitor.VisitEmphasized(startTag);
                                break;
                            case MarkDownState.Strong:
                                markdownVisitor.VisitStrong(startTag);
                                break;
                            case MarkDownState.StrongEmphasized:
                                markdownVisitor.VisitStrongEmphasized(startTag);
                                break;
                        }

                        // Skips the whole asterisk run just consumed; outputChar is then cleared
                        // so none of it is copied to text.
                        i += count;

                        outputChar = false;
                    }
                }

                if (outputChar)
                {
                    i++;
                    lastSpace = char.IsWhiteSpace(c);
                    current.Append(c);
                }
            }

            // Sends the text that follows the last marker.
            if (current.Length > 0)
            {
                markdownVisitor.VisitText(current.ToString());
                current.Clear();
            }
        }

        /// <summary>
        /// Returns the visitor so the result can be read in one expression, for example Parse(text,
        /// new MarkdownHtmlVisitor(f)).HtmlText.
        /// </summary>
        public static T Parse<T>(string s, T markdownVisitor)
            where T : MarkdownVisitor
        {
            MarkdownParser.Parse(s, (MarkdownVisitor)markdownVisitor);
            return markdownVisitor;
        }
    }

    /// <summary>
    /// Each visit method is an empty default, so a subclass overrides only the events it needs.
    /// </summary>
    public abstract class MarkdownVisitor
    {
        public virtual void VisitText(string text)
        {
        }

        public virtual void VisitStrong(bool isStartTag)
        {
        }

        public virtual void VisitEmphasized(bool isStartTag)
        {
        }

        public virtual void VisitStrongEmphasized(bool isStartTag)
        {
        }
    }

    public class MarkdownHtmlVisitor : MarkdownVisitor
    {
        private readonly StringBuilder sb;
        /// <summary>
        /// Applied to every text run but not to the generated tags, for example to HTML-encode the
        /// text.
        /// </summary>
        private Func<string, string> text2HtmlTextFunc;

        public MarkdownHtmlVisitor(Func<string, string> text2HtmlTextFunc)
        {
            this.sb = new StringBuilder();
            this.text2HtmlTextFunc = text2HtmlTextFunc;
        }

        /// <summary>
        /// Opening tags are written in the given order and closing tags in reverse. So ("em",
        /// "strong") gives &lt;em&gt;&lt;strong&gt; and later &lt;/strong&gt;&lt;/em&gt;, which
        /// keeps the nesting valid.
        /// </summary>
        private void Tags(bool isStart, params string[] tags)
        {
            if (isStart)
            {
                for (int i = 0; i < tags.Length; i++)
                {
                    sb.Append("<").Append(tags[i]).Append(">");
                }
            }
            else
            {
                for (int i = tags.Length - 1; i >= 0; i--)
                {
                    sb.Append("</").Append(tags[i]).Append(">");
                }
            }
        }

        public override void VisitEmphasized(bool isStartTag)
        {
            Tags(isStartTag, "em");
        }

        public override void VisitStrong(bool isStartTag)
        {
            Tags(isStartTag, "strong");
        }

        public override void VisitStrongEmphasized(bool isStartTag)
        {
            Tags(isStartTag, "em", "strong");
        }

        public override void VisitText(string text)
        {
            sb.Append(this.text2HtmlTextFunc(text));
        }

        /// <summary>
        /// Output builds up across calls, so a visitor used for two Parse calls returns both
        /// outputs joined together.
        /// </summary>
        public string HtmlText
        {
            get { return sb.ToString(); }
        }
    }
}
