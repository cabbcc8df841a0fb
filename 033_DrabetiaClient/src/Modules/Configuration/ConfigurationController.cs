/*
 * Loads and saves typist settings through one aggregate serializer built over several sources: the
 * login recordset, global and per-user registry keys, application settings, hardware XML, files
 * and a server provider. Factory turns the recordset into name/value pairs, builds a map and
 * serializer for each source, and hands them all to the aggregate. The constructor creates one
 * default settings object that every later call reads into and writes from. Deserialize loads the
 * settings, enforces the rewind ordering and writes back to a narrower set of sources; Serialize
 * re-reads the user source and then writes the typist source.
 */
using System.Collections.Generic;
using Drabetia.Dictation.Client.Core.Modules.Configuration;
using Drabetia.Dictation.Client.Core.Services.Http;
using Drabetia.Dictation.Core.Controllers;
using Drabetia.Dictation.Core.Services.Serialization;
using Drabetia.Dictation.Data.Configuration;
using Drabetia.Dictation.Data.Configuration.Mappings;
using Drabetia.Dictation.Data.Services.ADODB;
using ADODB;
using Drabetia.Dictation.Data.Context;
using DrabeTia.Client.Modules.Configuration.Mappings;
using Field = ADODB.Field;

namespace DrabeTia.Client.Modules.Configuration
{
    public class ConfigurationController : IController
    {
        /// <summary>
        /// The reference never changes, but the serializers fill and change its contents on each
        /// Deserialize and Serialize call.
        /// </summary>
        internal readonly TypistConfiguration Settings;
        private readonly IConfigurationAggregateSerializer configurationAggregateSerializer;

        public ConfigurationController(IConfigurationAggregateSerializer configurationAggregateSerializer)
        {
            this.configurationAggregateSerializer = configurationAggregateSerializer;
            Settings = new TypistConfigurationFactory().Create();
        }

        public void Deserialize()
        {
            // XOR flips the Typist bit of All, so when All contains Typist every other source is
            // read and Typist is left out.
            configurationAggregateSerializer.Deserialize(Settings, ConfigurationSource.All ^ ConfigurationSource.Typist);

            // Keeps fast rewind strictly above normal rewind: with NormalRewind 5 and FastRewind 3
            // or 5, FastRewind becomes 6.
            if (Settings.FastRewind <= Settings.NormalRewind)
            {
                Settings.FastRewind = Settings.NormalRewind + 1;
            }

            // serialize all settings out minus those which have been "untouched" and therefore should be persisted on exit unless another source claims the setting
            configurationAggregateSerializer.Serialize(Settings, ConfigurationSource.All ^ (
                ConfigurationSource.Defaults | ConfigurationSource.Database | ConfigurationSource.Registry
            ));
        }

        public void Serialize()
        {
            // Reads the User source back in first, so its values are the ones written out to the
            // Typist source.
            configurationAggregateSerializer.Deserialize(Settings, ConfigurationSource.User);
            configurationAggregateSerializer.Serialize(Settings, ConfigurationSource.Typist);
        }

        public static ConfigurationController Factory(SafeRecordset recordset, IHttpClient httpClient)
        {
            var parsedRecordset = new Dictionary<string, string>();
            // Any later field with the same name overwrites the earlier value in the dictionary.
            foreach (Field field in recordset.Fields)
            {
                parsedRecordset[field.Name] = field.Value.ToString();
            }

            // Fails early with a clear message instead of failing at the T_ID lookup below.
            if (parsedRecordset.Count == 0)
            {
                throw new Drabetia.Dictation.Core.Errors.DictationException("The login recordset that came back from the server either didn't contain any values, or we can't parse them.");
            }

            // Indexing throws KeyNotFoundException when T_ID is absent, and int.Parse throws
            // FormatException when it is not numeric.
            var userId = int.Parse(parsedRecordset["T_ID"]);

            var onStartUpScope = new TypistRecordsetDictionaryMap().GetMapModel();
            onStartUpScope.Dictionary = parsedRecordset;
            var onStartUpDictionarySerializer = new ConfigurationDictionarySerializer(onStartUpScope, new DictionaryMapSerializer());

            var registrySerializer = new RegistryMapSerializer();
            var localSettingsRegistryMap = new TypistConfigurationRegistryMap();
            var localSettingsRegistryScope = localSettingsRegistryMap.GetMapModel();
            // D6 pads the id to six digits, so user 42 reads and writes under BaseKeyPath plus
            // "\000042", giving each user a separate subkey.
            localSettingsRegistryScope.BaseKeyPath += "\\" + userId.ToString("D6");
            var localSettingsRegistrySerializer = new ConfigurationRegistrySerializer(localSettingsRegistryScope, registrySerializer);

            var globalSettingsRegistryScope = new TypistGeneralConfigurationRegistryMap().GetMapModel();
            // Uses the same RegistryMapSerializer instance as the per-user scope, with the
            // unmodified general base path.
            var globalSettingsRegistrySerializer = new ConfigurationRegistrySerializer(globalSettingsRegistryScope, registrySerializer);

            var applicationSettingsScope = new ClientApplicationSettingsMap().GetMapModel();
            var importToWebScope = new ImportToMobileWebServiceSettingsMap().GetMapModel();
            var locationScope = new FolderStorageSettingsMap().GetMapModel();
            var applicationSettingsSerializer = new ApplicationSettingsMapSerializer();
            var clientApplicationSettingsSerializer = new ClientApplicationSettingsSerializer(applicationSettingsSerializer, new[] { applicationSettingsScope, locationScope, importToWebScope });

            var typistHardwareSerializer = new TypistHardwareXmlSerializer();

            var typistFiles = new TypistFilesMap();
            var typistFilesMap = typistFiles.GetMapModel();
            // These delegates run later against the settings object and cast it, so that object
            // must implement IUserConfiguration and ITypistConfiguration or the cast throws.
            typistFilesMap.BasePath = x => ((IUserConfiguration)x).GetUserWorkingDirectory();
            typistFilesMap.OverwriteExistingFiles = x => ((ITypistConfiguration)x).TypistScriptsOverwrite;
            var filesSerializer = new FilesConfigurationSerializer(new FileSerializer(), typistFilesMap);

            var serverConfigurationProvider = new ServerConfigurationProvider(httpClient);
            // The server serializer also gets the parsed recordset, from which its scope factory
            // builds the typist scopes.
            var configurationProviderSerializer = new ConfigurationServerSerializer(serverConfigurationProvider, new TypistScopeCollectionFactory(parsedRecordset), new ConfigurationSettingModelService());

            // All seven serializers are passed to the aggregate in this order.
            var aggregateSerializer = new ConfigurationAggregateSerializer(new IConfigurationSerializer[] { onStartUpDictionarySerializer, globalSettingsRegistrySerializer, localSettingsRegistrySerializer, clientApplicationSettingsSerializer, typistHardwareSerializer, filesSerializer, configurationProviderSerializer });

            var controller = new ConfigurationController(aggregateSerializer);

            return controller;
        }
    }
}
