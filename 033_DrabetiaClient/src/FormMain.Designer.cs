namespace DrabeTia.Client
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMyJobs = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSharedJobs = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAccept = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonReject = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSplit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOptions = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonReport = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonChat = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOnline = new System.Windows.Forms.ToolStripButton();
            this.gridControlJobs = new DevExpress.XtraGrid.GridControl();
            this.gridViewJobs = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnJ_JNUMBER = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnJ_AUTHOR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnJ_DEPT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnJ_JOBTYPE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnJ_STATUS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnJ_PRIORITY = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnJ_LENGTH = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnJ_REDATE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelUser = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelOnline = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelJobs = new System.Windows.Forms.ToolStripStatusLabel();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewJobs)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // toolStrip
            //
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonStart,
            this.toolStripButtonNext,
            this.toolStripButtonRefresh,
            this.toolStripButtonMyJobs,
            this.toolStripButtonSharedJobs,
            this.toolStripButtonAccept,
            this.toolStripButtonReject,
            this.toolStripButtonSplit,
            this.toolStripButtonOptions,
            this.toolStripButtonReport,
            this.toolStripButtonChat,
            this.toolStripButtonOnline});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(784, 25);
            this.toolStrip.TabIndex = 0;
            //
            // toolStripButtonStart
            //
            this.toolStripButtonStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonStart.Name = "toolStripButtonStart";
            this.toolStripButtonStart.Text = "Start job";
            this.toolStripButtonStart.Click += new System.EventHandler(this.toolStripButtonStart_Click);
            //
            // toolStripButtonNext
            //
            this.toolStripButtonNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonNext.Name = "toolStripButtonNext";
            this.toolStripButtonNext.Text = "Next job";
            this.toolStripButtonNext.Click += new System.EventHandler(this.toolStripButtonNext_Click);
            //
            // toolStripButtonRefresh
            //
            this.toolStripButtonRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonRefresh.Name = "toolStripButtonRefresh";
            this.toolStripButtonRefresh.Text = "Refresh";
            this.toolStripButtonRefresh.Click += new System.EventHandler(this.toolStripButtonRefresh_Click);
            //
            // toolStripButtonMyJobs
            //
            this.toolStripButtonMyJobs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonMyJobs.Name = "toolStripButtonMyJobs";
            this.toolStripButtonMyJobs.Text = "My jobs";
            this.toolStripButtonMyJobs.Click += new System.EventHandler(this.toolStripButtonMyJobs_Click);
            //
            // toolStripButtonSharedJobs
            //
            this.toolStripButtonSharedJobs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonSharedJobs.Name = "toolStripButtonSharedJobs";
            this.toolStripButtonSharedJobs.Text = "Shared jobs";
            this.toolStripButtonSharedJobs.Click += new System.EventHandler(this.toolStripButtonSharedJobs_Click);
            //
            // toolStripButtonAccept
            //
            this.toolStripButtonAccept.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonAccept.Name = "toolStripButtonAccept";
            this.toolStripButtonAccept.Text = "Accept";
            this.toolStripButtonAccept.Click += new System.EventHandler(this.toolStripButtonAccept_Click);
            //
            // toolStripButtonReject
            //
            this.toolStripButtonReject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonReject.Name = "toolStripButtonReject";
            this.toolStripButtonReject.Text = "Reject";
            this.toolStripButtonReject.Click += new System.EventHandler(this.toolStripButtonReject_Click);
            //
            // toolStripButtonSplit
            //
            this.toolStripButtonSplit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonSplit.Name = "toolStripButtonSplit";
            this.toolStripButtonSplit.Text = "Split";
            this.toolStripButtonSplit.Click += new System.EventHandler(this.toolStripButtonSplit_Click);
            //
            // toolStripButtonOptions
            //
            this.toolStripButtonOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonOptions.Name = "toolStripButtonOptions";
            this.toolStripButtonOptions.Text = "Options";
            this.toolStripButtonOptions.Click += new System.EventHandler(this.toolStripButtonOptions_Click);
            //
            // toolStripButtonReport
            //
            this.toolStripButtonReport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonReport.Name = "toolStripButtonReport";
            this.toolStripButtonReport.Text = "Report";
            this.toolStripButtonReport.Click += new System.EventHandler(this.toolStripButtonReport_Click);
            //
            // toolStripButtonChat
            //
            this.toolStripButtonChat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonChat.Name = "toolStripButtonChat";
            this.toolStripButtonChat.Text = "Chat";
            this.toolStripButtonChat.Click += new System.EventHandler(this.toolStripButtonChat_Click);
            //
            // toolStripButtonOnline
            //
            this.toolStripButtonOnline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonOnline.Name = "toolStripButtonOnline";
            this.toolStripButtonOnline.Text = "Online / offline";
            this.toolStripButtonOnline.Click += new System.EventHandler(this.toolStripButtonOnline_Click);
            //
            // gridControlJobs
            //
            this.gridControlJobs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlJobs.Location = new System.Drawing.Point(0, 25);
            this.gridControlJobs.MainView = this.gridViewJobs;
            this.gridControlJobs.Name = "gridControlJobs";
            this.gridControlJobs.Size = new System.Drawing.Size(784, 414);
            this.gridControlJobs.TabIndex = 1;
            this.gridControlJobs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewJobs});
            //
            // gridViewJobs
            //
            this.gridViewJobs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnJ_JNUMBER,
            this.gridColumnJ_AUTHOR,
            this.gridColumnJ_DEPT,
            this.gridColumnJ_JOBTYPE,
            this.gridColumnJ_STATUS,
            this.gridColumnJ_PRIORITY,
            this.gridColumnJ_LENGTH,
            this.gridColumnJ_REDATE});
            this.gridViewJobs.GridControl = this.gridControlJobs;
            this.gridViewJobs.Name = "gridViewJobs";
            this.gridViewJobs.OptionsBehavior.Editable = false;
            this.gridViewJobs.DoubleClick += new System.EventHandler(this.gridViewJobs_DoubleClick);
            this.gridViewJobs.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridViewJobs_CustomColumnDisplayText);
            //
            // gridColumnJ_JNUMBER
            //
            this.gridColumnJ_JNUMBER.Caption = "Job";
            this.gridColumnJ_JNUMBER.FieldName = "J_JNUMBER";
            this.gridColumnJ_JNUMBER.Name = "gridColumnJ_JNUMBER";
            this.gridColumnJ_JNUMBER.Visible = true;
            this.gridColumnJ_JNUMBER.VisibleIndex = 0;
            //
            // gridColumnJ_AUTHOR
            //
            this.gridColumnJ_AUTHOR.Caption = "Author";
            this.gridColumnJ_AUTHOR.FieldName = "J_AUTHOR";
            this.gridColumnJ_AUTHOR.Name = "gridColumnJ_AUTHOR";
            this.gridColumnJ_AUTHOR.Visible = true;
            this.gridColumnJ_AUTHOR.VisibleIndex = 1;
            //
            // gridColumnJ_DEPT
            //
            this.gridColumnJ_DEPT.Caption = "Department";
            this.gridColumnJ_DEPT.FieldName = "J_DEPT";
            this.gridColumnJ_DEPT.Name = "gridColumnJ_DEPT";
            this.gridColumnJ_DEPT.Visible = true;
            this.gridColumnJ_DEPT.VisibleIndex = 2;
            //
            // gridColumnJ_JOBTYPE
            //
            this.gridColumnJ_JOBTYPE.Caption = "Job type";
            this.gridColumnJ_JOBTYPE.FieldName = "J_JOBTYPE";
            this.gridColumnJ_JOBTYPE.Name = "gridColumnJ_JOBTYPE";
            this.gridColumnJ_JOBTYPE.Visible = true;
            this.gridColumnJ_JOBTYPE.VisibleIndex = 3;
            //
            // gridColumnJ_STATUS
            //
            this.gridColumnJ_STATUS.Caption = "Status";
            this.gridColumnJ_STATUS.FieldName = "J_STATUS";
            this.gridColumnJ_STATUS.Name = "gridColumnJ_STATUS";
            this.gridColumnJ_STATUS.Visible = true;
            this.gridColumnJ_STATUS.VisibleIndex = 4;
            //
            // gridColumnJ_PRIORITY
            //
            this.gridColumnJ_PRIORITY.Caption = "Priority";
            this.gridColumnJ_PRIORITY.FieldName = "J_PRIORITY";
            this.gridColumnJ_PRIORITY.Name = "gridColumnJ_PRIORITY";
            this.gridColumnJ_PRIORITY.Visible = true;
            this.gridColumnJ_PRIORITY.VisibleIndex = 5;
            //
            // gridColumnJ_LENGTH
            //
            this.gridColumnJ_LENGTH.Caption = "Length";
            this.gridColumnJ_LENGTH.FieldName = "J_LENGTH";
            this.gridColumnJ_LENGTH.Name = "gridColumnJ_LENGTH";
            this.gridColumnJ_LENGTH.Visible = true;
            this.gridColumnJ_LENGTH.VisibleIndex = 6;
            //
            // gridColumnJ_REDATE
            //
            this.gridColumnJ_REDATE.Caption = "Received";
            this.gridColumnJ_REDATE.FieldName = "J_REDATE";
            this.gridColumnJ_REDATE.Name = "gridColumnJ_REDATE";
            this.gridColumnJ_REDATE.Visible = true;
            this.gridColumnJ_REDATE.VisibleIndex = 7;
            //
            // statusStrip
            //
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelUser,
            this.toolStripStatusLabelOnline,
            this.toolStripStatusLabelJobs});
            this.statusStrip.Location = new System.Drawing.Point(0, 439);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(784, 22);
            this.statusStrip.TabIndex = 2;
            this.toolStripStatusLabelUser.Name = "toolStripStatusLabelUser";
            this.toolStripStatusLabelOnline.Name = "toolStripStatusLabelOnline";
            this.toolStripStatusLabelJobs.Name = "toolStripStatusLabelJobs";
            //
            // timerRefresh
            //
            this.timerRefresh.Interval = 60000;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            //
            // FormMain
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.gridControlJobs);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Name = "FormMain";
            this.Text = "Drabetia Typist";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewJobs)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonStart;
        private System.Windows.Forms.ToolStripButton toolStripButtonNext;
        private System.Windows.Forms.ToolStripButton toolStripButtonRefresh;
        private System.Windows.Forms.ToolStripButton toolStripButtonMyJobs;
        private System.Windows.Forms.ToolStripButton toolStripButtonSharedJobs;
        private System.Windows.Forms.ToolStripButton toolStripButtonAccept;
        private System.Windows.Forms.ToolStripButton toolStripButtonReject;
        private System.Windows.Forms.ToolStripButton toolStripButtonSplit;
        private System.Windows.Forms.ToolStripButton toolStripButtonOptions;
        private System.Windows.Forms.ToolStripButton toolStripButtonReport;
        private System.Windows.Forms.ToolStripButton toolStripButtonChat;
        private System.Windows.Forms.ToolStripButton toolStripButtonOnline;
        private DevExpress.XtraGrid.GridControl gridControlJobs;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewJobs;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnJ_JNUMBER;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnJ_AUTHOR;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnJ_DEPT;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnJ_JOBTYPE;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnJ_STATUS;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnJ_PRIORITY;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnJ_LENGTH;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnJ_REDATE;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelUser;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelOnline;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelJobs;
        private System.Windows.Forms.Timer timerRefresh;
    }
}
