using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RalviVik.Help;
using RalviVik.WorkflowManager.Help;
using RalviVik.Presentation.Controls;
using RalviVik.BPW.DesignerResources.Resources;
using RalviVik.BPW.Infrastructure;
using System.Windows.Input;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Window for selecting the body text for Email
    /// </summary>
    public partial class MailBodyDialog : Presentation.Controls.BaseExpressionDialog
    {
        #region Members

        /// <summary>
        /// Model
        /// </summary>
        private MailBodyDialogVM vm;

        /// <summary>
        /// Model
        /// </summary>
        private EmailBody message;

        /// <summary>
        /// Dependency property to show links to email send task's Create and Cancel task link. 
        /// It is true when there is email activity is capable of sending Task links otherwise its false.
        /// </summary>
        public static readonly DependencyProperty ShowTaskLinksProperty =
                        DependencyProperty.Register("ShowTaskLinks", typeof(bool), typeof(MailBodyDialog));

        /// <summary>
        /// Gets or sets ShowTaskLinks -  viewmodel property which determines whether to show a links for the Email actions Create and Cancel Task. Property is set to true by callee.
        /// </summary>
        public bool ShowTaskLinks
        {
            // WPF bindings and styles set the value directly and skip this setter. The height then
            // changes only when the property is assigned from code.
            get
            {
                return (bool)GetValue(ShowTaskLinksProperty);
            }
            set
            {
                SetValue(ShowTaskLinksProperty, value);

                if (value == true)
                {
                    // Showing the task links leaves less room for the variable tabs: 240 instead
                    // of 290.
                    VariableTabControl.Height = 240;
                }
                else
                {
                    VariableTabControl.Height = 290;
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="bodyText"></param>
        public MailBodyDialog(EmailBody bodyText)
        {
            // The body is kept until Loaded, where the view model is built from it.
            message = bodyText as EmailBody;
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Button handler to take user to help
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Button_helpClick(object sender, RoutedEventArgs e)
        {
            try
            {
                DWHelp.Open(Topics.WFDes_Email_activity_Body);
            }
            catch (HelpNotFoundException)
            {
                MessageBox.Show(WfDesignerLanguages.NoHelpText);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnSave control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        public void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult tells the caller of ShowDialog that the edit was saved.
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        public void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // A false result tells the caller to discard the edit.
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Handles the Loaded event of the window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BaseExpressionDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // Initialize the property.
            vm = new MailBodyDialogVM(this.message);
            // Bindings such as Expression resolve only after this point. Before Loaded, vm is
            // null.
            this.DataContext = vm;
        }

        /// <summary>
        /// Handles the Loaded event of the ExpressionControl
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExpressionControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The caret is placed at the end of the existing text. A null expression counts as
            // length 0.
            vm.SelectionStart = (vm.Expression != null) ? vm.Expression.Length : 0;
            this.ExpressionControl.Focus();
        }

        /// <summary>
        /// Handle text change event of expression control textbox
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event args</param>
        private void ExpressionControl_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The text is written back only when it differs. This avoids redundant updates while
            // the OneWay binding refreshes the box.
            if (vm.Expression != ExpressionControl.Text)
            {
                vm.Expression = ExpressionControl.Text;
            }

            this.ExpressionControl.Focus();
        }

        /// <summary>
        /// Check whether given type is compatible to Email type for use with expression 
        /// builder. Email type is always compatible to all types.
        /// </summary>
        /// <param name="variable">Variable type</param>
        public override bool IsValidType(Type variable)
        {
            // Variables of any type may be inserted into the mail body.
            return true;
        }

        /// <summary>
        /// Override from base; no validation rule is added
        /// </summary>
        /// <param name="txtBox">textbox to validate</param>
        public override void AddValidationRule(TextBox txtBox)
        {
            //Intentionally left blank as we do not have any validation rule for this control
        }

        /// <summary>
        /// Override from base; no validation rule is removed
        /// </summary>
        /// <param name="txtBox">textbox to validate</param>
        public override void ClearValidationRule(TextBox txtBox)
        {
            //Intentionally left blank as this window does not need any validation rule
        }

        /// <summary>
        /// Handles the KeyUp event of the ExpressionControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs" /> instance containing the event data.</param>
        private void ExpressionControl_KeyUp(object sender, KeyEventArgs e)
        {
            // The view model adds the line break itself when Enter is released.
            if (e.Key == Key.Enter)
            {
                vm.AddNewLine(Environment.NewLine);
            }
        }

        #endregion
    }
}
