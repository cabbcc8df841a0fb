/*
 * Builds the ScopeCollection for a typist from a string dictionary. The facility scope is the file
 * name without its extension, the department scope is the department code, and the user scope is
 * the typist id, each keyed by its scope type's GUID.
 */
using System.Collections.Generic;
using System.Globalization;
using Drabetia.Dictation.Data.Configuration;

namespace DrabeTia.Client.Modules.Configuration
{
    public class TypistScopeCollectionFactory : IScopeCollectionFactory
    {
        private readonly IDictionary<string, string> settings;

        public TypistScopeCollectionFactory(IDictionary<string, string> settings)
        {
            this.settings = settings;
        }

        public ScopeCollection Collect()
        {
                // The dictionary indexer throws KeyNotFoundException if "T_ID", "T_DEPT" or
                // "filename" is missing.
                var typistId = settings["T_ID"];
                var typistDepartmentCode = settings["T_DEPT"];
                // Only the bare name is kept. For example, "reports/site01.dat" gives "site01".
                var fileName = System.IO.Path.GetFileNameWithoutExtension(settings["filename"]);

                var scopes = new ScopeCollection();
                scopes.Add(typeof(FacilityScope).GUID, fileName);
                // The values are already strings, so ToString with InvariantCulture returns them
                // unchanged.
                scopes.Add(typeof(DepartmentScope).GUID, typistDepartmentCode.ToString(CultureInfo.InvariantCulture));
                scopes.Add(typeof(UserScope).GUID, typistId.ToString(CultureInfo.InvariantCulture));

                return scopes;
        }
    }
}
