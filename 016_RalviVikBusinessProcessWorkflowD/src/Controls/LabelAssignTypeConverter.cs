/*
 * One-way converter that turns a SelectionTypeEnum into an uppercase localized label for binding.
 * ConvertBack throws, so bindings using it must not write back.
 */
using System;
using System.Windows;
using System.Windows.Data;
using RalviVik.BusinessProcessWorkflow.Designer.Common.Enums;
using RalviVik.BPW.DesignerResources.Resources;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    class LabelAssignTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is unboxed directly, so a null value or a value of another type throws.
            SelectionTypeEnum status = (SelectionTypeEnum)value;

            string returnText = string.Empty;

            switch (status)
            {
                case SelectionTypeEnum.SubstitutionRule:
                    returnText = WfDesignerLanguages.DWBPW_SYS_SubstitutionRule;
                    break;
                case SelectionTypeEnum.User:
                    returnText = WfDesignerLanguages.DWBPW_ENUM_DataType_UserOfGroup;
                    break;
                case SelectionTypeEnum.Role:
                    returnText = WfDesignerLanguages.DWBPW_SYS_Roles;
                    break;
                case SelectionTypeEnum.Variable:
                    returnText = WfDesignerLanguages.DWBPW_LBL_VariableUserName;
                    break;
                // Any other enum member produces an empty label.
                default:
                    break;
            }

            // Uppercasing uses the current culture's casing rules.
            return returnText.ToUpper();
        }

        public object ConvertBack(object value, Type targetType,
        object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
