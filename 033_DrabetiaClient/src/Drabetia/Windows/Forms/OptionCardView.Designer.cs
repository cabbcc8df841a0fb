namespace DrabeTia.Windows.Forms
{
    partial class OptionCardView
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionCardView));
            this.listBoxControlCards = new DevExpress.XtraEditors.ListBoxControl();
            this.panelControlCard = new DevExpress.XtraEditors.PanelControl();
            this.panelControlView = new DevExpress.XtraEditors.PanelControl();
            this.labelControlDescription = new DevExpress.XtraEditors.LabelControl();
            this.labelControlTitle = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControlCards)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlCard)).BeginInit();
            this.panelControlCard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlView)).BeginInit();
            this.SuspendLayout();
            // 
            // listBoxControlCards
            // 
            resources.ApplyResources(this.listBoxControlCards, "listBoxControlCards");
            this.listBoxControlCards.Name = "listBoxControlCards";
            this.listBoxControlCards.SelectedIndexChanged += new System.EventHandler(this.listBoxControlCards_SelectedIndexChanged);
            // 
            // panelControlCard
            // 
            this.panelControlCard.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlCard.Controls.Add(this.panelControlView);
            this.panelControlCard.Controls.Add(this.labelControlDescription);
            this.panelControlCard.Controls.Add(this.labelControlTitle);
            resources.ApplyResources(this.panelControlCard, "panelControlCard");
            this.panelControlCard.Name = "panelControlCard";
            // 
            // panelControlView
            // 
            this.panelControlView.AutoScroll = true;
            this.panelControlView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.panelControlView, "panelControlView");
            this.panelControlView.Name = "panelControlView";
            this.panelControlView.HandleCreated += new System.EventHandler(this.panelControlView_HandleCreated);
            // 
            // labelControlDescription
            // 
            resources.ApplyResources(this.labelControlDescription, "labelControlDescription");
            this.labelControlDescription.Name = "labelControlDescription";
            // 
            // labelControlTitle
            // 
            this.labelControlTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlTitle.Appearance.Font")));
            this.labelControlTitle.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelControlTitle, "labelControlTitle");
            this.labelControlTitle.Name = "labelControlTitle";
            // 
            // OptionCardView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControlCard);
            this.Controls.Add(this.listBoxControlCards);
            this.Name = "OptionCardView";
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControlCards)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlCard)).EndInit();
            this.panelControlCard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.ListBoxControl listBoxControlCards;
        private DevExpress.XtraEditors.PanelControl panelControlCard;
        private DevExpress.XtraEditors.PanelControl panelControlView;
        private DevExpress.XtraEditors.LabelControl labelControlDescription;
        private DevExpress.XtraEditors.LabelControl labelControlTitle;
    }
}
