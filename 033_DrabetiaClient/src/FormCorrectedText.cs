/*
 * Shows an RTF file read-only in a window centered on its screen, with buttons to copy its plain
 * text to the clipboard or close it. LoadRTF sets the captions, loads the file and shows the form,
 * and every close path empties the text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DrabeTia.Client
{
    public class FormCorrectedText : Form
    {
        private IContainer components;
        private RichTextBox richTextBox1;
        private Button btnOK;
        private Button btnCopy;

        public FormCorrectedText()
        {
            InitializeComponent();
        }

        public void LoadRTF(string rtfFilename, string title, string ok, string copy)
        {
            this.Text = title;
            btnOK.Text = ok;
            btnCopy.Text = copy;
            richTextBox1.LoadFile(rtfFilename);

            // Center it
            Left = (Screen.GetBounds(this).Width - this.Width) / 2;
            // Top is half the leftover screen height, e.g. a 1080-high screen and a 640-high form
            // give 220.
            Top = (Screen.GetBounds(this).Height - this.Height) / 2;

            // It's readonly 
            richTextBox1.ReadOnly = true;

            Show();
        }
        public void HideMe()
        {
            richTextBox1.Clear();
            Close();
        }
        
        private void btnOK_Click(object sender, EventArgs e)
        {
            HideMe();
        }

        private void FormCorrectedText_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FormClosing fires on every close, including the title-bar close button, so the text
            // is emptied even when HideMe is bypassed.
            richTextBox1.Clear();
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Text is the plain text, so RTF formatting is not copied.
            Clipboard.SetText(richTextBox1.Text);
        }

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
            this.richTextBox1 = new RichTextBox();
            this.btnOK = new Button();
            this.btnCopy = new Button();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.richTextBox1.BackColor = Color.White;
            this.richTextBox1.Location = new Point(10, 10);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new Size(982, 554);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(887, 570);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(105, 27);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCopy.Location = new Point(776, 570);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new Size(105, 27);
            this.btnCopy.TabIndex = 2;
            this.btnCopy.Text = "Copy";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new EventHandler(this.btnCopy_Click);
            // 
            // FormCorrectedText
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(999, 599);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.richTextBox1);
            this.Name = "FormCorrectedText";
            this.Text = "Speech Recognition Corrected Text";
            this.FormClosing += new FormClosingEventHandler(this.FormCorrectedText_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
