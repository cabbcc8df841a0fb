using System;
using System.ComponentModel;
using System.Windows.Forms;
using DrabeTia.Windows.Forms;

namespace DrabeTia.Client.OptionControls
{
    /// <summary>
    /// Control used to edit wiring.
    /// </summary>
    partial class HardwareOptionsControl : XtraOptionsPane
    {
        /// <summary>
        /// Creates and shows the options control.
        /// </summary>
        /// <param name="container">Container to add this editor to.</param>
        public HardwareOptionsControl(IContainer container)
        {
            // Adding the pane to the container lets the container dispose it together with its
            // other components.
            container.Add(this);

            this.InitializeComponent();
        }

        /// <summary>
        /// Handles the load event of the control.
        /// </summary>
        private void HardwareOptionsControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Marks the control as changed.
        /// </summary>
        private void deviceActionMappingControl1_MappingsChanged(object sender, System.EventArgs e)
        {
            // Any mapping change marks the pane as having unsaved changes; within this class the
            // flag is cleared only in SaveSettings.
            this.IsDirty = true;
        }

        /// <summary>
        /// Saves the mappings.
        /// </summary>
        internal void SaveSettings()
        {
            this.IsDirty = false;

            this.deviceActionMappingControl1.SaveSettings();
        }

        /// <summary>
        /// Performs pre-saving checks.
        /// </summary>
        public bool CheckSettings()
        {
            // SaveSettings does not run this check itself, so callers check before saving.
            return this.deviceActionMappingControl1.CheckSettings();
        }
    }
}
