// Stand-in for the configuration framework of the dictation core library
// (Drabetia.Dictation.Core.Services.Serialization), which is not in the repository: runs, in the order it was
// given them, every serializer that has one of the requested sources, so a later one overrides an earlier one.
using System.Collections.Generic;
using System.Linq;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class ConfigurationAggregateSerializer : IConfigurationAggregateSerializer
    {
        private readonly IList<IConfigurationSerializer> serializers;

        public ConfigurationAggregateSerializer(IEnumerable<IConfigurationSerializer> serializers)
        {
            this.serializers = serializers.ToList();
        }

        public void Serialize<T>(T configuration, ConfigurationSource sources)
        {
            foreach (var serializer in serializers.Where(s => (s.Sources & sources) != 0))
            {
                serializer.Serialize(configuration);
            }
        }

        public void Deserialize<T>(T configuration, ConfigurationSource sources)
        {
            foreach (var serializer in serializers.Where(s => (s.Sources & sources) != 0))
            {
                serializer.Deserialize(configuration);
            }
        }
    }
}
