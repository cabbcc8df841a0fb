/*
 * Wraps a DWVariable list in a view grouped by IsFCSystemField for display; a null input yields an
 * empty string instead.
 */
using RalviVik.BPW.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class GroupFCFieldsConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                // OrderBy is a stable sort, so the second OrderBy sorts by IsFCSystemField while
                // keeping the DisplayName order inside each group, and items within a group come
                // out alphabetical.
                var collectionView = new System.Windows.Data.ListCollectionView(
                    (value as List<DWVariable>).OrderBy(s => s.DisplayName).OrderBy(w=>w.IsFCSystemField).ToList())
                {
                    GroupDescriptions = { new PropertyGroupDescription("IsFCSystemField") }
                };

                return collectionView;
            }
            else
            {
                return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
