/*
 * Produces a group header from the file cabinet of the first WorkflowDefinition in a
 * CollectionViewGroup. The cabinet's name is looked up by ID in Global.FileCabinets.
 */
using System;
using System.Windows.Data;
using System.Linq;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class GroupHeaderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a CollectionViewGroup. An empty group gives an empty header.
            if (((System.Windows.Data.CollectionViewGroup)(value)).ItemCount > 0)
            {
                var workflowDefinition = ((System.Windows.Data.CollectionViewGroup)(value)).Items[0] as WorkflowDefinition;
                var fileCobinetId = workflowDefinition.FileCabinet.ID;
                // Only the first item is read. First throws if no cabinet in Global.FileCabinets
                // has that ID.
                return Global.FileCabinets.First(fc => fc.ID == fileCobinetId).Name;
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
