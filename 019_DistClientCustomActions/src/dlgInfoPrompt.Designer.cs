using Microsoft.VisualBasic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace DistClient_CustomActions {
    [DesignerGenerated()]
    public partial class dlgInfoPrompt : System.Windows.Forms.Form {
	
	    //Form overrides dispose to clean up the component list.
	    [System.Diagnostics.DebuggerNonUserCode()]
	    protected override void Dispose(bool disposing)
	    {
		    try {
			    if (disposing && components != null) {
				    components.Dispose();
			    }
		    }
		    finally {
			    base.Dispose(disposing);
		    }
	    }
	
	    //Required by the Windows Form Designer
	    private System.ComponentModel.IContainer components;
	
	    //NOTE: The following procedure is required by the Windows Form Designer
	    //It can be modified using the Windows Form Designer.  
	    //Do not modify it using the code editor.
	    [System.Diagnostics.DebuggerStepThrough()]
	    private void InitializeComponent() {
		    this._lblDescr = new System.Windows.Forms.Label();
		    this._lblPrompt = new System.Windows.Forms.Label();
		    this._txtValue = new System.Windows.Forms.TextBox();
		    this._btnOK = new System.Windows.Forms.Button();
		    this.SuspendLayout();
		    //
		    //lblDescr
		    //
		    this._lblDescr.Location = new System.Drawing.Point(12, 9);
		    this._lblDescr.Name = "lblDescr";
		    this._lblDescr.Size = new System.Drawing.Size(296, 24);
		    this._lblDescr.TabIndex = 4;
		    this._lblDescr.Text = "Descr...";
		    //
		    //lblPrompt
		    //
		    this._lblPrompt.Location = new System.Drawing.Point(12, 41);
		    this._lblPrompt.Name = "lblPrompt";
		    this._lblPrompt.Size = new System.Drawing.Size(60, 20);
		    this._lblPrompt.TabIndex = 5;
		    this._lblPrompt.Text = "Prompt:";
		    //
		    //txtValue
		    //
		    this._txtValue.Location = new System.Drawing.Point(78, 38);
		    this._txtValue.Name = "txtValue";
		    this._txtValue.Size = new System.Drawing.Size(230, 20);
		    this._txtValue.TabIndex = 0;
		    //
		    //btnOK
		    //
		    this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		    this._btnOK.Location = new System.Drawing.Point(233, 68);
		    this._btnOK.Name = "btnOK";
		    this._btnOK.Size = new System.Drawing.Size(75, 23);
		    this._btnOK.TabIndex = 1;
		    this._btnOK.Text = "OK";
		    //
		    //dlgInfoPrompt
		    //
		    this.AcceptButton = this._btnOK;
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.ClientSize = new System.Drawing.Size(321, 110);
		    this.ControlBox = false;
		    this.Controls.Add(this._btnOK);
		    this.Controls.Add(this._txtValue);
		    this.Controls.Add(this._lblPrompt);
		    this.Controls.Add(this._lblDescr);
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		    this.MaximizeBox = false;
		    this.MinimizeBox = false;
		    this.Name = "dlgInfoPrompt";
		    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		    this.Text = "dlgInfoPrompt";
		    this.ResumeLayout(false);
		    this.PerformLayout();
	    }

	    internal virtual Label lblDescr {
		    get { return _lblDescr; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		    set { _lblDescr = value; }
	    }
	    private Label _lblDescr;
	    internal virtual Label lblPrompt {
		    get { return _lblPrompt; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		    set { _lblPrompt = value; }
	    }
	    private Label _lblPrompt;
	    internal virtual TextBox txtValue {
		    get { return _txtValue; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		    set { _txtValue = value; }
	    }
	    private TextBox _txtValue;
	    internal virtual Button btnOK {
		    get { return _btnOK; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		    set { _btnOK = value; }
	    }
	    private Button _btnOK;
    }
}
