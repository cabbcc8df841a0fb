// Stand-in for CultureInfoHelper of the dictation core library (Drabetia.Dictation.Core.Globalization), which
// is not in the repository: turns between a language's English name (as the options pane and the typist
// record name it, e.g. "French") and its culture.
using System;
using System.Globalization;
using System.Linq;

namespace Drabetia.Dictation.Core.Globalization
{
    public static class CultureInfoHelper
    {
        private const string DefaultLanguage = "English";

        /// <summary>The English name of the culture's language, without region ("French" for fr-CA).</summary>
        public static string CultureInfoToEnglishName(CultureInfo culture)
        {
            while (!culture.IsNeutralCulture && !culture.Equals(CultureInfo.InvariantCulture))
            {
                culture = culture.Parent;
            }

            return culture.Equals(CultureInfo.InvariantCulture) ? DefaultLanguage : culture.EnglishName;
        }

        /// <summary>The neutral culture of a language named in English; an unknown name gives English.</summary>
        public static CultureInfo GetCultureInfo(string englishName)
        {
            return FindNeutralCulture(englishName) ?? FindNeutralCulture(DefaultLanguage);
        }

        /// <summary>
        /// The English name of the supported language a stored name stands for: it may be the English or
        /// the native name of a language (any case) or a culture name; anything else gives English.
        /// </summary>
        public static string GetSupportedLanguage(string language)
        {
            if (!String.IsNullOrWhiteSpace(language))
            {
                var name = language.Trim();
                var culture = FindNeutralCulture(name)
                              ?? CultureInfo.GetCultures(CultureTypes.NeutralCultures)
                                  .FirstOrDefault(c => c.NativeName.Equals(name, StringComparison.OrdinalIgnoreCase)
                                                       || c.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
                if (culture != null && !culture.Equals(CultureInfo.InvariantCulture))
                {
                    return culture.EnglishName;
                }
            }

            return DefaultLanguage;
        }

        private static CultureInfo FindNeutralCulture(string englishName)
        {
            return CultureInfo.GetCultures(CultureTypes.NeutralCultures)
                .FirstOrDefault(c => !c.Equals(CultureInfo.InvariantCulture)
                                     && c.EnglishName.Equals(englishName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
