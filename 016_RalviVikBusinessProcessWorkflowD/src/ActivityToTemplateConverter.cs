/*
 * Picks the icon template for a designer activity by comparing the bound value, which is expected
 * to be a Type, against known activity template types and fetching the matching resource from the
 * application's resources. Conversion is one-way.
 */
using RalviVik.Activities;
using RalviVik.Activities.Tasks;
using System;
using System.Windows.Data;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class ActivityToTemplateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Default key, so any type not listed below still gets the general task icon.
            string templateName = "GeneralTaskIconTemplate";

            if ((Type)value == typeof(AssignToActivityTemplate))
                templateName = "AssignToIconTemplate";
            else if ((Type)value == typeof(GeneralTaskActivityTemplate))
                templateName = "GeneralTaskIconTemplate";
            else if ((Type)value == typeof(ParallelTaskActivityTemplate))
                templateName = "ParallelTaskIconTemplate";
            else if ((Type)value == typeof(AssignDataActivityTemplate))
                templateName = "AssignDataIconTemplate";
            else if ((Type)value == typeof(ConditionActivityTemplate))
                templateName = "ConditionIconTemplate";
            else if ((Type)value == typeof(EmailActivityTemplate))
                templateName = "EmailIconTemplate";
            else if ((Type)value == typeof(ExtCodeFactoryTemplate))
                templateName = "WebServiceIconTemplate";

            // The key is looked up in the application-level resources; the resource dictionary
            // indexer yields null when a key is absent.
            return System.Windows.Application.Current.Resources[templateName];
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
