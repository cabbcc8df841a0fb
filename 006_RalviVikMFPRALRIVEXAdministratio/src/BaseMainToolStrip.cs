/*
 * Builds the main toolbar with New, Save, Refresh, Delete and Reset Service buttons in a fixed
 * order, divided by separators. Each button is exposed through a property so owners and subclasses
 * can reach and wire it. onRepresentatorClick is a shared click handler: it runs the action
 * carried by any item that implements IActionRepresentator. attachHandlers is called at the end of
 * construction and detachHandlers is called on disposal. Both do nothing here.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace RalviVik.MFP.RALRIVEX.Administration
{
	[DesignerCategory("Code")]
	internal class BaseMainToolStrip : ToolStrip
	{
		private StandardToolStripItem m_newItem;
		private StandardToolStripItem m_save;
		private StandardToolStripItem m_refresh;
		private StandardToolStripItem m_deleteItem;
		private StandardToolStripItem m_resetServiceItem;
		/// <summary>
		/// Kept as a field, unlike the three other separators, so it can be reached through
		/// ResetToolStripSeparator.
		/// </summary>
		private ToolStripSeparator m_resetToolStripSeparator;
		public BaseMainToolStrip ()
		{
			initializeComponent ();
		}

		/// <summary>
		/// Handlers are detached before the items are cleared, so overrides can still reach the
		/// buttons.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing) {
				detachHandlers ();
				Items.Clear ();
			}
			base.Dispose (disposing);
		}

		public StandardToolStripItem NewItem {
			get { return m_newItem; }
		}

		public StandardToolStripItem RefreshItem {
			get { return m_refresh; }
		}

		public StandardToolStripItem SaveItem {
			get { return m_save; }
		}

		public StandardToolStripItem DeleteItem {
			get { return m_deleteItem; }
		}

		public StandardToolStripItem ResetServiceItem {
			get { return m_resetServiceItem; }
		}

		public ToolStripSeparator ResetToolStripSeparator {
			get { return m_resetToolStripSeparator; }
		}

		public virtual void attachHandlers ()
		{
		}

		/// <summary>
		/// This version does nothing because in order to detach handlers we must
		/// have access to the handlers hooked by the IAction implementation, 
		/// and there is no way there. Subclasses may provide their own implementation
		/// with proper references
		/// </summary>
		public virtual void detachHandlers ()
		{
		}

		/// <summary>
		/// Ignores senders that are not action representators or have no action attached, so it can
		/// be hooked to any item without failing.
		/// </summary>
		protected void onRepresentatorClick (object sender, EventArgs args)
		{
			IActionRepresentator actionRepresentator = sender as IActionRepresentator;
			if (actionRepresentator == null) {
				return;
			}
			if (actionRepresentator.RepresentedAction == null) {
				return;
			}

			actionRepresentator.RepresentedAction.execute ();
		}

		private void initializeComponent ()
		{
			Stretch = true;

			m_newItem = new StandardToolStripItem ();
			m_newItem.Image = Resources.NewFolder;
			m_newItem.ToolTipText = Resources.ToolStripButtonNewFolder;
			m_newItem.ImageScaling = ToolStripItemImageScaling.None;
			m_newItem.Padding = new Padding (6, 0, 6, 0);

			m_save = new StandardToolStripItem ();
			m_save.Image = Resources.save;
			m_save.ImageScaling = ToolStripItemImageScaling.None;
			m_save.ToolTipText = Resources.ToolStripButtonSave;
			m_save.Padding = new Padding (6, 0, 6, 0);

			m_refresh = new StandardToolStripItem ();
			m_refresh.Image = Resources.refresh;
			m_refresh.ImageScaling = ToolStripItemImageScaling.None;
			m_refresh.ToolTipText = Resources.ToolStripButtonRefresh;
			m_refresh.Padding = new Padding (6, 0, 6, 0);

			m_deleteItem = new StandardToolStripItem ();
			m_deleteItem.Image = Resources.delete;
			m_deleteItem.ImageScaling = ToolStripItemImageScaling.None;
			m_deleteItem.ToolTipText = Resources.ToolStripButtonDeleteFolder;
			// The right padding of 12 here and the left padding of 12 on the reset item widen the
			// gap around the reset separator: 12 + 12 instead of the 6 + 6 used between other
			// buttons.
			m_deleteItem.Padding = new Padding (6, 0, 12, 0);

			m_resetServiceItem = new StandardToolStripItem ();
			m_resetServiceItem.Image = Resources.reset;
			m_resetServiceItem.ImageScaling = ToolStripItemImageScaling.None;
			m_resetServiceItem.ToolTipText = Resources.ToolStripButtonResetService;
			m_resetServiceItem.Padding = new Padding (12, 0, 6, 0);

			m_resetToolStripSeparator = new ToolStripSeparator ();

			Items.Add (m_newItem);
			Items.Add (new ToolStripSeparator ());
			Items.Add (m_save);
			Items.Add (new ToolStripSeparator ());
			Items.Add (m_refresh);
			Items.Add (new ToolStripSeparator ());
			Items.Add (m_deleteItem);
			Items.Add (m_resetToolStripSeparator);
			Items.Add (m_resetServiceItem);
			Padding = new Padding (1, 3, 2, 3);
			// Items that do not fit the toolbar width move into the overflow drop-down.
			LayoutStyle = ToolStripLayoutStyle.StackWithOverflow;

			// Called from the constructor, so an override runs before the body of any derived
			// constructor has executed.
			attachHandlers ();
		}
	}
}
