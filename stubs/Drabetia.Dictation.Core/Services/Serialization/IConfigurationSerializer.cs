// Stand-in for the configuration framework of the dictation core library
// (Drabetia.Dictation.Core.Services.Serialization), which is not in the repository: one place settings are
// read from (Deserialize: into the configuration object) and written to (Serialize).
namespace Drabetia.Dictation.Core.Services.Serialization
{
    public interface IConfigurationSerializer
    {
        ConfigurationSource Sources { get; }

        void Serialize<T>(T configuration);

        void Deserialize<T>(T configuration);
    }

    public interface IConfigurationAggregateSerializer
    {
        void Serialize<T>(T configuration, ConfigurationSource sources);

        void Deserialize<T>(T configuration, ConfigurationSource sources);
    }
}
