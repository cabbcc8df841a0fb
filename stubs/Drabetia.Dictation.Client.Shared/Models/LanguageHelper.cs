// Stand-in for LanguageHelper of the dictation client shared library (Drabetia.Dictation.Client.Shared.Models),
// which is not in the repository: the language the correction editor works in (its spell checking), from the
// keyboard's input language. WPF's spell checker knows English, French, German and Spanish; any other input
// language gives English (United States).
using System;
using System.Globalization;
using System.Linq;

namespace Drabetia.Dictation.Client.Shared.Models
{
    public static class LanguageHelper
    {
        private static readonly string[] SpellCheckLanguages = { "en", "fr", "de", "es" };

        public static CultureInfo GetInputLanguage(CultureInfo inputLanguage)
        {
            if (inputLanguage != null && SpellCheckLanguages.Contains(inputLanguage.TwoLetterISOLanguageName, StringComparer.OrdinalIgnoreCase))
            {
                return inputLanguage;
            }

            return new CultureInfo("en-US");
        }
    }
}
