namespace QualaTix
{
    partial class ValidateForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.grpStatus = new System.Windows.Forms.GroupBox();
            this.prgProgressBar = new System.Windows.Forms.ProgressBar();
            this.lblProgressMsg = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblSuccessMsg = new System.Windows.Forms.Label();
            this.lblSuccessMsg2 = new System.Windows.Forms.Label();
            this.grpStatus.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(109, 150);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(97, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpStatus
            // 
            this.grpStatus.Controls.Add(this.prgProgressBar);
            this.grpStatus.Controls.Add(this.lblProgressMsg);
            this.grpStatus.Location = new System.Drawing.Point(13, 4);
            this.grpStatus.Name = "grpStatus";
            this.grpStatus.Size = new System.Drawing.Size(288, 65);
            this.grpStatus.TabIndex = 5;
            this.grpStatus.TabStop = false;
            // 
            // prgProgressBar
            // 
            this.prgProgressBar.Location = new System.Drawing.Point(8, 31);
            this.prgProgressBar.Name = "prgProgressBar";
            this.prgProgressBar.Size = new System.Drawing.Size(273, 23);
            this.prgProgressBar.Step = 2;
            this.prgProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.prgProgressBar.TabIndex = 5;
            // 
            // lblProgressMsg
            // 
            this.lblProgressMsg.AutoSize = true;
            this.lblProgressMsg.Location = new System.Drawing.Point(8, 12);
            this.lblProgressMsg.Name = "lblProgressMsg";
            this.lblProgressMsg.Size = new System.Drawing.Size(101, 13);
            this.lblProgressMsg.TabIndex = 5;
            this.lblProgressMsg.Text = "progress message...";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblSuccessMsg2);
            this.groupBox1.Controls.Add(this.lblSuccessMsg);
            this.groupBox1.Location = new System.Drawing.Point(13, 75);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(288, 66);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // lblSuccessMsg
            // 
            this.lblSuccessMsg.Location = new System.Drawing.Point(8, 13);
            this.lblSuccessMsg.Name = "lblSuccessMsg";
            this.lblSuccessMsg.Size = new System.Drawing.Size(273, 23);
            this.lblSuccessMsg.TabIndex = 0;
            this.lblSuccessMsg.Text = "Success Message";
            this.lblSuccessMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSuccessMsg2
            // 
            this.lblSuccessMsg2.Location = new System.Drawing.Point(8, 36);
            this.lblSuccessMsg2.Name = "lblSuccessMsg2";
            this.lblSuccessMsg2.Size = new System.Drawing.Size(273, 23);
            this.lblSuccessMsg2.TabIndex = 1;
            this.lblSuccessMsg2.Text = "Success Message";
            this.lblSuccessMsg2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ValidateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 184);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpStatus);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ValidateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Validating Sync GUID....";
            this.grpStatus.ResumeLayout(false);
            this.grpStatus.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox grpStatus;
        private System.Windows.Forms.ProgressBar prgProgressBar;
        private System.Windows.Forms.Label lblProgressMsg;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblSuccessMsg;
        private System.Windows.Forms.Label lblSuccessMsg2;
    }
}
