/*
 * Builds a TypistConfiguration whose starting values come from the writable public instance
 * properties of TypistConfigurationMetadata, each copied by name onto the matching configuration
 * property. It then turns off every hardware button mapping and centres the playbar and main form
 * on the primary screen's working area. The centring uses sizes that the default-copy loop has
 * already set, so the loop must run first.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Drabetia.Dictation.Core.ExtensionMethods;
using Drabetia.Dictation.Data.Configuration;
using Drabetia.Dictation.Data.Enums;

namespace DrabeTia.Client.Modules.Configuration
{
	public class TypistConfigurationFactory
	{
		public TypistConfiguration Create()
		{
			var configuration = new TypistConfiguration();

            var configType = typeof(TypistConfiguration);

            // Read-only metadata properties are skipped, so only properties that can hold a value
            // take part. A metadata property with no same-named property on TypistConfiguration
            // stops the whole build with an exception.
            foreach (var setting in typeof(TypistConfigurationMetadata).GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(info => info.CanWrite))
            {
                var configProperty = configType.GetProperty(setting.Name);
                if (configProperty == null)
                    throw new ConfigurationMetadataException("Couldn't find property {0} from TypistConfigurationMetadata in TypistConfiguration.");

                // The value comes from the GetDefaultValue extension on the metadata PropertyInfo,
                // and is applied as is without conversion.
                var defaultValue = setting.GetDefaultValue();

                try
                {
                    // SetValue throws if the default's type does not fit the target property. The
                    // catch wraps that failure with the value and both property names.
                    configProperty.SetValue(configuration, defaultValue, null);
                }
                catch (Exception e)
                {
                    throw new ConfigurationMetadataException(
                        e,
                        "Couldn't set default value '{0}' from TypistConfigurationMetadata property {1} on matching property {2} in TypistConfiguration.",
                        defaultValue,
                        setting.Name,
                        configProperty);
                }
            }

            // set buttons to disabled by default
            configuration.PlayAction = SupportedActions.DISABLED;
            configuration.PlayBehavior = ButtonBehavior.None;
            configuration.PlayComplementaryAction = SupportedActions.DISABLED;
            configuration.FastForwardAction = SupportedActions.DISABLED;
            configuration.FastForwardBehavior = ButtonBehavior.None;
            configuration.FastForwardComplementaryAction = SupportedActions.DISABLED;
            configuration.RewindAction = SupportedActions.DISABLED;
            configuration.RewindBehavior = ButtonBehavior.None;
            configuration.RewindComplementaryAction = SupportedActions.DISABLED;
            configuration.StopAction = SupportedActions.DISABLED;
            configuration.StopBehavior = ButtonBehavior.None;
            configuration.StopComplementaryAction = SupportedActions.DISABLED;
            configuration.RecordAction = SupportedActions.DISABLED;
            configuration.RecordBehavior = ButtonBehavior.None;
            configuration.RecordComplementaryAction = SupportedActions.DISABLED;

			// Integer division centres the window within the working area. For example, with a
			// height of 1040 and a PlaybarHeight of 100, the top is 520 - 50 = 470. These sizes
			// come from the defaults copied above.
			configuration.PlaybarTop = Screen.PrimaryScreen.WorkingArea.Height / 2 - configuration.PlaybarHeight / 2;
			configuration.PlaybarLeft = Screen.PrimaryScreen.WorkingArea.Width / 2 - configuration.PlaybarWidth / 2;

			configuration.MainformTop = Screen.PrimaryScreen.WorkingArea.Height / 2 - configuration.MainFormHeight / 2;
			configuration.MainFormLeft = Screen.PrimaryScreen.WorkingArea.Width / 2 - configuration.MainFormWidth / 2;

			return configuration;
		}
	}
}
