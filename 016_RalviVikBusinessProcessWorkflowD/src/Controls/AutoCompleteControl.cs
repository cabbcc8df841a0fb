using RalviVik.BPW.DesignerResources.Resources;
using RalviVik.Bpw.DataContracts.TaskList;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    /// <summary>
    /// Custom control which exposes the text box and the list box object of the template
    /// via which drop-down menu rendering can be controlled
    /// </summary>
    public class AutoCompleteControl : AutoCompleteBox
    {
        #region Delegates

        /// <summary>
        /// Handler raised for a selected item
        /// </summary>
        public delegate void SelectedItemHandler();

        #endregion

        #region Private variables

        /// <summary>
        /// Text box object on the search bar
        /// </summary>
        private TextBox _textBox;

        /// <summary>
        /// Drop-down list box control
        /// </summary>
        public ListBox listbox;

        #endregion

        #region Constructor

        /// <summary>
        /// Public constructor initializing the layout, the text and the data context
        /// </summary>
        /// <param name="field">Field shown by the control</param>
        public AutoCompleteControl(DecisionField field)
        {
            this.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;

            this.Margin = new Thickness(0, 2, 20, 2);

            // A null field value shows as empty text rather than failing. Other values show
            // through their ToString.
            this.Text = field.Value == null ? string.Empty : field.Value.ToString();
            // The DecisionField becomes the data context so template bindings resolve against the
            // field.
            this.DataContext = field;
        }

        #endregion

        #region Private methods

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Apply the template and locate the text box and the 
        /// drop-down list box control
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // "Text" and "Popup" are template part names, so a template without them leaves
            // textBox or listbox null.
            textBox = GetTemplateChild("Text") as TextBox;

            Popup popUp = GetTemplateChild("Popup") as Popup;
            if (popUp != null)
            {
                // This relies on the exact popup layout: Canvas, then its second child Grid, then
                // Border, then Border, then ListBox. Any other shape makes these casts return null
                // and the chain throw.
                this.listbox = ((((popUp.Child as System.Windows.Controls.Canvas).Children[1] as System.Windows.Controls.Grid).Children[0] as System.Windows.Controls.Border).Child as System.Windows.Controls.Border).Child as ListBox;
            }
        }

        /// <summary>
        /// Raised for a selected item
        /// </summary>
        public event SelectedItemHandler SelectedItemEvent;

        /// <summary>
        /// Raises the SelectedItemEvent
        /// </summary>
        protected virtual void OnSelectedItemEvent()
        {
            // The null check avoids invoking an event with no subscribers.
            if (null != SelectedItemEvent)
            {
                SelectedItemEvent();
            }
        }

        /// <summary>
        /// Passes a key press to the base key handling
        /// </summary>
        /// <param name="e">Key event data</param>
        public void KeyPress(KeyEventArgs e)
        {
            // Lets outside code feed a key into the base AutoCompleteBox handling, bypassing any
            // override in this class.
            base.OnKeyDown(e);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Textbox control on the search bar
        /// </summary>
        public TextBox textBox
        {
            get { return _textBox; }
            set { _textBox = value; }
        }

        #endregion
    }
}
