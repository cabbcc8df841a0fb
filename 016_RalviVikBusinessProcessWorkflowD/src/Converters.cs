/*
 * WPF binding converters turn workflow state into display values: a published-status text and
 * opacity values that dim controls. PublishedInfoConverter combines three bound values into a
 * Yes/No line plus an optional local publish time. The opacity converters return 0.5 or 1.0. They
 * use the selection count, whether Global.IsController accepts Global.CurrentUserId for the
 * workflow's Id, or both. Every ConvertBack throws, so these bindings work one way only.
 */
using RalviVik.BPW.DesignerResources;
using Resources = RalviVik.BPW.DesignerResources.Resources;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Linq.Expressions;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using RalviVik.Wpf.Controls;
using System.ComponentModel;
using System.Windows.Markup;
using System.Activities.Presentation.Model;
using System.Windows;
using System.Activities.Presentation.Services;
using System.Runtime.CompilerServices;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// This class converts workflow state to user readable published information,
    /// it is used in OverviewView.xaml.
    /// </summary>
    public class PublishedInfoConverter : IMultiValueConverter
    {
        /// <summary>
        /// Expects values[0] as the published version string, values[1] as the publish DateTime and
        /// values[2] as the active version. The result is "Yes" or "No" from the resources, a
        /// newline, then the local publish time if one is set.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string pubInfo = "";

            // When no published value is bound yet, the result is an empty string with no Yes/No
            // line at all.
            if (values[0] == DependencyProperty.UnsetValue || values[0] == null)            
                return "";

            var published = values[0] as string;
            var activeVersion = values[2].ToString();
            // Compares the text of the two versions. For example, "3" against an active "3" gives
            // Yes, and "2" against "3" gives No.
            var isPublished = !string.IsNullOrEmpty(published) && published == activeVersion;

   
            pubInfo += isPublished ? Resources.WfDesignerLanguages.DWBPW_Yes + Environment.NewLine : Resources.WfDesignerLanguages.DWBPW_No + Environment.NewLine;

            if (values[1] != null && values[1] != DependencyProperty.UnsetValue)
            {
                // The direct cast means values[1] must hold a boxed DateTime whenever it is
                // neither null nor unset.
                var dateTime = (DateTime)values[1];
                // DateTime.MinValue stands for "no date", so only the Yes/No line and its newline
                // remain.
                if (!dateTime.Equals(DateTime.MinValue))
                    pubInfo += dateTime.ToLocalTime().ToString();
            }
            return pubInfo;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way binding only.
            throw new NotImplementedException();
        }
    }

    public class MultiSelectedToOpacityConverter : System.Windows.Data.IValueConverter
    {

        /// <summary>
        /// Bound to the current selection. Anything that is not an IEnumerable&lt;object&gt;,
        /// including null, counts as no selection and gives full opacity.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var selected = value as IEnumerable<object>;

            if (selected != null && selected.Count() > 1)
            {
                return 0.5;
            }
            else
            {
                return 1.0;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class MultiSelectedAndControllerToOpacityConverter : System.Windows.Data.IMultiValueConverter
    {

        public object Convert(object[] value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // value[0] is the workflow definition and value[1] the selection. If either is missing
            // or unset, the result is full opacity.
            if ((value[0] != null) && (value[1] != null)
                  && (value[0] != DependencyProperty.UnsetValue) && (value[1] != DependencyProperty.UnsetValue))
            {
                var selected = (value[1] as IEnumerable<object>).ToList();
                var workflow = (value[0] as WorkflowDefinition);
                // Two or more selected items always dim to 0.5. Exactly one item dims only when
                // the current user is not a controller of the workflow. Zero items give 1.0.
                if (selected.Count() > 1 
                    || (selected.Count() == 1) && !Global.IsController(Global.CurrentUserId, workflow.Id))
                {
                    return 0.5;
                }
                else
                {
                    return 1.0;
                }
            }
            else
            {
                return 1.0;
            }
        }
        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }


    public class IsControllerToOpacity : System.Windows.Data.IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null or non-WorkflowDefinition value is dimmed. Otherwise full opacity depends
            // only on the controller check for the current user and this workflow's Id.
            var workflow = value as WorkflowDefinition;
            if (workflow == null)
                return 0.5;
            if (Global.IsController(Global.CurrentUserId,workflow.Id))
            {
                return 1.0;
            }else
            {
                return 0.5;
            }
          
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

}
