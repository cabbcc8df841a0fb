namespace DrabeTia.Client
{
	partial class NotifyAuthorSelectForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Visual Elements
		private DevExpress.XtraEditors.ListBoxControl clbAuthorList;
		private DevExpress.XtraEditors.CheckedListBoxControl clbAllAuthorList;
		private DevExpress.XtraEditors.TextEdit tbFilter;
		private DevExpress.XtraEditors.LabelControl lblFilter;
		private DevExpress.XtraEditors.SimpleButton btnClearFilter;
		private DevExpress.XtraEditors.SimpleButton btnAddSelected;
		private DevExpress.XtraEditors.SimpleButton btnRemoveSelected;
		private DevExpress.XtraEditors.LabelControl lblAuthorsList;
		private DevExpress.XtraEditors.LabelControl lblAuthorsAvaliable;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.CheckedListBoxControl clbFiltered;
		private DevExpress.XtraEditors.SimpleButton btnUncheck;
		private DevExpress.XtraEditors.SimpleButton btnApply;
		private UpgradeHelpers.VB6.Gui.ListBoxHelper listBoxHelper1;
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotifyAuthorSelectForm));
            this.clbAuthorList = new DevExpress.XtraEditors.ListBoxControl();
            this.clbAllAuthorList = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.tbFilter = new DevExpress.XtraEditors.TextEdit();
            this.lblFilter = new DevExpress.XtraEditors.LabelControl();
            this.btnClearFilter = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddSelected = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveSelected = new DevExpress.XtraEditors.SimpleButton();
            this.lblAuthorsList = new DevExpress.XtraEditors.LabelControl();
            this.lblAuthorsAvaliable = new DevExpress.XtraEditors.LabelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.clbFiltered = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.btnUncheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnApply = new DevExpress.XtraEditors.SimpleButton();
            this.listBoxHelper1 = new UpgradeHelpers.VB6.Gui.ListBoxHelper(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.clbAuthorList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbAllAuthorList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbFiltered)).BeginInit();
            this.SuspendLayout();
            // 
            // clbAuthorList
            // 
            resources.ApplyResources(this.clbAuthorList, "clbAuthorList");
            this.clbAuthorList.Name = "clbAuthorList";
            this.clbAuthorList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // clbAllAuthorList
            // 
            this.clbAllAuthorList.CheckOnClick = true;
            resources.ApplyResources(this.clbAllAuthorList, "clbAllAuthorList");
            this.clbAllAuthorList.HotTrackItems = true;
            this.clbAllAuthorList.Name = "clbAllAuthorList";
            this.clbAllAuthorList.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.clbAllAuthorList_ItemCheck);
            // 
            // tbFilter
            // 
            resources.ApplyResources(this.tbFilter, "tbFilter");
            this.tbFilter.Name = "tbFilter";
            this.tbFilter.TextChanged += new System.EventHandler(this.tbFilter_TextChanged);
            // 
            // lblFilter
            // 
            resources.ApplyResources(this.lblFilter, "lblFilter");
            this.lblFilter.Name = "lblFilter";
            // 
            // btnClearFilter
            // 
            this.btnClearFilter.Image = global::DrabeTia.Client.Properties.Resources.delete_16x16;
            resources.ApplyResources(this.btnClearFilter, "btnClearFilter");
            this.btnClearFilter.Name = "btnClearFilter";
            this.btnClearFilter.Click += new System.EventHandler(this.btnClearFilter_Click);
            // 
            // btnAddSelected
            // 
            this.btnAddSelected.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btnAddSelected.Appearance.Font")));
            this.btnAddSelected.Appearance.Options.UseFont = true;
            this.btnAddSelected.Image = global::DrabeTia.Client.Properties.Resources.folder_add_16x16;
            resources.ApplyResources(this.btnAddSelected, "btnAddSelected");
            this.btnAddSelected.Name = "btnAddSelected";
            this.btnAddSelected.Click += new System.EventHandler(this.btnAddSelected_Click);
            // 
            // btnRemoveSelected
            // 
            this.btnRemoveSelected.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btnRemoveSelected.Appearance.Font")));
            this.btnRemoveSelected.Appearance.Options.UseFont = true;
            this.btnRemoveSelected.Image = global::DrabeTia.Client.Properties.Resources.folder_delete_16x16;
            resources.ApplyResources(this.btnRemoveSelected, "btnRemoveSelected");
            this.btnRemoveSelected.Name = "btnRemoveSelected";
            this.btnRemoveSelected.Click += new System.EventHandler(this.btnRemoveSelected_Click);
            // 
            // lblAuthorsList
            // 
            resources.ApplyResources(this.lblAuthorsList, "lblAuthorsList");
            this.lblAuthorsList.Name = "lblAuthorsList";
            // 
            // lblAuthorsAvaliable
            // 
            resources.ApplyResources(this.lblAuthorsAvaliable, "lblAuthorsAvaliable");
            this.lblAuthorsAvaliable.Name = "lblAuthorsAvaliable";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // clbFiltered
            // 
            this.clbFiltered.CheckOnClick = true;
            resources.ApplyResources(this.clbFiltered, "clbFiltered");
            this.clbFiltered.HotTrackItems = true;
            this.clbFiltered.Name = "clbFiltered";
            this.clbFiltered.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.clbFiltered_ItemCheck);
            // 
            // btnUncheck
            // 
            this.btnUncheck.Image = global::DrabeTia.Client.Properties.Resources.MinusBox;
            resources.ApplyResources(this.btnUncheck, "btnUncheck");
            this.btnUncheck.Name = "btnUncheck";
            this.btnUncheck.Click += new System.EventHandler(this.btnUncheck_Click);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // NotifyAuthorSelectForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnUncheck);
            this.Controls.Add(this.clbFiltered);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblAuthorsAvaliable);
            this.Controls.Add(this.lblAuthorsList);
            this.Controls.Add(this.btnRemoveSelected);
            this.Controls.Add(this.btnAddSelected);
            this.Controls.Add(this.btnClearFilter);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.tbFilter);
            this.Controls.Add(this.clbAllAuthorList);
            this.Controls.Add(this.clbAuthorList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "NotifyAuthorSelectForm";
            ((System.ComponentModel.ISupportInitialize)(this.clbAuthorList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbAllAuthorList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbFiltered)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
