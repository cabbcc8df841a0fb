// Stand-in for ServerConfigurationProvider of the dictation client core library
// (Drabetia.Dictation.Client.Core.Modules.Configuration), which is not in the repository: fetches the
// typist's settings from the dictation server, one scope at a time, with a GET of
//   configuration/<scope type GUID>/<scope value>
// answered by <settings><setting name="...">value</setting>...</settings> (an empty answer: no settings).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Drabetia.Dictation.Client.Core.Services.Http;
using Drabetia.Dictation.Data.Configuration;
using Drabetia.Dictation.Data.Context;

namespace Drabetia.Dictation.Client.Core.Modules.Configuration
{
    public class ServerConfigurationProvider : IConfigurationProvider
    {
        private readonly IHttpClient httpClient;

        public ServerConfigurationProvider(IHttpClient httpClient)
        {
            this.httpClient = httpClient;
        }

        public IList<ConfigurationSettingModel> GetSettings(ScopeCollection scopes)
        {
            var settings = new List<ConfigurationSettingModel>();
            foreach (var scope in scopes)
            {
                var body = httpClient.Get(Path(scope));
                if (String.IsNullOrWhiteSpace(body))
                {
                    continue;
                }

                settings.AddRange(XElement.Parse(body).Elements("setting").Select(e => new ConfigurationSettingModel
                {
                    Name = (string)e.Attribute("name"),
                    Value = e.Value
                }));
            }

            return settings;
        }

        private static string Path(Scope scope)
        {
            return "configuration/" + scope.ScopeType.ToString("D") + "/" + Uri.EscapeDataString(scope.Value ?? String.Empty);
        }
    }
}
