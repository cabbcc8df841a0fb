/*
 * A WPF dialog for editing a parallel task in the workflow designer. The constructor refreshes
 * shared user data and fills the operator list and operand table before the controls are built. It
 * then sets the title, keeps the view model, hooks a Loaded handler and disables Save for
 * read-only workflows. UpdateSelectedUsers refreshes two sets of assignment properties, and a
 * counter of validation errors keeps Save disabled while any input is invalid.
 */
using System;
using System.Collections.Generic;
using System.Activities.Presentation.Model;
using System.Windows;
using System.Windows.Controls;
using RalviVik.Activities;
using RalviVik.Bpw.DataContracts;
using RalviVik.Bpw.DataContracts.Extensions;
using RalviVik.Bpw.DataContracts.Utilities;
using RalviVik.Bpw.Designer.VM;
using RalviVik.Help;
using RalviVik.BPW.DesignerResources.Resources;
using RalviVik.Presentation.Controls;
using RalviVik.Presentation.Controls.EventArgs;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using RalviVik.WAFServices.DataContracts.BpwCommonService;
using RalviVik.WorkflowManager.Help;
using RalviVik.WorkflowManager.Infrastructure.Designer;
using RalviVik.Wpf.Controls;
using MessageBox = System.Windows.MessageBox;
using Utility = RalviVik.Bpw.Designer.VM.Utility;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public partial class ParallelGeneralTaskWizzard : GeneralTaskWizzardBase
    {
        /// <summary>
        /// Expression used for decisions.
        /// </summary>
        public static readonly DependencyProperty ExpressionProperty =
            DependencyProperty.Register("Expression",
                                        typeof (ModelItem),
                                        typeof (ParallelGeneralTaskWizzard), new UIPropertyMetadata());

        /// <summary>
        /// Wrapper for ExpressionProperty; bindings set the value through the dependency property
        /// system, not through this setter.
        /// </summary>
        public ModelItem Expression
        {
            get { return (ModelItem) GetValue(ExpressionProperty); }
            set { SetValue(ExpressionProperty, value); }
        }

        /// <summary>
        /// List of all operators, that are allowed in expression.
        /// </summary>
        public static readonly DependencyProperty ExprOperatorsProperty =
            DependencyProperty.Register("ExprOperators",
                                        typeof (List<string>),
                                        typeof (ParallelGeneralTaskWizzard), new UIPropertyMetadata());

        public List<string> ExprOperators
        {
            get { return (List<string>) GetValue(ExprOperatorsProperty); }
            set { SetValue(ExprOperatorsProperty, value); }
        }

        public static readonly DependencyProperty DWOperandsListProperty =
            DependencyProperty.Register("DWOperandsListVisibility",
                                        typeof (Dictionary<OperationType, string>),
                                        typeof (ParallelGeneralTaskWizzard), new UIPropertyMetadata());

        /// <summary>
        /// Holds the operand table that the constructor copies from Global.Const_Operands, keyed by
        /// OperationType.
        /// </summary>
        public Dictionary<OperationType, string> DWOperandsList
        {
            get { return (Dictionary<OperationType, string>) GetValue(DWOperandsListProperty); }
            set { SetValue(DWOperandsListProperty, value); }
        }

        private WorkflowVM vm = null;
        private int errorsCount = 0;

        public ParallelGeneralTaskWizzard(WorkflowVM wfvm) : base(wfvm)
        {
            // Runs first, before the operator list, the operand table or any control exists.
            Global.UpdateSystemUsersData();

            // Both collections are assigned before InitializeComponent, so the controls it creates
            // bind to filled values from the start.
            ExprOperators = new List<string>
                         {
                             "and",
                             "or",
                             "=",
                             ">",
                             ">=",
                             "<",
                             "<=",
                             "like",
                             "(",
                             ")"
                         };

            // The Dictionary copy constructor gives this dialog its own table, so changing entries
            // here leaves the shared Global.Const_Operands unchanged.
            DWOperandsList = new Dictionary<OperationType, string>(Global.Const_Operands);

            InitializeComponent();

            Title = Globals.ParallelTaskName;

            // Kept so that OnValidationError can check IsReadOnly again before it re-enables Save.
            vm = wfvm;

            Loaded += GeneralTaskWizzard_Loaded;

            // This sets the starting state only; after this, validation errors can disable Save,
            // and OnValidationError re-enables it only when the workflow is not read-only.
            btnSave.IsEnabled = !wfvm.IsReadOnly;
        }

        protected override void UpdateSelectedUsers(ModelItem mi)
        {
            // The first set of three properties is read from the TimeOutSettings nested under
            // DWGeneralTask: the assignment type, the entries, and the selection type.
            ModelProperty mp1 = mi.Properties["DWGeneralTask"].Value.Properties["TimeOutSettings"].Value.Properties["AssignToEntriesType"];
            ModelProperty mp2 = mi.Properties["DWGeneralTask"].Value.Properties["TimeOutSettings"].Value.Properties["AssignToEntries"];
            ModelProperty mp3 = mi.Properties["DWGeneralTask"].Value.Properties["TimeOutSettings"].Value.Properties["SelectionTypeID"];

            // The helper receives the model item together with the property triple that it should
            // refresh.
            Global.UpdateSelectedUsers(mi, mp1, mp2, mp3);

            // The same variables are reused for the item's own top-level assignment properties,
            // which are refreshed in a second call.
            mp1 = mi.Properties["AssignToEntriesType"];
            mp2 = mi.Properties["AssignToEntries"];
            mp3 = mi.Properties["SelectionTypeID"];

            Global.UpdateSelectedUsers(mi, mp1, mp2, mp3);
        }

        /// <summary>
        /// Counts validation errors bubbled up from any input in the grid. Save is disabled on the
        /// first added error and re-enabled only when the count returns to zero, after every added
        /// error has been removed, and never on a read-only workflow.
        /// </summary>
        private void OnValidationError(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                btnSave.IsEnabled = false;
                ++errorsCount;
            }
            else
            {
                --errorsCount;
                if (errorsCount == 0 && !vm.IsReadOnly)
                {
                    btnSave.IsEnabled = true;
                }
            }
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If no help topic is found, a message is shown instead, so a missing help page
                // does not escape the click handler.
                DWHelp.Open(Topics.WFDesigner_parallel_task);
            }
            catch (HelpNotFoundException)
            {
                MessageBox.Show(WfDesignerLanguages.NoHelpText);
            }
        }
    }
}
