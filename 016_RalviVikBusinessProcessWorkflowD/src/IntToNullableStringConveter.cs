/*
 * Turns a workflow definition into the version number of its published version for display. An
 * empty published id gives an empty string. A published id with no matching version, or a value
 * that is not a definition, gives Binding.DoNothing, so the target keeps its current value.
 * Converting back throws.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using System.Windows;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class IntToNullableStringConveter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ( value is WorkflowDefinition )
            {
                if ((value as WorkflowDefinition).PublishedVersionId != Guid.Empty)
                {
                    var wfVersions = (value as WorkflowDefinition).WorkflowVersions;
                    // Takes the first version whose Id equals PublishedVersionId; FirstOrDefault
                    // yields null when none matches.
                    var publishedVer = wfVersions.Where(x => x.Id == (value as WorkflowDefinition).PublishedVersionId).FirstOrDefault();
                    if (publishedVer != null)
                        return publishedVer.Version;
                }
                else
                {
                    return string.Empty;
                }
            }
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
