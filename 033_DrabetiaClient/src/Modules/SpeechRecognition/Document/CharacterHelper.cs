/*
 * Reports whether a character ends a line, checking '\n' directly and otherwise using the Unicode
 * line and paragraph separator categories.
 */
using System.Globalization;

namespace DrabeTia.Client.Modules.SpeechRecognition.Document
{
    internal static class CharacterHelper
    {
        public static bool IsLinebreak(char value)
        {
            bool isLinebreak = false;

            // '\n' is in the Control category, so the Unicode test alone would miss it; '\r' is
            // not checked and returns false.
            if (value == '\n')
            {
                isLinebreak = true;
            }
            else
            {
                UnicodeCategory unicodeCategory = char.GetUnicodeCategory(value);
                isLinebreak = unicodeCategory == UnicodeCategory.LineSeparator || unicodeCategory == UnicodeCategory.ParagraphSeparator;
            }

            return isLinebreak;
        }
    }
}
