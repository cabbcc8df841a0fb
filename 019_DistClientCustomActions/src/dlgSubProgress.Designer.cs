using Microsoft.VisualBasic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace DistClient_CustomActions {
    [DesignerGenerated()]
    public partial class dlgSubProgress : System.Windows.Forms.Form {
	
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
		    this._pbProgress = new System.Windows.Forms.ProgressBar();
		    this._lblDescr = new System.Windows.Forms.Label();
		    this._lblCurrentStep = new System.Windows.Forms.Label();
		    this.SuspendLayout();
		    //
		    //pbProgress
		    //
		    this._pbProgress.Location = new System.Drawing.Point(15, 79);
		    this._pbProgress.Name = "pbProgress";
		    this._pbProgress.Size = new System.Drawing.Size(293, 20);
		    this._pbProgress.TabIndex = 0;
		    //
		    //lblDescr
		    //
		    this._lblDescr.Location = new System.Drawing.Point(12, 9);
		    this._lblDescr.Name = "lblDescr";
		    this._lblDescr.Size = new System.Drawing.Size(296, 27);
		    this._lblDescr.TabIndex = 4;
		    this._lblDescr.Text = "Descr...";
		    //
		    //lblCurrentStep
		    //
		    this._lblCurrentStep.Location = new System.Drawing.Point(13, 44);
		    this._lblCurrentStep.Name = "lblCurrentStep";
		    this._lblCurrentStep.Size = new System.Drawing.Size(296, 27);
		    this._lblCurrentStep.TabIndex = 5;
		    this._lblCurrentStep.Text = "CurrentStep...";
		    //
		    //dlgSubProgress
		    //
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.ClientSize = new System.Drawing.Size(321, 110);
		    this.ControlBox = false;
		    this.Controls.Add(this._lblCurrentStep);
		    this.Controls.Add(this._lblDescr);
		    this.Controls.Add(this._pbProgress);
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		    this.MaximizeBox = false;
		    this.MinimizeBox = false;
		    this.Name = "dlgSubProgress";
		    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		    this.Text = "dlgSubProgress";
		    this.ResumeLayout(false);
	    }

	    internal virtual ProgressBar pbProgress {
		    get { return _pbProgress; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		    set { _pbProgress = value; }
	    }
	    private ProgressBar _pbProgress;
	    internal virtual Label lblDescr {
		    get { return _lblDescr; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		    set { _lblDescr = value; }
	    }
	    private Label _lblDescr;
	    internal virtual Label lblCurrentStep {
		    get { return _lblCurrentStep; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		    set { _lblCurrentStep = value; }
	    }
	    private Label _lblCurrentStep;
    }
}
