// Stand-in for the configuration setting models of the dictation data library (Drabetia.Dictation.Data.Context),
// which is not in the repository: a setting as the server holds it (name, text value), and the service that
// applies such settings to a configuration object.
using System.Collections.Generic;
using System.Reflection;
using Drabetia.Dictation.Core.Services.Serialization;

namespace Drabetia.Dictation.Data.Context
{
    public class ConfigurationSettingModel
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }

    public class ConfigurationSettingModelService
    {
        /// <summary>
        /// Sets each setting on the configuration's property of the same name, in the order given, so a
        /// later one wins; settings without such a property, or whose value doesn't convert, are left out.
        /// </summary>
        public void Apply(IEnumerable<ConfigurationSettingModel> settings, object configuration)
        {
            foreach (var setting in settings)
            {
                var property = Property(configuration, setting.Name);
                object value;
                if (property != null && SettingValueConverter.TryConvert(setting.Value, property.PropertyType, out value))
                {
                    property.SetValue(configuration, value, null);
                }
            }
        }

        private static PropertyInfo Property(object configuration, string name)
        {
            var property = configuration.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
            return property != null && property.CanWrite ? property : null;
        }
    }
}
