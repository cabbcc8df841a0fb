/*
 * Links a DocumentExportType to a bool so that one export option can drive a check box. Convert
 * gives true only when the bound value equals the enum member named by the parameter. ConvertBack
 * gives that member for true and DocumentExportType.None for false.
 */
using System;
using RalviVik.Bpw.DataContracts.Enums;
using System.Windows.Data;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
     public class AttachmentTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DocumentExportType _value = (DocumentExportType)value;
            // The parameter is matched by member name through ToString, so a name that is not a
            // member makes Enum.Parse throw.
            DocumentExportType _parameter = (DocumentExportType)Enum.Parse(typeof(DocumentExportType), parameter.ToString());
         
            if (_value == _parameter)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DocumentExportType _parameter = (DocumentExportType)Enum.Parse(typeof(DocumentExportType), parameter.ToString());
            if ((bool)value)
            {
                return _parameter;
            }
            else
            {
                return DocumentExportType.None;
            }

        }

    }
}
