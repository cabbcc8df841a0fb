/*
 * Shows a resizable dialog in which the user picks an entry from a tree view and confirms it with
 * the OK button, with Cancel, or by double-clicking a node. The constructor builds the controls in
 * initializeComponent. It docks a header label to the top, a group box holding the fill-docked
 * tree to the centre and a button panel to the bottom, then wires the event handlers. OnLayout
 * runs on each layout pass to style the header and place the two buttons relative to the group
 * box. Each handler only sets DialogResult, which closes the form when it is shown modally.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace RalviVik.MFP.RALRIVEX.Administration
{
    [System.ComponentModel.DesignerCategory("Code")]
    public class NewTemplateDialog : Form
    {
        /// <summary>
        /// Pixel sizes OnLayout uses for the two buttons; PANEL_PADDING also pads the form and
        /// keeps the Cancel button that far inside the group box's right edge.
        /// </summary>
        private const int BUTTON_WIDTH = 100;
        private const int BUTTON_HEIGHT = 20;
        private const int X_GAP = 20;
        private const int Y_GAP = 5;
        private const int TOP_OFFSET = 6;
        private const int LEFT_OFFSET = 6;
        private const int PANEL_PADDING = 12;

        private const int MARGIN = 20;
        private const int CELL = 25;
        private const int CONTROL_HEIGHT = 20;
        private const int CONTROL_WIDTH = 100;
        private const int PICKER_MIN_YEAR = 1900;
        private const int PICKER_MAX_YEAR = 2100;
        private const int PICKER_DIGIT_OFFSET = 35;
        private const int FORM_WIDTH = 500;
        private const int FORM_HEIGHT = 400;

        /// <summary>
        /// Collects every control created in initializeComponent into one container.
        /// </summary>
        private System.ComponentModel.Container m_component = null;
        private Label m_headerLabel = null;
        private GroupBox m_loginGroup;
        private System.Windows.Forms.TreeView m_treeView;
        private Panel m_buttonPanel;
        private Button m_okButton;
        private Button m_cancelButton;

        public NewTemplateDialog()
        {
            // This call is required by the Windows.Forms Designer.
            initializeComponent();
        }

        //
        // properties
        //
        #region properties

        public Button OKButton
        {
            // Read-only access for callers; attachHandlers subscribes through these properties, so
            // each must return the field set in initializeComponent.
            get { return m_okButton; }
        }

        public Button CancelItButton
        {
            get { return m_cancelButton; }
        }

        /// <summary>
        /// Exposes the tree so callers can fill it with nodes and read the selected one; the dialog
        /// itself adds no nodes.
        /// </summary>
        public TreeView TreeView
        {
            get { return m_treeView; }
        }
        #endregion

        //
        // overridden methods
        //

        protected override void OnLayout(LayoutEventArgs args)
        {
            // The base call runs the dock layout first, so m_loginGroup.Right below reflects the
            // group's current width after a resize.
            base.OnLayout(args);

            //setup the header label at the top of the panel
            m_headerLabel.Height = 26;
            // The header font is recreated on each layout pass as a 10 pt bold font of the label's
            // existing family.
            m_headerLabel.Font = new Font(m_headerLabel.Font.FontFamily, 10.0f, FontStyle.Bold);
            m_headerLabel.ForeColor = Color.FromArgb(0, 0, 0);
            m_headerLabel.TextAlign = ContentAlignment.MiddleLeft;

            //position the buttons inside the button panel
            m_okButton.SetBounds(0, TOP_OFFSET, BUTTON_WIDTH, BUTTON_HEIGHT);
            // OK sits at the panel's left edge and Cancel is placed from the group box's Right:
            // with Right at 470, Cancel's left is 470 - 100 - 12 = 358, on the same row as OK.
            m_cancelButton.SetBounds(m_loginGroup.Right - BUTTON_WIDTH - PANEL_PADDING, m_okButton.Top, BUTTON_WIDTH, BUTTON_HEIGHT);
            // Sizes the bottom-docked panel to just contain the buttons: 6 + 20 = 26 pixels.
            m_buttonPanel.Height = m_okButton.Bottom;
        }

        //
        // private methods
        //
        #region private methods

        private void initializeComponent()
        {
            // Layout stays suspended while controls are created and docked, so docking is computed
            // once at ResumeLayout.
            SuspendLayout();
            m_component = new System.ComponentModel.Container();
            //
            // form
            //
            Text = RalviVik.MFP.RALRIVEX.Administration.Resources.NewTemplateDialogCaption;
            // Padding shrinks the client area that the docked children share, leaving a 12-pixel
            // border on each side.
            Padding = new Padding(PANEL_PADDING);
            this.Size = new System.Drawing.Size(FORM_WIDTH, FORM_HEIGHT);
            this.Icon = global::RalviVik.MFP.RALRIVEX.Administration.Resources.keys;

            // A resizable tool window without minimize or maximize boxes; each resize re-runs
            // OnLayout, which keeps the buttons placed.
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;

            //
            // header label
            //
            m_headerLabel = new Label();
            m_component.Add(m_headerLabel);
            m_headerLabel.Text = RalviVik.MFP.RALRIVEX.Administration.Resources.NewTemplateHeaderLabel;
            m_headerLabel.Dock = DockStyle.Top;

            //
            // treeview
            //
            m_treeView = new TreeView();
            m_component.Add(m_treeView);
            // The tree fills the group box inside the group's 6-pixel padding.
            m_treeView.Dock = DockStyle.Fill;
            m_treeView.TabIndex = 10;

            //
            // login group
            //
            m_loginGroup = new GroupBox();
            m_component.Add(m_loginGroup);
            // Fill docking gives the group whatever space remains after the top label and bottom
            // panel are placed.
            m_loginGroup.Dock = DockStyle.Fill;
            m_loginGroup.Padding = new Padding(6);
            m_loginGroup.Controls.AddRange(new Control[] { m_treeView });

            //
            // panel
            //
            m_buttonPanel = new Panel();
            m_component.Add(m_buttonPanel);
            m_buttonPanel.Dock = DockStyle.Bottom;

            //
            // ok and cancel
            //
            m_okButton = new Button();
            m_component.Add(m_okButton);
            m_okButton.Text = RalviVik.MFP.RALRIVEX.Administration.Resources.AddTemplateText;

            m_cancelButton = new Button();
            m_component.Add(m_cancelButton);
            m_cancelButton.Text = RalviVik.MFP.RALRIVEX.Administration.Resources.canceltext;

            m_buttonPanel.Controls.AddRange(new Control[] { m_okButton, m_cancelButton });

            // add the controls to the dialog
            this.Controls.Add(m_buttonPanel);
            // Docking is applied from the back of the z-order to the front, so the fill-docked
            // group is brought to the front after these adds. It is then docked last and takes
            // only the space the header label and button panel leave, instead of lying underneath
            // them.
            this.Controls.Add(m_loginGroup);
            this.Controls.Add(m_headerLabel);

            // Bring to front
            m_loginGroup.BringToFront();

            // Pressing Enter clicks OK and so closes the dialog with DialogResult.OK.
            AcceptButton = m_okButton;

            // ResumeLayout(true) forces the pending layout, which also invokes OnLayout, whose
            // button placement needs all controls to exist.
            ResumeLayout(true);

            // Handlers are attached last, once the properties they go through refer to created
            // controls.
            attachHandlers();
        }

        private void attachHandlers()
        {
            OKButton.Click += new EventHandler(onOKButtonClick);
            CancelItButton.Click += new EventHandler(onCancelButtonClick);
            TreeView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(onTreeViewNodeMouseDoubleClick);
        }

        /// <summary>
        /// Removes the three subscriptions made by attachHandlers; a new delegate for the same
        /// instance method compares equal, so each -= matches the earlier +=.
        /// </summary>
        private void detachHandlers()
        {
            OKButton.Click -= new EventHandler(onOKButtonClick);
            CancelItButton.Click -= new EventHandler(onCancelButtonClick);
            TreeView.NodeMouseDoubleClick -= new TreeNodeMouseClickEventHandler(onTreeViewNodeMouseDoubleClick);
        }


        private void onCancelButtonClick(object sender, System.EventArgs args)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it and makes ShowDialog
            // return this value.
            this.DialogResult = DialogResult.Cancel;
        }

        private void onOKButtonClick(object sender, System.EventArgs args)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void onTreeViewNodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A double-click on a node accepts the dialog the same way as OK.
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
