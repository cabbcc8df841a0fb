/*
 * Extends the DevExpress text editor into a search box that shows gray italic placeholder text
 * while no search text has been entered. The typed value is kept separately in SearchText, and the
 * focus handlers swap the placeholder in and out of Text. bIsMakingEmpty marks these programmatic
 * changes so they are never copied into SearchText.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace DrabeTia.Windows.Forms
{
    public partial class SearchTextEdit : TextEdit
    {
		/// <summary>
		/// True only around programmatic Text and style changes; while set, OnEditValueChanged
		/// neither copies Text nor raises the base notification.
		/// </summary>
		bool bIsMakingEmpty;
        string emptyText;
        string searchText;
        
        public string EmptyText
        {
            get { return emptyText; }
            set
            {
                emptyText = value;

                // The placeholder is shown at once only when no search text exists; otherwise it
                // appears at the next focus loss that finds the box empty.
                if (IsEmpty)
                {
                    bIsMakingEmpty = true;

                    Text = EmptyText;

                    bIsMakingEmpty = false;
                    Refresh();
                }
            }
        }

        public bool IsEmpty
        {
            // Tests SearchText, not Text, so the placeholder never counts as input; true from the
            // start because searchText begins null.
            get { return string.IsNullOrEmpty(SearchText); }
        }
        
        public SearchTextEdit()
        {
            bIsMakingEmpty = true;
            

            // Starts in placeholder style but sets no Text; a placeholder appears only once
            // EmptyText is assigned.
            Font = new System.Drawing.Font(Font, FontStyle.Italic);
            ForeColor = SystemColors.ControlDark;

            bIsMakingEmpty = false;
            Refresh();

        }

        protected override void OnEditValueChanged()
        {
            if (!bIsMakingEmpty)
            {
                SearchText = Text;
                base.OnEditValueChanged();
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            if (IsEmpty)
            {
                bIsMakingEmpty = true;

                Text = EmptyText;
                Font = new System.Drawing.Font(Font, FontStyle.Italic);
                ForeColor = SystemColors.ControlDark;

                bIsMakingEmpty = false;
                Refresh();
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            if (IsEmpty)
            {
                bIsMakingEmpty = true;

                Text = string.Empty;
                Font = new System.Drawing.Font(Font, FontStyle.Regular);
                ForeColor = SystemColors.ControlText;

                bIsMakingEmpty = false;
                Refresh();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // The pointer over the rightmost 30 pixels gets the default cursor; elsewhere the
            // cursor is left unchanged.
            if (e.X > this.ClientRectangle.Right - 30)
            {
                this.Cursor = Cursors.Default;
            }
        }

        public string SearchText
        {
            get
            {
                return searchText;
            }
            set
            {
                searchText = value;
            }
        }
        
    }
}
