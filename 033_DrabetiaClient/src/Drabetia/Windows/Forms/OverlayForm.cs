/*
 * A borderless, topmost, non-activating window sits over a control's client area and covers it
 * with a translucent fill of BackColor, leaving holes where chosen controls sit. The constructor
 * hooks the owner's resize and the containing form's move, resize, load, activation and close
 * events. Those handlers keep the window's screen bounds matched to the owner through TrackBounds
 * and re-render through OnPaintOverlay, which pushes a bitmap with SetBits instead of normal
 * painting. Disposing either form unhooks every handler and disposes the overlay. HighlightControl
 * and ResetControls manage the cut-out list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Windows.Forms
{
    public class OverlayForm : Form
    {
        #region Fields

        /// <summary>
        /// The control whose client rectangle the overlay covers; its ClientSize sets the rendered
        /// bitmap size.
        /// </summary>
        private Control owner;
        /// <summary>
        /// Controls left unfilled; each one carries a LocationChanged handler for as long as it is
        /// in the list.
        /// </summary>
        private List<Control> highlightControl = new List<Control>();
        /// <summary>
        /// Holds 0 when idle and 1 while OnPaintOverlay renders.
        /// </summary>
        private Int32 lck;
        private const int WS_EX_NOACTIVATE = 0x08000000;

        /// <summary>
        /// Form containing the owner; OnPaintOverlay skips painting once this is null or disposed.
        /// </summary>
        Form parentForm = null;

        #endregion Fields

        #region Constructors

        public OverlayForm(Control owner)
        {
            this.owner = owner;
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.FormBorderStyle = FormBorderStyle.None;

            // FindForm gives null when the owner is not yet inside a form, so the owner must be
            // parented before the overlay is built.
            parentForm = owner.FindForm();

            if (parentForm == null)
            {
                throw new NullReferenceException("owner.FindForm() failed to return a valid form object");
            }

            parentForm.Move += new EventHandler(owner_Move);
            parentForm.ResizeEnd += new EventHandler(OverlayForm_ResizeEnd);

            owner.Resize += new EventHandler(owner_Resize);
            // Load reuses owner_Resize so the first layout after the parent loads sizes and paints
            // the overlay.
            parentForm.Load += new EventHandler(owner_Resize);
            parentForm.Disposed += new EventHandler(OverlayForm_Disposed);
            // The overlay's own disposal and the parent's disposal go to the same handler, so
            // either side tearing down unhooks everything.
            this.Disposed += new EventHandler(OverlayForm_Disposed);

            parentForm.FormClosed += new FormClosedEventHandler(owner_FormClosed);
            parentForm.Activated += new EventHandler(OverlayForm_Activated);
            parentForm.Deactivate += new EventHandler(OverlayForm_Deactivate);

            this.TopMost = true;

            // Positions the window before showing it; no content is rendered here, only on a later
            // OnPaintOverlay call.
            TrackBounds();

            this.Show();
            
            SetStyle(ControlStyles.Selectable, false);
        }

        private void OverlayForm_Disposed(object sender, EventArgs e)
        {
            Logger.Debug("Unregistering event handlers from parent form");

            try
            {
                // Removing this subscription first keeps the Dispose call in the finally block
                // from re-entering this handler.
                this.Disposed -= OverlayForm_Disposed;
            }
            catch (Exception exc)
            {
                Logger.Error("Error unregistering event handlers from overlay object: {0}", exc);
            }

            try
            {
                owner.Resize -= owner_Resize;
            }
            catch (Exception exc)
            {
                Logger.Error("Error unregistering event handlers from owner: {0}", exc);
            }

            try
            {
                // The parent's handlers are removed from the tracked parent form, whichever form
                // is the sender.
                Form f = parentForm ?? ((Form)sender);

                f.Move -= owner_Move;
                f.ResizeEnd -= OverlayForm_ResizeEnd;
                f.Load -= owner_Resize;
                f.Disposed -= OverlayForm_Disposed;
                f.FormClosed -= owner_FormClosed;
                f.Activated -= OverlayForm_Activated;
                f.Deactivate -= OverlayForm_Deactivate;
            }
            catch (Exception exc)
            {
                Logger.Error("Error unregistering event handlers from parent form: {0}", exc);
            }
            finally
            {
                // Clearing the form makes later OnPaintOverlay calls return early.
                parentForm = null;

                if (!this.IsDisposed)
                {
                    this.Dispose();
                }
            }
        }

        private void OverlayForm_ResizeEnd(object sender, EventArgs e)
        {
            // Renders at the owner's current ClientSize, then re-tracks position and size.
            OnPaintOverlay();
            TrackBounds();
        }

        private void OverlayForm_Activated(object sender, EventArgs e)
        {
            // The overlay is visible only while the parent form is active, so this topmost window
            // does not stay above other applications.
            this.Visible = true;
        }

        private void OverlayForm_Deactivate(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void owner_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Close();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams Params = base.CreateParams;
                // WS_EX_NOACTIVATE keeps the overlay from taking activation; the other two bits
                // are added with it each time the handle is created.
                Params.ExStyle |= WS_EX_NOACTIVATE | 0x00080000 | 0x00000020;
                return Params;
            }
        }

        private void owner_Resize(object sender, EventArgs e)
        {
            // horrible hack to detect when the maximize button has been pressed.
            // track the bounds of the parent control to the bounds of the owner whenever
            // we detect a resize event.
            if(TrackBounds()) OnPaintOverlay();
        }

        private void owner_Move(object sender, EventArgs e)
        {
            TrackBounds();
        }

        private void highlightControl_LocationChanged(object sender, EventArgs e)
        {
            OnPaintOverlay();
        }

        private bool TrackBounds()
        {
            // The window always moves. It is resized, and true returned, only when sizes differ.
            // For example, an owner client of 400x300 at screen (100,50) moves the overlay to
            // (100,50) and returns false if it is already 400x300.
            Rectangle bounds = owner.RectangleToScreen(owner.ClientRectangle);
            this.Location = bounds.Location;

            if (this.Bounds.Size != bounds.Size)
            {
                this.Size = bounds.Size;
                return true;
            }

            return false;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // Styles are set before the base call so they apply once the handle exists.
            InitializeStyles();
            base.OnHandleCreated(e);
        }

        private void InitializeStyles()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            // Together with the empty paint overrides, this leaves the window's pixels coming only
            // from SetBits.
            this.SetStyle(ControlStyles.Opaque, true);
            this.UpdateStyles();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {

        }
        protected override void OnPaint(PaintEventArgs e)
        {
        }


        public virtual void OnPaintOverlay()
        {
            if (this.IsDisposed || this.parentForm == null || this.parentForm.IsDisposed)
            {
                Logger.Debug("An attempt to repaint a disposed object was averted");

                return;
            }

            // dont try to render zero alpha images.
            if (this.owner.ClientSize.Width <= 0 || this.owner.ClientSize.Height <= 0)
            {
                return;
            }

            // Exchange returns the old value, so only a call that finds 0 renders. A call arriving
            // mid-render returns without painting.
            if (Interlocked.Exchange(ref this.lck, 1) == 0)
            {
                // A new Bitmap is 32bpp ARGB and starts fully transparent, so with no highlighted
                // controls the overlay shows nothing.
                Bitmap img = new Bitmap(owner.ClientSize.Width, owner.ClientSize.Height);
                Graphics g = Graphics.FromImage(img);

                if (highlightControl.Count > 0)
                {
                    // everythign except the highlighted control should have the
                    // translucent fill color applied
                    Region r = new Region(this.ClientRectangle);

                    foreach (Control ctrl in highlightControl)
                    {
                        // Screen coordinates are mapped into overlay client space. For example, a
                        // control at screen (150,80) of size 50x20 under an overlay at (100,50)
                        // leaves a hole at (50,30,50,20).
                        Rectangle ctrlrect = ctrl.RectangleToScreen(ctrl.ClientRectangle);
                        ctrlrect = this.RectangleToClient(ctrlrect);
                        r.Exclude(ctrlrect);
                    }

                    // Alpha 200 of 255 makes the fill mostly opaque.
                    g.FillRegion(new SolidBrush(Color.FromArgb(200, this.BackColor)), r);
                }

                // set our bitmap to the layered window
                this.SetBits(img);

                g.Dispose();
                img.Dispose();

                Interlocked.Exchange(ref lck, 0);
            }
        }

        public void SetBits(Bitmap bitmap)
        {
            // Throws unless the format is canonical and has alpha, as with the 32bpp ARGB bitmap
            // OnPaintOverlay builds.
            if (!Bitmap.IsCanonicalPixelFormat(bitmap.PixelFormat) || !Bitmap.IsAlphaPixelFormat(bitmap.PixelFormat))
                throw new ApplicationException("The bitmap must be 32 bits per pixel with an alpha channel.");

            // The idea of this is very simple,
            // 1. Create a compatible DC with screen;
            // 2. Select the bitmap with 32bpp with alpha-channel in the compatible DC;
            // 3. Call the UpdateLayeredWindow.

            IntPtr oldBits = IntPtr.Zero;
            IntPtr screenDC = Win32.GetDC(IntPtr.Zero);
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr memDc = Win32.CreateCompatibleDC(screenDC);

            try
            {
                // Passing Left and Top moves the window together with the new content.
                Win32.Point topLoc = new Win32.Point(this.Left, this.Top);
                Win32.Size bitMapSize = new Win32.Size(bitmap.Width, bitmap.Height);
                Win32.BLENDFUNCTION blendFunc = new Win32.BLENDFUNCTION();
                Win32.Point srcLoc = new Win32.Point(0, 0);

                hBitmap = bitmap.GetHbitmap(System.Drawing.Color.FromArgb(0));
                oldBits = Win32.SelectObject(memDc, hBitmap);

                blendFunc.BlendOp = Win32.AC_SRC_OVER;
                // Constant alpha 255 with AC_SRC_ALPHA lets each pixel's own alpha alone decide
                // transparency.
                blendFunc.SourceConstantAlpha = 255;
                blendFunc.AlphaFormat = Win32.AC_SRC_ALPHA;
                blendFunc.BlendFlags = 0;

                Win32.UpdateLayeredWindow(Handle, screenDC, ref topLoc, ref bitMapSize, memDc, ref srcLoc, 0, ref blendFunc, Win32.ULW_ALPHA);
            }
            finally
            {
                if (hBitmap != IntPtr.Zero)
                {
                    // Restores the DC's previous object before deleting the bitmap, since a GDI
                    // object should not be deleted while selected into a DC.
                    Win32.SelectObject(memDc, oldBits);
                    Win32.DeleteObject(hBitmap);
                }
                Win32.ReleaseDC(IntPtr.Zero, screenDC);
                Win32.DeleteDC(memDc);
            }
        }

        #endregion Constructors

        /// <summary>
        /// There is no duplicate check: adding a control twice gives two entries and two handlers.
        /// ResetControls removes one handler per entry. No repaint happens here.
        /// </summary>
        public void HighlightControl(Control highlightControl)
        {
            this.highlightControl.Add(highlightControl);
            highlightControl.LocationChanged += new EventHandler(highlightControl_LocationChanged);
        }

        public void ResetControls()
        {
            // Unhooks each control before dropping it, so removed controls no longer trigger
            // repaints.
            while (this.highlightControl.Count > 0)
            {
                this.highlightControl[0].LocationChanged -= this.highlightControl_LocationChanged;
                this.highlightControl.RemoveAt(0);
            }
        }

    }
}
