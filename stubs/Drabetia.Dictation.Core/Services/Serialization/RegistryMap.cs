// Stand-in for the configuration framework of the dictation core library
// (Drabetia.Dictation.Core.Services.Serialization), which is not in the repository: settings kept as values
// under one registry key (HKEY_CURRENT_USER or HKEY_LOCAL_MACHINE), one value per mapped property.
using System.Collections.Generic;
using Drabetia.Dictation.Core.Services.Registry;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public abstract class RegistryMap<T> : ClassMap<T>
    {
        protected RegistryMap(string baseKeyPath, bool localMachine, ConfigurationSource source)
        {
            BaseKeyPath = baseKeyPath;
            LocalMachine = localMachine;
            Source = source;
        }

        protected string BaseKeyPath { get; private set; }

        protected bool LocalMachine { get; private set; }

        protected ConfigurationSource Source { get; private set; }

        public RegistryMapModel GetMapModel()
        {
            return new RegistryMapModel(Maps) { BaseKeyPath = BaseKeyPath, LocalMachine = LocalMachine, Source = Source };
        }
    }

    public class RegistryMapModel
    {
        public RegistryMapModel(IEnumerable<PropertyMap> maps)
        {
            Maps = new List<PropertyMap>(maps);
        }

        public IList<PropertyMap> Maps { get; private set; }

        public string BaseKeyPath { get; set; }

        public bool LocalMachine { get; set; }

        public ConfigurationSource Source { get; set; }
    }

    public class RegistryMapSerializer
    {
        private readonly RegistryService registry = new RegistryService();

        public void Deserialize(RegistryMapModel model, object configuration)
        {
            foreach (var map in model.Maps)
            {
                map.Apply(configuration, name =>
                {
                    var value = registry.ReadRegistryValue(name, model.BaseKeyPath, model.LocalMachine);
                    return value == null ? null : SettingValueConverter.ToText(value);
                });
            }
        }

        public void Serialize(RegistryMapModel model, object configuration)
        {
            foreach (var map in model.Maps)
            {
                var value = map.Read(configuration);
                if (value != null)
                {
                    registry.WriteRegistryValue(value, map.Names[0], model.BaseKeyPath, model.LocalMachine);
                }
            }
        }
    }

    public class ConfigurationRegistrySerializer : IConfigurationSerializer
    {
        private readonly RegistryMapModel model;
        private readonly RegistryMapSerializer serializer;

        public ConfigurationRegistrySerializer(RegistryMapModel model, RegistryMapSerializer serializer)
        {
            this.model = model;
            this.serializer = serializer;
        }

        public ConfigurationSource Sources
        {
            get { return model.Source; }
        }

        public void Serialize<T>(T configuration)
        {
            serializer.Serialize(model, configuration);
        }

        public void Deserialize<T>(T configuration)
        {
            serializer.Deserialize(model, configuration);
        }
    }
}
