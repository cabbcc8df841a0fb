/*
 * Specializes the shared main tool strip for settings, which offer no create or delete actions.
 * The constructor hides New, Delete and the separator shown with them. Only Refresh, Save and
 * ResetService clicks go to the inherited onRepresentatorClick handler, and attach and detach list
 * the same three items.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace RalviVik.MFP.RALRIVEX.Administration
{
    [DesignerCategory("Code")]
    internal sealed class MainToolStripSettings : BaseMainToolStrip
    {
        #region .ctors
        public MainToolStripSettings()
        {
            hideNewToolStripItem();
            hideDeleteToolStripItem();
        }
        #endregion .ctors

        #region Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // As in the folders strip, this is the base class's detachHandlers, not this
                // class's override.
                base.detachHandlers();
                Items.Clear();
            }

            base.Dispose(disposing);
        }

        private void hideNewToolStripItem()
        {
            NewItem.Visible = false;
        }

        private void hideDeleteToolStripItem()
        {
            ResetToolStripSeparator.Visible = false;
            DeleteItem.Visible = false;
        }

        public override void attachHandlers()
        {
            RefreshItem.Click += onRepresentatorClick;
            SaveItem.Click += onRepresentatorClick;
            ResetServiceItem.Click += onRepresentatorClick;
        }

        public override void detachHandlers()
        {
            RefreshItem.Click -= onRepresentatorClick;
            SaveItem.Click -= onRepresentatorClick;
            ResetServiceItem.Click -= onRepresentatorClick;
        }
        #endregion Methods
    }
}
