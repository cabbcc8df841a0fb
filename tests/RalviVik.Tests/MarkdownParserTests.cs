using System.Net;
using RalviVik.Generic.MarkDown;
using Xunit;

namespace RalviVik.Tests
{
    public class MarkdownParserTests
    {
        private static string ToHtml(string markdown)
        {
            // HtmlEncode is the visitor's escaping for plain text, which turns "<" and "&" into
            // entities.
            return MarkdownParser.Parse(markdown, new MarkdownHtmlVisitor(WebUtility.HtmlEncode)).HtmlText;
        }

        [Fact]
        public void AsteriskRunsBecomeEmphasisStrongAndBoth()
        {
            Assert.Equal(
                "a <em>b</em> <strong>c <em>d</em> e</strong> <em><strong>f</strong></em>",
                ToHtml("a *b* **c *d* e** ***f***"));
        }

        [Fact]
        public void LooseAsterisksStayTextTextIsEscapedAndOpenTagsStayOpen()
        {
            // An asterisk with spaces on both sides stays literal.
            Assert.Equal("x * y", ToHtml("x * y"));
            Assert.Equal("&lt;i&gt; <strong>&amp;", ToHtml("<i> **&"));
            // Four asterisks are read as em, strong, em. The end of input closes none of them.
            Assert.Equal("<em><strong><em>z", ToHtml("****z"));
        }
    }
}
