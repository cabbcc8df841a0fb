namespace DrabeTia.Client
{
    partial class ChartingForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartingForm));
            this.listViewCounts = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderJobs = new System.Windows.Forms.ColumnHeader();
            this.panelControlChart = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlChart)).BeginInit();
            this.SuspendLayout();
            // 
            // listViewCounts
            // 
            this.listViewCounts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderJobs});
            this.listViewCounts.FullRowSelect = true;
            resources.ApplyResources(this.listViewCounts, "listViewCounts");
            this.listViewCounts.Name = "listViewCounts";
            this.listViewCounts.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderName
            // 
            resources.ApplyResources(this.columnHeaderName, "columnHeaderName");
            // 
            // columnHeaderJobs
            // 
            resources.ApplyResources(this.columnHeaderJobs, "columnHeaderJobs");
            // 
            // panelControlChart
            // 
            resources.ApplyResources(this.panelControlChart, "panelControlChart");
            this.panelControlChart.Name = "panelControlChart";
            this.panelControlChart.Paint += new System.Windows.Forms.PaintEventHandler(this.panelControlChart_Paint);
            this.panelControlChart.Resize += new System.EventHandler(this.panelControlChart_Resize);
            // 
            // simpleButtonClose
            // 
            this.simpleButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.simpleButtonClose, "simpleButtonClose");
            this.simpleButtonClose.Name = "simpleButtonClose";
            // 
            // ChartingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonClose;
            this.Controls.Add(this.simpleButtonClose);
            this.Controls.Add(this.panelControlChart);
            this.Controls.Add(this.listViewCounts);
            this.Name = "ChartingForm";
            ((System.ComponentModel.ISupportInitialize)(this.panelControlChart)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView listViewCounts;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderJobs;
        private DevExpress.XtraEditors.PanelControl panelControlChart;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
    }
}
