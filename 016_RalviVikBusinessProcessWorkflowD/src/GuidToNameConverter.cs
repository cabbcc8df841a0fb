/*
 * Turns an ID into a display name by searching one of the global lists of users, roles,
 * substitution lists or file cabinets, chosen by the converter parameter. When nothing matches,
 * when the parameter is unknown, or when either input is null, the original value is returned
 * unchanged.
 */
using RalviVik.BPW.Infrastructure;
using System;
using System.Linq;
using System.Windows.Data;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class GuidToNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            Object returnvalue = value;

            if (parameter != null && value != null)
            {
                if (parameter.ToString() == "User")
                {
                    // IDs are compared as strings, so the bound value can be a Guid or a string,
                    // as long as its text equals the ID's ToString output.
                    DWUser user = Global.RalviVikUsers.FirstOrDefault(u => u.ID.ToString() == value.ToString());
                    if (user != null)
                        returnvalue = user.Name;
                }
                else if (parameter.ToString() == "Role")
                {
                    DWRole role = Global.RalviVikRoles.FirstOrDefault(r => r.ID.ToString() == value.ToString());
                    if (role != null)
                        returnvalue = role.Name;
                }
                else if (parameter.ToString() == "SubstitutionRule")
                {
                    DWSubstitutionList list = Global.RalviVikSubstitutionLists.FirstOrDefault(l => l.ID.ToString() == value.ToString());
                    if (list != null)
                        returnvalue = list.Name;
                }
                else if (parameter.ToString() == "FileCabinet")
                {
                    // Only this branch casts the value to Guid, and it maps the empty Guid to an
                    // empty string instead of echoing the value.
                    if ((Guid)value == Guid.Empty)
                        return string.Empty;

                    DWFileCabinet fileCabinet = Global.AllFileCabinets.FirstOrDefault(fc => fc.ID.ToString() == value.ToString());
                    if (fileCabinet != null)
                        returnvalue = fileCabinet.Name;
                }
            }
            return returnvalue;
        }

        public object ConvertBack(object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
