// Stand-in for the configuration framework of the dictation core library
// (Drabetia.Dictation.Core.Services.Serialization), which is not in the repository: settings read from the
// program's application settings (the applicationSettings and userSettings sections of its .config file and
// the user's saved copy of them), by setting name.
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public abstract class ApplicationSettingsMap<T> : ClassMap<T>
    {
        public ApplicationSettingsMapModel GetMapModel()
        {
            return new ApplicationSettingsMapModel(Maps);
        }
    }

    public class ApplicationSettingsMapModel
    {
        public ApplicationSettingsMapModel(IEnumerable<PropertyMap> maps)
        {
            Maps = new List<PropertyMap>(maps);
        }

        public IList<PropertyMap> Maps { get; private set; }
    }

    public class ApplicationSettingsMapSerializer
    {
        public void Deserialize(ApplicationSettingsMapModel model, object configuration)
        {
            var settings = ReadSettings();
            foreach (var map in model.Maps)
            {
                map.Apply(configuration, name =>
                {
                    string value;
                    return settings.TryGetValue(name, out value) ? value : null;
                });
            }
        }

        /// <summary>The values of every client settings section of the program (user values last).</summary>
        private static IDictionary<string, string> ReadSettings()
        {
            var values = new Dictionary<string, string>();
            var configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            foreach (var groupName in new[] { "applicationSettings", "userSettings" })
            {
                var group = configuration.GetSectionGroup(groupName);
                if (group == null)
                {
                    continue;
                }

                foreach (var section in group.Sections.OfType<ClientSettingsSection>())
                {
                    foreach (SettingElement setting in section.Settings)
                    {
                        values[setting.Name] = setting.Value.ValueXml == null ? null : setting.Value.ValueXml.InnerText;
                    }
                }
            }

            return values;
        }
    }

    /// <summary>
    /// The program's application settings as a configuration source. They are only read here: the program
    /// saves its own settings through its settings class.
    /// </summary>
    public class ClientApplicationSettingsSerializer : IConfigurationSerializer
    {
        private readonly ApplicationSettingsMapSerializer serializer;
        private readonly IList<ApplicationSettingsMapModel> models;

        public ClientApplicationSettingsSerializer(ApplicationSettingsMapSerializer serializer, IEnumerable<ApplicationSettingsMapModel> models)
        {
            this.serializer = serializer;
            this.models = models.ToList();
        }

        public ConfigurationSource Sources
        {
            get { return ConfigurationSource.Defaults; }
        }

        public void Serialize<T>(T configuration)
        {
        }

        public void Deserialize<T>(T configuration)
        {
            foreach (var model in models)
            {
                serializer.Deserialize(model, configuration);
            }
        }
    }
}
