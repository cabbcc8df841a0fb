// Stand-in for the configuration framework of the dictation core library
// (Drabetia.Dictation.Core.Services.Serialization), which is not in the repository: settings read from a
// dictionary of texts by name (the typist's login record).
using System.Collections.Generic;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public abstract class DictionaryMap<T> : ClassMap<T>
    {
        public DictionaryMapModel GetMapModel()
        {
            return new DictionaryMapModel(Maps);
        }
    }

    public class DictionaryMapModel
    {
        public DictionaryMapModel(IEnumerable<PropertyMap> maps)
        {
            Maps = new List<PropertyMap>(maps);
            Dictionary = new Dictionary<string, string>();
        }

        public IList<PropertyMap> Maps { get; private set; }

        public IDictionary<string, string> Dictionary { get; set; }
    }

    public class DictionaryMapSerializer
    {
        public void Deserialize(DictionaryMapModel model, object configuration)
        {
            foreach (var map in model.Maps)
            {
                map.Apply(configuration, name =>
                {
                    string value;
                    return model.Dictionary.TryGetValue(name, out value) ? value : null;
                });
            }
        }
    }

    public class ConfigurationDictionarySerializer : IConfigurationSerializer
    {
        private readonly DictionaryMapModel model;
        private readonly DictionaryMapSerializer serializer;

        public ConfigurationDictionarySerializer(DictionaryMapModel model, DictionaryMapSerializer serializer)
        {
            this.model = model;
            this.serializer = serializer;
        }

        public ConfigurationSource Sources
        {
            get { return ConfigurationSource.Database; }
        }

        /// <summary>The login record is only read.</summary>
        public void Serialize<T>(T configuration)
        {
        }

        public void Deserialize<T>(T configuration)
        {
            serializer.Deserialize(model, configuration);
        }
    }
}
