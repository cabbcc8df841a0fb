/*
 * Maps the columns of a typist recordset, looked up by column name, onto TypistConfiguration
 * properties through the DictionaryMap base class. The constructor registers every mapping. Most
 * take one column by name, and some change the value before it is assigned: the language becomes a
 * two-letter ISO code, the facility name is cut from a file name, and the user name is built from
 * two columns. The T_JALLOC column feeds two boolean properties through different rules.
 */
using System;
using System.IO;

using Drabetia.Dictation.Core.Globalization;
using Drabetia.Dictation.Core.Services.Serialization;
using Drabetia.Dictation.Data.Configuration;

namespace DrabeTia.Client.Modules.Configuration.Mappings
{
    internal class TypistRecordsetDictionaryMap : DictionaryMap<TypistConfiguration>
    {
        public TypistRecordsetDictionaryMap()
        {
            Map(x => x.UserId).Named("T_ID");
            Map(x => x.SecurityCode).Named("T_SECCODE");
            Map(x => x.Volume).Named("T_VOLUME");
            Map(x => x.Speed).Named("T_SPEED");
            Map(x => x.NormalRewind).Named("T_NREWIND");
            Map(x => x.FastRewind).Named("T_FREWIND");
            Map(x => x.PauseRewind).Named("T_PAUSETM");
            Map(x => x.WordProcessor).Named("T_WP");
            // TransformWith passes the raw column text through TranslateToIsoLanguage before it is
            // assigned.
            Map(x => x.Language).Named("T_LANGUAGE").TransformWith(TranslateToIsoLanguage);
            // Combine takes both the first-name and the surname columns; DictionaryMap decides how
            // they are joined.
            Map(x => x.UserName).Combine("T_FNAME", "T_SURNAME");
            Map(x => x.FacilityUserName).Named("FU_USERNAME");
            Map(x => x.AllowedOfflineAccess).Named("T_IENABLED");
            Map(x => x.AllowedToAllocateToThemselves).Named("T_JTRANSFE");
            Map(x => x.AllowedToEditJobs).Named("T_JCHANGE");
            Map(x => x.AllowedToEditSecurityCode).Named("T_CSECCODE");
            Map(x => x.AllowedToRejectJobs).Named("T_JREJECT");
            Map(x => x.AllowedToSelectJobs).Named("T_JSELECT");
            Map(x => x.AllowedToSplitJobs).Named("T_SPLIT");
            // Path.GetFileNameWithoutExtension removes the directory and the extension, e.g. a
            // filename of "data\Site.xml" becomes "Site".
            Map(x => x.FacilityName).Named("filename").TransformWith(Path.GetFileNameWithoutExtension);
            Map(x => x.AllowedToManage).Named("T_MANAGER");
            Map(x => x.Department).Named("T_DEPT");
            Map(x => x.EmailFrom).Named("T_EMAIL");
            Map(x => x.AllowedToImportJobs).Named("T_JIMPORT");
            Map(x => x.ChatEnabled).Named("T_CHAT");
            Map(x => x.PasswordHistory).Named("SS_RECENTSEC");
            Map(x => x.Timeout).Named("SS_TIMEOUT");
            Map(x => x.StartLockout).Named("T_STARTLOCKOUT");
            Map(x => x.FailedLoginAttempts).Named("T_FLOGINS");
            Map(x => x.MinimumSecurityLength).Named("SS_MINSECLEN");
            Map(x => x.ComplexSecurity).Named("SS_COMPLEXSEC");
            Map(x => x.MustTypeSecurity).Named("SS_MUSTTYPESEC");
            Map(x => x.LockOutMinutes).Named("SS_LOCKOUTMINS");
            Map(x => x.SecurityExpiry).Named("SS_SECEXPIRY");
            Map(x => x.LastSecurityChange).Named("T_LSECCHANGE");
            Map(x => x.DatabaseTime).Named("ServerTime");
            Map(x => x.ChangedSecurity).Named("T_CHANGEDSEC");
            Map(x => x.ConnectionLogin).Named("SS_CONLOGIN");
            // T_JALLOC drives two properties: any value except "0" allows allocating to others,
            // and only "2" also enables advanced allocation; e.g. "1" gives True and False, "2"
            // gives True and True, "0" gives False and False.
            Map(x => x.AllowedToAllocateToOtherTypists).Named("T_JALLOC").TransformWith(s => s == "0" ? "False" : "True");
            Map(x => x.AllowedAdvancedAllocation).Named("T_JALLOC").TransformWith(s => s == "2" ? "True" : "False");
        }

        string TranslateToIsoLanguage(string language)
        {
            // Null, empty or whitespace input comes back unchanged, so the property can receive
            // null or blank.
            if (String.IsNullOrWhiteSpace(language)) return language;

            // A value longer than two characters is resolved to a supported culture and replaced
            // by that culture's two-letter code; a value of one or two characters passes through
            // as it is.
            if (language.Length > 2)
                return CultureInfoHelper.GetCultureInfo(CultureInfoHelper.GetSupportedLanguage(language)).TwoLetterISOLanguageName;

            return language;
        }
    }
}
