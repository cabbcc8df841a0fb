using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using DrabeTia.Client.Resources;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DrabeTia.Client.InputDevice;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.OptionControls
{
    using Action = DrabeTia.Client.InputDevice.Action;
    using Drabetia.Client.Services.InputDevice;

    /// <summary>
    /// Buttons can have many behaviours, they can be of a type that is
    /// activated when the button is pressed, or they can be a compound function
    /// whereby different functions are triggered depending on what state the button
    /// is in.
    /// 
    /// In addition to this, each button can be set to a different behaviour for 
    /// each foot mode. For example, for FootMode A, the StartStop button might be
    /// set to trigger Play whereas for FootMode B, it might be set to toggle
    /// between Play and Pause
    /// 
    /// This class designs a UI that displays the different functions that are
    /// possible for different buttons 
    /// </summary>
    internal partial class DeviceActionMappingControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region Private Properties

        private IDeviceButton button;
        /// <summary>
        /// This hands a converted row from ConvertCurrentMapping to the next AddingNew call.
        /// </summary>
        private DeviceActionMapping newMapping;
        private DrabeTia.Client.Windows.InputDevice.DeviceManager _deviceManager;
        private Boolean isLoading=false;
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the behavior triggers
        /// </summary>
        /// <value>The mappings.</value>
        public DeviceActionMappingSet Mappings
        {
            get
            {
                // This is null until the setter has run, because the designer leaves DataSource as
                // the DeviceActionMapping type rather than a list. CheckSettings enumerates it and
                // SaveSettings serializes it, so assign Mappings first.
                return deviceActionMappingBindingSource.DataSource as DeviceActionMappingSet;
            }
            set
            {
                // Raised while rebinding, the binding source's change events would fire
                // MappingsChanged for data the user never edited. The finally block clears the
                // flag even if the assignment throws, so later edits still raise the event.
                isLoading = true;
                try
                {
                    deviceActionMappingBindingSource.DataSource = value;
                }
                finally
                {
                    isLoading = false;
                }
            }
        }

        // event needs to be exposed for Options form self-save to work properly
        /// <summary>
        /// Occurs when [mappings changed].
        /// </summary>
        public event EventHandler MappingsChanged;

        /// <summary>
        /// This is write-only and must be assigned before Load. If it is still null then, Load
        /// configures none of the lookups and never binds the grid.
        /// </summary>
        public DrabeTia.Client.Windows.InputDevice.DeviceManager deviceManager
        {
            set
            {
                _deviceManager=value;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceActionMappingControl"/> class.
        /// </summary>
        public DeviceActionMappingControl()
        {
            InitializeComponent();
        }

        private void DeviceActionMappingControl_Load(object sender, EventArgs e)
        {
            isLoading = false;

            // Every lookup set up below, and the grid's own DataSource, depend on this check.
            // Without a device manager the grid stays unbound.
            if (_deviceManager!=null)
            {
                #region make buttonBehaviorBindingSource
                try
                {
                    // This lists every ButtonBehavior member. GetButtonBehaviorTranslation throws
                    // for any member it has no case for, and the catch below only logs it, leaving
                    // the behaviour lookup unconfigured. A new enum member therefore needs a case
                    // there too.
                    var bbBehaviors = Enum.GetValues(typeof(ButtonBehavior)).Cast<ButtonBehavior>().Select(buttonBehavior => new { Text = GetButtonBehaviorTranslation(buttonBehavior), Value = buttonBehavior }).ToList();

                    ((RepositoryItemLookUpEditBase) (this.repositoryItemLookUpBehavior)).DisplayMember = "Text";
                    ((RepositoryItemLookUpEditBase) (this.repositoryItemLookUpBehavior)).ValueMember = "Value";

                    (this.repositoryItemLookUpBehavior).ShowHeader=false;
                    ((RepositoryItemLookUpEditBase)(this.repositoryItemLookUpBehavior)).ShowFooter = false;
                    (this.repositoryItemLookUpBehavior).NullText = "";// Clears text displayed when Behaviour set to none

                    (this.repositoryItemLookUpBehavior).Columns.Add(new LookUpColumnInfo("Text", "Behaviour", 20, FormatType.None, "", true, HorzAlignment.Default));
                    
                    (this.repositoryItemLookUpBehavior).DropDownRows = bbBehaviors.Count;

                    ((RepositoryItemLookUpEditBase)(this.repositoryItemLookUpBehavior)).DataSource = bbBehaviors;
                }
                catch (Exception ex)
                {
                    DrabeTia.Libraries.Diagnostics.Logger.Error("DeviceActionMappingControl.DeviceActionMappingControl_Load failed to load ButtonBehaviorList binding Source", ex);
                }
                #endregion

                #region repositoryItemLookUpButtonBindingSource
                try
                {
                    ((RepositoryItemLookUpEditBase)(this.repositoryItemLookUpButton)).DataSource = _deviceManager.Buttons;

                    ((RepositoryItemLookUpEditBase)(this.repositoryItemLookUpButton)).DisplayMember = "DisplayName";
                    ((RepositoryItemLookUpEditBase)(this.repositoryItemLookUpButton)).ValueMember = "Name";
                    (this.repositoryItemLookUpButton).ShowHeader = false;
                    ((RepositoryItemLookUpEditBase)(this.repositoryItemLookUpButton)).ShowFooter = false;

                    (this.repositoryItemLookUpButton).NullText = "";// Clears text displayed when Button set to none
                    (this.repositoryItemLookUpButton).Columns.Add(new LookUpColumnInfo("DisplayName", "Button", 20, FormatType.None, "", true, HorzAlignment.Default));

                    (this.repositoryItemLookUpButton).DropDownRows = _deviceManager.Buttons.Count;
                }
                catch (Exception ex)
                {
                    Logger.Error("DeviceActionMappingControl.DeviceActionMappingControl_Load failed to load ButtonTypeList binding Source", ex);
                }
                #endregion

                #region actionBindingSource
                try
                {
                    // DropDownRows is set to this list's length, so all eight actions show without
                    // scrolling. Keep the Actions array and any later count in step.
                    var actionsList = new[] { Actions.NONE, Actions.PLAY, Actions.PAUSE, Actions.RESUME, Actions.FASTFORWARD, Actions.FASTREWIND, Actions.STOP, Actions.RECORD }.Cast<Action>().Select(action => new { Text = action.DisplayName, Value = action }).ToList();
                    
                    (this.repositoryItemLookUpAction).DataSource = actionsList;

                    (this.repositoryItemLookUpAction).DisplayMember = "Text";
                    (this.repositoryItemLookUpAction).ValueMember = "Value";
                    (this.repositoryItemLookUpAction).ShowHeader = false;
                    (this.repositoryItemLookUpAction).ShowFooter = false;

                    (this.repositoryItemLookUpAction).NullText = "";// Clears text displayed when Action set to none
                    (this.repositoryItemLookUpAction).Columns.Add(new LookUpColumnInfo("Text", "Action", 20, FormatType.None, "", true, HorzAlignment.Default));
                    (this.repositoryItemLookUpAction).DropDownRows = actionsList.Count();
                }
                catch (Exception ex)
                {
                    Logger.Error("DeviceActionMappingControl.DeviceActionMappingControl_Load failed to load actions List binding Source", ex);
                }
                #endregion

                #region complimentaryActionBindingSource
                try
                {
                    // This builds a separate list with the same eight actions for the
                    // complimentary editor outside the grid.
                    var comActionsList = new[] { Actions.NONE, Actions.PLAY, Actions.PAUSE, Actions.RESUME, Actions.FASTFORWARD, Actions.FASTREWIND, Actions.STOP, Actions.RECORD }.Cast<Action>().Select(action => new { Text = action.DisplayName, Value = action }).ToList();

                    (this.comboComplimentaryAction.Properties).DataSource = comActionsList;
                    (this.comboComplimentaryAction.Properties).DisplayMember = "Text";
                    (this.comboComplimentaryAction.Properties).ValueMember = "Value";
                    (this.comboComplimentaryAction.Properties).ShowHeader = false;
                    (this.comboComplimentaryAction.Properties).ShowFooter = false;
                    
                    (this.comboComplimentaryAction.Properties).NullText = "";// Clears text displayed when complimentaryAction set to none
                    (this.comboComplimentaryAction.Properties).Columns.Add(new LookUpColumnInfo("Text", "Action", 20, FormatType.None, "", true, HorzAlignment.Default));
                    (this.comboComplimentaryAction.Properties).DropDownRows = comActionsList.Count();
                }
                catch (Exception ex)
                {
                    Logger.Error("DeviceActionMappingControl.DeviceActionMappingControl_Load failed to load complimentary Actions List binding Source", ex);
                }
                #endregion
                    
                #region deviceActionMappingBindingSource
                try
                {
                    // The grid gets its data only here. Assigning Mappings before or after Load
                    // both reach the grid through the binding source.
                    deviceMappingsGrid.DataSource = deviceActionMappingBindingSource;
                }
                catch (Exception ex)
                {
                    Logger.Error("DeviceActionMappingControl.DeviceActionMappingControl_Load failed to load deviceActionMappingBindingSource binding Source", ex);
                }
                #endregion
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceActionMappingControl"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public DeviceActionMappingControl(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }
        #endregion

        protected virtual void OnMappingsChanged()
        {
            // This stays silent while isLoading is set, so that rebinding in the Mappings setter
            // or on a focus change does not look like a user edit.
            if (MappingsChanged != null &&
                !this.isLoading)
            {
                MappingsChanged(this, EventArgs.Empty);
            }
        }

        private void UpdateComplimentaryLabel(ButtonBehavior behavior, string szButton)
        {
            string tmpButton = szButton;

            // With no button chosen, the placeholder is formatted into the label in place of a
            // button name.
            if (string.IsNullOrEmpty(szButton))
            {
                tmpButton = "(" + LangStrings.Behaviour + ")";
            }

            String Behaviour;
            // A behaviour outside these three cases leaves the label's previous text unchanged.
            switch (behavior)
            {
                case ButtonBehavior.Trigger:
                    Behaviour = String.Format(LangStrings.ButtonBehaviorTrigger, tmpButton);
                    this.labelControl1.Text = Behaviour;
                    break;
                case ButtonBehavior.Toggle:
                    Behaviour = String.Format(LangStrings.ButtonBehaviorToggle, tmpButton);
                    this.labelControl1.Text = Behaviour;
                    break;
                case ButtonBehavior.Momentary:
                    Behaviour = String.Format(LangStrings.ButtonBehaviorMomentary, tmpButton);
                    this.labelControl1.Text = Behaviour;
                    break;
            }
        }

        public void SaveSettings()
        {
            // Settings are written to the 'safe' path
            string SafePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DrabeTia");

            if (!Directory.Exists(SafePath))
            {
                Directory.CreateDirectory(SafePath);
            }

            // The final name comes from ChangeExtension. For example,
            // ...\DrabeTia\DeviceMapping.temp becomes ...\DrabeTia\DeviceMapping.xml.
            string randomPath = System.IO.Path.Combine(SafePath, "DeviceMapping.temp");

            // Only SerializationException is caught here. IO errors from the stream, delete or
            // move reach the caller.
            try
            {
                SoapFormatter sf = new SoapFormatter();
                // Write assembly names without version information
                sf.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                // Write strings in XSD format
                sf.TypeFormat = System.Runtime.Serialization.Formatters.FormatterTypeStyle.XsdString;

                // Save settings to a temp file
                FileStream fs = new FileStream(randomPath, FileMode.Create, FileAccess.Write);
                sf.Serialize(fs, Mappings);
                fs.Close();
                // Persist the temp file over the contents of whatever format the file is
                if (File.Exists(System.IO.Path.ChangeExtension(randomPath, ".xml")))
                {
                    // File.Move throws if the destination already exists, so the old .xml has to
                    // be deleted first.
                    File.Delete(System.IO.Path.ChangeExtension(randomPath, ".xml"));
                }
                File.Move(randomPath, System.IO.Path.ChangeExtension(randomPath, ".xml"));
                try
                {
                    // Any *.soap file in the folder is removed after a successful move. Failing to
                    // delete one is only logged and does not fail the save.
                    System.IO.FileInfo[] soapFiles = new System.IO.DirectoryInfo(SafePath).GetFiles("*.soap");
                    foreach (FileInfo fi in soapFiles)
                    {
                        fi.Delete();
                    }
                }
                catch
                {
                    Logger.Error("Failed to delete redundant soap files");
                }
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                File.Delete(randomPath);
            }         
        }      

        /// <summary>
        /// Changing the Behavior cell swaps the row object between DeviceActionMapping and
        /// DeviceActionMappingPair, because only a pair carries a Complimentary action. Rows that
        /// are neither real nor the new-item row are ignored.
        /// </summary>
        private void gvDeviceMappings_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            GridView view = sender as GridView;
            DeviceActionMapping oRow = view.GetRow(e.RowHandle) as DeviceActionMapping;

            // Inserting or updating null view
            if (oRow == null && !(view.IsNewItemRow(e.RowHandle)))
            {
                return;
            }

            // Chance of null reference exception if mapping or column somehow = null

            if (e.Column == colBehavior)
            {
                ButtonBehavior newBehavior = (ButtonBehavior)e.Value;
                // Changing row to a trigger behaviour
                if (newBehavior == ButtonBehavior.Trigger)
                {
                    // Convert it to a single trigger mapping preserving data
                    if (oRow == null || 
                        (oRow != null && oRow is DeviceActionMappingPair))
                    {                        
                        // This only runs for the new-item row or an existing pair. A row that is
                        // already a plain mapping is left as it is.
                        oRow = new DeviceActionMapping(oRow as DeviceActionMappingPair);
                        ConvertCurrentMapping(view, oRow, e.RowHandle);
                    }
                }
                // Changing row to a toggle/momentary behaviour
                else if (newBehavior != ButtonBehavior.Trigger)
                {
                    // preserve the old behaviour 
                    oRow = new DeviceActionMappingPair(oRow);
                    // Every non-Trigger choice wraps the row in a new pair, even when it already
                    // is one.
                    oRow.Behavior = newBehavior;

                    var pair = oRow as DeviceActionMappingPair;
                    if (pair != null && pair.Complimentary == null)
                    {
                        // A pair with no complimentary action takes the side editor's current
                        // value. That value is null if nothing is selected there.
                        pair.Complimentary = comboComplimentaryAction.EditValue as Action;
                    }

                    ConvertCurrentMapping(view, oRow, e.RowHandle);
                }
                
            }
            else if (e.Column == colAction && oRow != null)
            {
                Action newAssignedAction = ((Action)e.Value);
                // If we're dealing with a behaviour that has a complimentary action
                if (oRow.Behavior != ButtonBehavior.Trigger)
                {
                    // Retrieve our handy 'Pair' cast, as we know we are working with a
                    // paired type
                    DeviceActionMappingPair pair = oRow as DeviceActionMappingPair;
                    
                    // DataBinding is viciously hitting us with the old value here, so 
                    // we have to stubbornly set it back to the new value. 
                    
                    // Set the complimentary value to the complimentary action
                    // from the new assigned action
                    if (newAssignedAction.ComplimentaryAction != null)
                    {
                        // The complimentary action follows the newly chosen action only when that
                        // action defines one. Otherwise the pair keeps its existing complimentary
                        // action.
                        pair.Complimentary = newAssignedAction.ComplimentaryAction;
                        // The side editor is bound through deviceActionMappingPairBindingSource.
                        // It only reads the new Complimentary value after this reset.
                        deviceActionMappingPairBindingSource.ResetCurrentItem();
                    }
                }
            }
            // The value is written to the cell explicitly, because a row swapped out above no
            // longer holds it.
            this.gvDeviceMappings.SetRowCellValue(e.RowHandle, e.Column, e.Value);
        }

        
        private ButtonBehavior GetButtonBehavior(string value)
        {
            if (value == LangStrings.ButtonBehaviorTrigger)
                return ButtonBehavior.Trigger;

            if (value == LangStrings.ButtonBehaviorToggle)
                return ButtonBehavior.Toggle;

            if (value == LangStrings.ButtonBehaviorMomentary)
                return ButtonBehavior.Momentary;

            else throw new ArgumentOutOfRangeException("{0} is an invalid Button Behaviour value", value);
        }

        /// <summary>
        /// The row handle doubles as a list index into deviceActionMappingBindingSource. That holds
        /// because the designer turns off sorting and filtering on this view.
        /// </summary>
        private void ConvertCurrentMapping(GridView view, DeviceActionMapping oRow, int rowHandle)
        {
            // A bit of a hack, but since we are trying to convert rows to different types we cannot colntinue
            // interacting with the datasources natively as the change events conflict horribly.
            // (i.e: You can't set PropertyChanged for DeviceActionMapping when the datasource type is switched to DeviceActionMappingPair)
            // This is because of all the lovely warnings about changing the objects in PropertyChanged events...
            // So what we have to do is set the 'newMapping' variable here, and then set the edit state for the grid back to its 
            // original state, so the change event completes as if nothing ever happened. We then need to detect whether were in TraUpdateRow
            newMapping = oRow;
            // This drops the pending edit so the grid does not write it into the object being
            // replaced.
            view.CancelUpdateCurrentRow();

            // If were inserting a brand new row, we want to premultiply the edit state with the new version so the
            // we can continue inserting new rows without completely bombing out the binding
            if (rowHandle < 0)
            {
                // AddNewRow raises AddingNew, which picks up newMapping as the new row's object.
                view.AddNewRow();
            }
            else
            {
                // Alter the copy - NOT the current item in the collection
                // Otherwise an InvalidOprationException (can't alter the collection during event) will immediately follow the PropertyChanged event :(
                deviceActionMappingBindingSource[rowHandle] = oRow;
            }

            // Defer to pair type when manually changing the current mapping, otherwise biniding will
            // log InvalidOperationException errors
            var pair = oRow as DeviceActionMappingPair;
            // This is an assignment, not a comparison. The group box is enabled exactly when the
            // converted row is a pair, and only then is the side editor rebound.
            if (this.groupControl1.Enabled = pair != null)
            {
                this.deviceActionMappingPairBindingSource.DataSource = pair;
            }
        }
    
        /// <summary>
        /// The resource key is built from the name; for example "Play" gives
        /// "ButtonPlayDisplayName". ResourceManager.GetString returns null when the key is missing.
        /// </summary>
        private string GetButtonNameTranslation(string name)
        {
           return DrabeTia.Client.Resources.LangStrings.ResourceManager.GetString("Button" + name + "DisplayName");     
        }

        private string GetButtonBehaviorTranslation(ButtonBehavior behavior)
        {
            switch (behavior)
            {
                case DrabeTia.Client.InputDevice.ButtonBehavior.Trigger:
                    return LangStrings.ButtonBehaviorTrigger;
                case DrabeTia.Client.InputDevice.ButtonBehavior.Toggle:
                    return LangStrings.ButtonBehaviorToggle;
                case DrabeTia.Client.InputDevice.ButtonBehavior.Momentary:
                    return LangStrings.ButtonBehaviorMomentary;
                default:
                    // Load catches this exception and logs it while building the behaviour lookup.
                    throw new ArgumentOutOfRangeException(String.Format("{0} is an invalid ButtonBehavior Enum value", (int)behavior));
            }
        }

        private void deviceActionMappingBindingSource_AddingNew(object sender, AddingNewEventArgs e)
        {
            // The accursed 'IsNewItemRow' is not being set correctly in the grid view
            // which is causing the insert to double-trip here, we are working around this by creating the
            // new value in CellValueChanging, stashing it and substituting the new value here in order to
            // populate the IsNewItemRow - which then starts the new row insert. 
            // The isNewItemRow should intead be setting in the datasource and populated that way...
            if (newMapping != null)
            {
                // The stashed mapping is used once and then cleared, so the next added row is
                // built from the grid values below.
                e.NewObject = newMapping;
                newMapping = null;
                return;
            }
            GridView view = this.gvDeviceMappings;
            ButtonBehavior behavior = ButtonBehavior.Trigger;

            string button = null;
            DrabeTia.Client.InputDevice.Action action = null;

            if (view.EditingValue is ButtonBehavior)
            {
                behavior = (ButtonBehavior)view.EditingValue;
            }
            else if (view.GetRowCellValue(view.FocusedRowHandle, colBehavior) != null)
            {
                behavior = (ButtonBehavior)view.GetRowCellValue(view.FocusedRowHandle, colBehavior); 
            }
            // The field is only assigned in CreateNewMapping and is not cleared in this class.
            // After that call, every new row defaults to that button's name.
            if (this.button != null)
            {
                button = this.button.Name;
            }
            else
            {
                button = (string)view.GetRowCellValue(view.FocusedRowHandle, colButton);
            }

            action = (Action)view.GetRowCellValue(view.FocusedRowHandle, colAction);
            
            if (behavior == ButtonBehavior.Momentary || behavior == ButtonBehavior.Toggle)
            {
                e.NewObject = new DeviceActionMappingPair(action, (action != null ? action.ComplimentaryAction : null), button,ButtonBehavior.Momentary);
            }
            else
            {
                e.NewObject = new DeviceActionMapping(action, button, ButtonBehavior.Trigger);
            }
        }

        private void gvDeviceMappings_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            // A null cell in any column shows the placeholder text.
            if (e.Value == null)
            {
                e.DisplayText = "(" + LangStrings.DeviceMappingCustomColumnDefault + ")";
                return;
            }
            if (e.Column == colBehavior)
            {
                if (!(e.Value is ButtonBehavior))
                    return;

                switch ((ButtonBehavior)e.Value)
                {
                    case ButtonBehavior.Momentary:
                        e.DisplayText = LangStrings.ButtonBehaviorMomentary;
                        break;
                    case ButtonBehavior.Toggle:
                        e.DisplayText = LangStrings.ButtonBehaviorToggle;
                        break;
                    case ButtonBehavior.Trigger:
                        e.DisplayText = LangStrings.ButtonBehaviorTrigger;
                        break;
                    default:
                        return;
                }
            }

            // This cast requires the Action column to hold an Action or null, and null is handled
            // above.
            if (e.Column == colAction)
            {
                // We can't use toString as it is a dynamic property, however DevExpress providers ways around it anyways
                e.DisplayText = (((Action)e.Value).DisplayName);
            }
        }

        private void gvDeviceMappings_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            GridView view = sender as GridView;

            DeviceActionMapping oRow = view.GetRow(e.RowHandle) as DeviceActionMapping;
            if (oRow != null)
            {
                UpdateComplimentaryLabel(oRow.Behavior,oRow.Button);
            }

            // This commits the edit. The resulting RowUpdated event is what raises MappingsChanged
            // for grid edits.
            this.gvDeviceMappings.UpdateCurrentRow();
        }

        /// <summary>
        /// Work around painting issues with aggregated button families - due to 'None' showing the wrong 
        /// value when selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DropDown_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (e.Value is ButtonBehavior)
            {
                switch ((ButtonBehavior)e.Value)
                {
                    case ButtonBehavior.Momentary:
                        e.DisplayText = LangStrings.ButtonBehaviorMomentary;
                        break;
                    case ButtonBehavior.Toggle:
                        e.DisplayText = LangStrings.ButtonBehaviorToggle;
                        break;
                    case ButtonBehavior.Trigger:
                        e.DisplayText = LangStrings.ButtonBehaviorTrigger;
                        break;
                    default:
                        return;
                }
            }

            if (e.Value is string)
            {
                 e.DisplayText = ((string)e.Value);
            }

            if (e.Value is Action)
            {
                var action = e.Value as Action;
                if (action == null)
                {
                    e.DisplayText = "(" + LangStrings.DeviceMappingCustomColumnDefault + ")";
                    return;
                }

                e.DisplayText = (((Action)e.Value).DisplayName);
            }
        }

        private void gvDeviceMappings_KeyDown(object sender, KeyEventArgs e)
        {
            GridView view = (GridView)sender;
            switch (e.KeyCode)
            {
                case Keys.Tab:
                    view.CloseEditor();
                    // Unless the user holds ctrl down, don't navigate the fields inside
                    // the grid, but rather allow the whole grid to navigate field to
                    // field.
                    if (e.Control)
                        return;
                    // Obnoxious thing happens when you try and tab out of the last field: 
                    // A new row gets inserted because of some stupid DevExpress bug :/
                    // This hack detects whether the form is at the last cell, in which case
                    // moves the focus to the next control and marks the event as handled.
                    // It also ignores shift tabs so you can navigate backwards from the last cell
                    if (view.FocusedRowHandle == GridControl.NewItemRowHandle)
                        break;

                    if (e.Handled)
                        break;

                    if (view.FocusedColumn == null)
                        break;

                    int focRow = view.FocusedRowHandle;

                    // The grid hands focus on in two cases: a plain Tab from the last visible
                    // column of the last row or the new-item row, or Shift+Tab from the first
                    // column of the first row.
                    if ((((e.Modifiers == Keys.None &&
                        (view.IsLastRow || view.IsNewItemRow(focRow))) &&
                    view.FocusedColumn.VisibleIndex == view.VisibleColumns.Count - 1) ||
                    (e.Modifiers == Keys.Shift &&
                    view.IsFirstRow && view.FocusedColumn.VisibleIndex == 0)))
                    {
                        // Find the parent form
                        Control parent = view.GridControl.Parent;
                        // This requires the control to be hosted in a Form. Otherwise parent
                        // becomes null and the next test throws.
                        for (; !(parent is Form); parent = parent.Parent) ;

                        if (view.GridControl.TabStop)
                        {
                            // Work around a TAB bug where focus shifts to the whole control 
                            // and not a child
                            bool fwd = e.Modifiers == Keys.None;
                            // The backward search starts three parents above the grid. That is the
                            // container holding this control, given the grid sits in
                            // tableLayoutPanel1 inside it. Moving the grid changes where Shift+Tab
                            // lands.
                            Control ctrl = fwd ? (Control)view.GridControl : (Control)view.GridControl.Parent.Parent.Parent;
                            parent.SelectNextControl(ctrl, fwd, true, true, false);
                        }

                        e.Handled = true;
                    }
                    break;
                case Keys.Delete:
                    // Universal feedback for the control
                    if (MessageBox.Show(LangStrings.DeviceMappingConfirmDeleteSelectedMappings,
                        LangStrings.Confirmation, MessageBoxButtons.YesNo) != DialogResult.Yes)
                        return;
                    // The focused row is deleted only after the user answers Yes.
                    view.DeleteRow(view.FocusedRowHandle);
                    break;
                default:
                    break;
            }
        }

        private void gvDeviceMappings_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            GridView view = sender as GridView;
            var pair = (view.GetRow(e.FocusedRowHandle) as DeviceActionMappingPair);
            // The side editor is enabled only for rows with a behaviour that is not Trigger. The
            // cast runs only after the null test.
            this.groupControl1.Enabled = (view.GetRowCellValue(e.FocusedRowHandle, colBehavior) != null)
                &&  !((ButtonBehavior)view.GetRowCellValue(e.FocusedRowHandle, colBehavior) == ButtonBehavior.Trigger);
            if (pair == null)
            {
                isLoading = true;
                try
                { 
                    // When the row is not a pair, the source goes back to the bare type so the
                    // side editor is unbound. isLoading hides the CurrentItemChanged this causes.
                    deviceActionMappingPairBindingSource.DataSource = typeof(DeviceActionMappingPair);
                }
                finally
                {
                    isLoading = false;
                }
            }
            else
            {
                 isLoading = true;
                try
                {
                    deviceActionMappingPairBindingSource.DataSource = pair;
                    // Both casts assume the focused row has a behaviour and a string button value,
                    // which holds for any pair built in this control.
                    UpdateComplimentaryLabel((ButtonBehavior)view.GetRowCellValue(e.FocusedRowHandle, colBehavior),
                                    (string)view.GetRowCellValue(e.FocusedRowHandle, colButton));
                }
                 finally
                {
                     isLoading = false;
                }
            }
        }

        private void deviceActionMappingBindingSource_CurrentChanged(object sender, EventArgs e)
        {            
            OnMappingsChanged();
        }

        /// <summary>
        /// The designer also wires deviceActionMappingPairBindingSource to this handler, so edits
        /// to the complimentary action raise MappingsChanged too.
        /// </summary>
        private void deviceActionMappingBindingSource_CurrentItemChanged(object sender, EventArgs e)
        {
            OnMappingsChanged();
        }

        private void comboComplimentaryAction_SelectedValueChanged(object sender, EventArgs e)
        {
            OnMappingsChanged();
        }

        private void gvDeviceMappings_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            OnMappingsChanged();
        }

        private void gvDeviceMappings_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            GridView view = sender as GridView;

            var pair = view.GetRow(e.RowHandle) as DeviceActionMappingPair;
            // This is an assignment, as in ConvertCurrentMapping. The group box is enabled exactly
            // when the new row is a pair.
            if (this.groupControl1.Enabled = (pair != null))
            {
                this.deviceActionMappingPairBindingSource.DataSource = pair;
            }
        }

        #region Public Methods

        public void CreateNewMapping(Drabetia.Client.Services.InputDevice.IDeviceButton button)
        {
            // A null button is ignored and no row is added.
            if (button != null)
            {
                this.button = button;
                this.gvDeviceMappings.BeginDataUpdate();
                this.gvDeviceMappings.AddNewRow();
                this.gvDeviceMappings.EndDataUpdate();
                // The new row is assumed to be the last item in the binding source, which holds
                // while sorting is disabled.
                this.gvDeviceMappings.FocusedRowHandle = this.gvDeviceMappings.GetRowHandle(this.deviceActionMappingBindingSource.Count - 1);
            }
        }

        /*force user to fill out proper values to ensure no NPEs happen later. Modelled off of the ButtonMapping equivalent of this function.*/
        public bool CheckSettings()
        {
            // This returns false at the first incomplete mapping. An empty set passes.
            foreach (var mapping in Mappings)
            {
                if (mapping.Action == null)
                    return false;

                if (mapping.Button == null)
                    return false;

                if (string.IsNullOrEmpty(mapping.Behavior.ToString()))
                    return false;

                // Any non-Trigger mapping is cast to a pair. This relies on behaviour changes
                // always swapping in a pair object.
                if (mapping.Behavior != ButtonBehavior.Trigger && ((DeviceActionMappingPair)mapping).Complimentary == null)
                    return false;
            }
            return true;
        }

        #endregion
    }
}
