/*
 * Presents the workflow's controllers and designers in a dialog so they can be reviewed and saved.
 * The two user lists are held in dependency properties; the list constructor sorts both with
 * DWUserComparer and stores them before building the XAML, while the parameterless constructor
 * leaves them null. Save and Cancel set DialogResult to true or false before closing. A running
 * count of validation errors keeps Save disabled until every reported error is removed.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using RalviVik.BPW.Infrastructure;
using RalviVik.Help;
using RalviVik.Presentation.Controls;
using RalviVik.WorkflowManager.Help;
using MessageBox = System.Windows.MessageBox;
using RalviVik.BPW.DesignerResources.Resources;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for PermissionsDialog.xaml
    /// </summary>
    public partial class PermissionsDialog : DWDialog
    {
        #region Fields

        /// <summary>
        /// Number of validation errors currently reported by the form; Save is enabled again only
        /// when it returns to zero.
        /// </summary>
        private int errorsCount;

        /// <summary>
        /// Registered without a default value, so the property reads as null until assigned.
        /// </summary>
        public static readonly DependencyProperty SelectedControllersProperty = DependencyProperty.Register("SelectedControllers", typeof(ArrayList), typeof(PermissionsDialog),
                                                                                                            new UIPropertyMetadata());        
        public static readonly DependencyProperty SelectedDesignersProperty = DependencyProperty.Register("SelectedDesigners", typeof(ArrayList), typeof(PermissionsDialog),
                                                                                                      new UIPropertyMetadata());

        #endregion

        #region Properties 

        public ArrayList SelectedControllers
        {
            get
            {
                return (ArrayList)GetValue(SelectedControllersProperty);
            }
            set
            {
                SetValue(SelectedControllersProperty, value);   
            }
        }

        public ArrayList SelectedDesigners
        {
            get
            {
                return (ArrayList)GetValue(SelectedDesignersProperty);
            }
            set
            {
                SetValue(SelectedDesignersProperty, value);
            }
        }

        #endregion

        #region Constructors

        public PermissionsDialog()
        {
            InitializeComponent();
        }
        
        public PermissionsDialog(ArrayList wfControllers, ArrayList wfDesigners)
        {
            // ArrayList.Sort works in place, so the caller's own lists are reordered and those
            // same instances are stored.
            wfDesigners.Sort(new DWUserComparer());
            wfControllers.Sort(new DWUserComparer());

            SelectedControllers = wfControllers;
            SelectedDesigners = wfDesigners;

            InitializeComponent();
        }

        #endregion

        #region EventHandlers

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // False marks the dialog as cancelled; btnSave_Click sets true, the only path that
            // reports acceptance.
            DialogResult = false;
            Close();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void OnValidationError(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                btnSave.IsEnabled = false;
                errorsCount++;
            }
            else
            {
                // Example: two added errors set the count to 2; one removal leaves 1 with Save
                // still disabled, and the second brings it to 0 and enables Save.
                errorsCount--;
                if (errorsCount == 0)
                {
                    btnSave.IsEnabled = true;
                }
            }
        }
        #endregion

        private void Button_helpClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // HelpNotFoundException is caught and shown as a localized message; any other
                // exception leaves the handler.
                DWHelp.Open(Topics.WFDesigner_overview_permissions);
            }
            catch(RalviVik.Help.HelpNotFoundException  ex)
            {
                MessageBox.Show(WfDesignerLanguages.NoHelpText);
            }
        }
    }
}
