/*
 * Guards a time-kind change made through a binding. Convert passes the value through. ConvertBack
 * checks the new kind against timeouts kept in EscalationControl's static fields and asks the user
 * to confirm, and returns the stored kind when the user declines. Those fields must be filled
 * before the binding writes back.
 */
using System;
using System.Windows;
using System.Windows.Data;
using RalviVik.BPW.DesignerResources.Resources;
using Resources = RalviVik.BPW.DesignerResources.Resources;
using RalviVik.BusinessProcessWorkflow.Infrastructure;
using RalviVik.BPW.Infrastructure;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
     public class TimeKindRewindConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            
            return value;
        }

        //#BPWNEW1046445 (Re #26500)
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // With the reminder variable in use, the new kind is passed back with no checks or
            // prompts.
            if (EscalationControl.useReminderVariable)
            {                
                return value;
            }

            if (value == null)
            {
               // DoNothing leaves the source untouched when the control clears its value.
               return Binding.DoNothing;
            }

            object newValue = value;
            TimeKindEnum oldValue = EscalationControl.sTimeKindTemp;
            
            // Kinds are compared by name, so reselecting the stored kind returns it without any
            // prompt.
            if (value.ToString() != oldValue.ToString())
            {
                // Each time type is found by name: the new kind's name followed by the stored
                // period suffix. A combination that is not a TimeTypeEnum member makes Enum.Parse
                // throw.
                string overdueTimePeriod = value.ToString()+ EscalationControl.staticOverdueTimePeriod;
                string expirationTimePeriod = value.ToString() + EscalationControl.staticExpirationTimePeriod;
                TimeTypeEnum overdueEnum = (TimeTypeEnum)Enum.Parse(typeof(TimeTypeEnum), overdueTimePeriod);
                TimeTypeEnum expirationEnum = (TimeTypeEnum)Enum.Parse(typeof(TimeTypeEnum), expirationTimePeriod);

                if (!EscalationControl.IsNextTimeCorrect(overdueEnum, expirationEnum, EscalationControl.staticOverdueTime, EscalationControl.staticExpirationTime))
                {
                    MessageBox.Show(Resources.WfDesignerLanguages.DWBPW_ERR_MSG_TimeoutTimeError,
                           Resources.WfDesignerLanguages.DWBPW_Attention, MessageBoxButton.OK);

                    // For Working or Elapsed, the new kind is returned right after the warning,
                    // with no confirmation and no update of sTimeKindTemp; any other kind falls
                    // through to the confirmation.
                    if (value.ToString() == "Working")
                    {
                        return TimeKindEnum.Working;
                    }
                    else if (value.ToString() == "Elapsed")
                    {
                        return TimeKindEnum.Elapsed;
                    }
                }

                //#BPWNEW1060534 (Re #30519)
                MessageBoxResult result = MessageBox.Show(Resources.WfDesignerLanguages.DWBPW_ERR_MSG_UnitsChangeError,
                    Resources.WfDesignerLanguages.DWBPW_Confirmation, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);

                if (result == MessageBoxResult.Yes)
                {
                    // Storing the accepted kind makes it the baseline for the next change.
                    EscalationControl.sTimeKindTemp = (TimeKindEnum)Enum.Parse(typeof(TimeKindEnum), value.ToString());
                }
                else
                {
                    // Declining returns the stored kind, so the source reverts.
                    newValue = oldValue;
                }
            }

            return newValue;
        }
    }
}
