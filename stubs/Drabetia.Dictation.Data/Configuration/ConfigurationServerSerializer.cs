// Stand-in for the server configuration source of the dictation data library
// (Drabetia.Dictation.Data.Configuration), which is not in the repository: reads the typist's settings that
// the server keeps for the facility, department and user scopes (the narrowest last, so it wins). The
// server's settings are set on the server; the client only reads them. Where the server is reached is the
// provider's business (ServerConfigurationProvider over the client's IHttpClient).
using System.Collections.Generic;
using Drabetia.Dictation.Core.Services.Serialization;
using Drabetia.Dictation.Data.Context;

namespace Drabetia.Dictation.Data.Configuration
{
    public interface IConfigurationProvider
    {
        /// <summary>The settings of each scope, scope by scope in the collection's order.</summary>
        IList<ConfigurationSettingModel> GetSettings(ScopeCollection scopes);
    }

    public class ConfigurationServerSerializer : IConfigurationSerializer
    {
        private readonly IConfigurationProvider provider;
        private readonly IScopeCollectionFactory scopeCollectionFactory;
        private readonly ConfigurationSettingModelService settingModelService;

        public ConfigurationServerSerializer(IConfigurationProvider provider, IScopeCollectionFactory scopeCollectionFactory, ConfigurationSettingModelService settingModelService)
        {
            this.provider = provider;
            this.scopeCollectionFactory = scopeCollectionFactory;
            this.settingModelService = settingModelService;
        }

        public ConfigurationSource Sources
        {
            get { return ConfigurationSource.Database; }
        }

        public void Deserialize<T>(T configuration)
        {
            settingModelService.Apply(provider.GetSettings(scopeCollectionFactory.Collect()), configuration);
        }

        public void Serialize<T>(T configuration)
        {
        }
    }
}
