/*
 * Turns an AuthenticationMethod value into its localized label text for one-way WPF bindings; only
 * the RalviVik and Windows members have a label, and any other value throws.
 */
using RalviVik.Bpw.DataContracts.Enums;
using System;
using System.Globalization;
using System.Windows.Data;
using RalviVik.BPW.DesignerResources.Resources;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    [ValueConversion(typeof(AuthenticationMethod), typeof(string))]
    public class AuthenticationMethodTranslationConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast needs a boxed AuthenticationMethod: a null value throws
            // NullReferenceException and any other type throws InvalidCastException.
            AuthenticationMethod authMethod = (AuthenticationMethod)value;
            switch (authMethod)
            {
                case AuthenticationMethod.RalviVik:
                    return WfDesignerLanguages.DWBPW_LBL_RalviVikAuthentication;
                case AuthenticationMethod.Windows:
                    return WfDesignerLanguages.DWBPW_LBL_WindowsAuthentication;
                // Any other enum member, or a number outside the defined members, lands here.
                default:
                    throw new NotSupportedException("Not supported authentication method");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
