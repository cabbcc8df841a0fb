namespace DrabeTia.Client
{
    partial class ReportWizardForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportWizardForm));
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wizardPage1 = new DevExpress.XtraWizard.WizardPage();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.radioButtonTypistGroup = new System.Windows.Forms.RadioButton();
            this.radioButtonDepartment = new System.Windows.Forms.RadioButton();
            this.radioButtonJobType = new System.Windows.Forms.RadioButton();
            this.radioButtonAuthor = new System.Windows.Forms.RadioButton();
            this.radioButtonTypist = new System.Windows.Forms.RadioButton();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.wizardPage2 = new DevExpress.XtraWizard.WizardPage();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditSelectAll = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.checkedListBoxSelectItems = new DevExpress.XtraEditors.CheckedListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSelectAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxSelectItems)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage1);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage2);
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPage1,
            this.wizardPage2,
            this.completionWizardPage1});
            this.wizardControl1.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl1_SelectedPageChanging);
            this.wizardControl1.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            // 
            // welcomeWizardPage1
            // 
            resources.ApplyResources(this.welcomeWizardPage1, "welcomeWizardPage1");
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            // 
            // wizardPage1
            // 
            this.wizardPage1.Controls.Add(this.labelControl1);
            this.wizardPage1.Controls.Add(this.radioButtonTypistGroup);
            this.wizardPage1.Controls.Add(this.radioButtonDepartment);
            this.wizardPage1.Controls.Add(this.radioButtonJobType);
            this.wizardPage1.Controls.Add(this.radioButtonAuthor);
            this.wizardPage1.Controls.Add(this.radioButtonTypist);
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Name = "wizardPage1";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // radioButtonTypistGroup
            // 
            resources.ApplyResources(this.radioButtonTypistGroup, "radioButtonTypistGroup");
            this.radioButtonTypistGroup.Name = "radioButtonTypistGroup";
            this.radioButtonTypistGroup.TabStop = true;
            this.radioButtonTypistGroup.UseVisualStyleBackColor = true;
            // 
            // radioButtonDepartment
            // 
            resources.ApplyResources(this.radioButtonDepartment, "radioButtonDepartment");
            this.radioButtonDepartment.Name = "radioButtonDepartment";
            this.radioButtonDepartment.TabStop = true;
            this.radioButtonDepartment.UseVisualStyleBackColor = true;
            // 
            // radioButtonJobType
            // 
            resources.ApplyResources(this.radioButtonJobType, "radioButtonJobType");
            this.radioButtonJobType.Name = "radioButtonJobType";
            this.radioButtonJobType.TabStop = true;
            this.radioButtonJobType.UseVisualStyleBackColor = true;
            // 
            // radioButtonAuthor
            // 
            resources.ApplyResources(this.radioButtonAuthor, "radioButtonAuthor");
            this.radioButtonAuthor.Name = "radioButtonAuthor";
            this.radioButtonAuthor.TabStop = true;
            this.radioButtonAuthor.UseVisualStyleBackColor = true;
            // 
            // radioButtonTypist
            // 
            resources.ApplyResources(this.radioButtonTypist, "radioButtonTypist");
            this.radioButtonTypist.Checked = true;
            this.radioButtonTypist.Name = "radioButtonTypist";
            this.radioButtonTypist.TabStop = true;
            this.radioButtonTypist.UseVisualStyleBackColor = true;
            // 
            // completionWizardPage1
            // 
            resources.ApplyResources(this.completionWizardPage1, "completionWizardPage1");
            this.completionWizardPage1.Name = "completionWizardPage1";
            // 
            // wizardPage2
            // 
            this.wizardPage2.Controls.Add(this.labelControl3);
            this.wizardPage2.Controls.Add(this.checkEditSelectAll);
            this.wizardPage2.Controls.Add(this.labelControl2);
            this.wizardPage2.Controls.Add(this.checkedListBoxSelectItems);
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Name = "wizardPage2";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // checkEditSelectAll
            // 
            resources.ApplyResources(this.checkEditSelectAll, "checkEditSelectAll");
            this.checkEditSelectAll.Name = "checkEditSelectAll";
            this.checkEditSelectAll.Properties.Caption = resources.GetString("checkEditSelectAll.Properties.Caption");
            this.checkEditSelectAll.CheckedChanged += new System.EventHandler(this.checkEditSelectAll_CheckedChanged);
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // checkedListBoxSelectItems
            // 
            this.checkedListBoxSelectItems.CheckOnClick = true;
            resources.ApplyResources(this.checkedListBoxSelectItems, "checkedListBoxSelectItems");
            this.checkedListBoxSelectItems.Name = "checkedListBoxSelectItems";
            this.checkedListBoxSelectItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.checkedListBoxSelectItems.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            // 
            // ReportWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wizardControl1);
            this.MaximizeBox = false;
            this.Name = "ReportWizardForm";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            this.wizardPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSelectAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxSelectItems)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPage1;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private System.Windows.Forms.RadioButton radioButtonTypistGroup;
        private System.Windows.Forms.RadioButton radioButtonDepartment;
        private System.Windows.Forms.RadioButton radioButtonJobType;
        private System.Windows.Forms.RadioButton radioButtonAuthor;
        private System.Windows.Forms.RadioButton radioButtonTypist;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraWizard.WizardPage wizardPage2;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxSelectItems;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckEdit checkEditSelectAll;
        private DevExpress.XtraEditors.LabelControl labelControl3;
    }
}
