/*
 * Joins the Name of every item in a List of DWUser, DWRole or DWSubstitutionRule into one
 * semicolon-separated string. Any other value passes through unchanged, in both directions.
 */
using RalviVik.BPW.Infrastructure;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Data;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class ListToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null && value != System.Windows.DependencyProperty.UnsetValue)
            {
                StringBuilder users = new StringBuilder();

                // The exact runtime type must match, so a subclass of List<DWUser> or any other
                // collection type falls through and the original value is returned.
                if (value.GetType() == typeof(List<DWUser>))
                {
                    foreach (DWUser user in (value as List<DWUser>))
                    {
                        users.Append(user.Name + "; ");
                    }
                    // Each name adds a trailing "; ", which is stripped here. Users A and B give
                    // "A; B; " and then "A; B"; an empty list leaves length 0 and returns an empty
                    // string.
                    return users.Length >= 2 ? users.Remove(users.Length - 2, 2).ToString() : string.Empty;
                }
                else if (value.GetType() == typeof(List<DWRole>))
                {
                    foreach (DWRole role in (value as List<DWRole>))
                    {
                        users.Append(role.Name + "; ");
                    }
                    return users.Length >= 2 ? users.Remove(users.Length - 2, 2).ToString() : string.Empty;
                }
                else if (value.GetType() == typeof(List<DWSubstitutionRule>))
                {
                    foreach (DWSubstitutionRule rule in (value as List<DWSubstitutionRule>))
                    {
                        users.Append(rule.Name + "; ");
                    }

                    return users.Length >= 2 ? users.Remove(users.Length - 2, 2).ToString() : string.Empty;
                }
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
