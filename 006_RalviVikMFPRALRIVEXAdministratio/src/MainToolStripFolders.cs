/*
 * Specializes the shared main tool strip for folder editing. The constructor sets a
 * folder-specific image and tooltips, and attachHandlers sends Save, New, Delete, Refresh and
 * ResetService clicks to the single inherited onRepresentatorClick handler. detachHandlers removes
 * exactly the same subscriptions, so any item added to one list must be added to the other.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace RalviVik.MFP.RALRIVEX.Administration
{
    [DesignerCategory("Code")]
    internal sealed class MainToolStripFolders : BaseMainToolStrip
    {
        public MainToolStripFolders()
        {
            initializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // This calls the base class's detachHandlers, not the override below, before the
                // item collection is cleared.
                base.detachHandlers();
                Items.Clear();
            }

            base.Dispose(disposing);
        }

        public override void attachHandlers()
        {
            SaveItem.Click += onRepresentatorClick;
            NewItem.Click += onRepresentatorClick;
            DeleteItem.Click += onRepresentatorClick;
            RefreshItem.Click += onRepresentatorClick;
            ResetServiceItem.Click += onRepresentatorClick;
        }

        public override void detachHandlers()
        {
            SaveItem.Click -= onRepresentatorClick;
            NewItem.Click -= onRepresentatorClick;
            DeleteItem.Click -= onRepresentatorClick;
            RefreshItem.Click -= onRepresentatorClick;
            ResetServiceItem.Click -= onRepresentatorClick;
        }

        private void initializeComponent()
        {
            NewItem.Image = ((System.Drawing.Image)(Resources.NewFolder));
            NewItem.ToolTipText = Resources.NewFolderToolTip;
            // Scaling is turned off, so the folder icon keeps its own size instead of being fitted
            // to the strip.
            NewItem.ImageScaling = ToolStripItemImageScaling.None;

            DeleteItem.ToolTipText = Resources.DeleteFolderToolTip;
        }
    }
}
