/*
 * Adapts the shared administration tool strip for the templates view. Construction swaps in the
 * New button's template image and tooltip and the Delete tooltip. The Click events of the Save,
 * New, Delete, Refresh and Reset Service items are all routed to the one base handler
 * onRepresentatorClick. attachHandlers and detachHandlers subscribe and unsubscribe the same five
 * items, so they are meant to be called as a pair.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace RalviVik.MFP.RALRIVEX.Administration
{
   /// <summary>
   /// Implements a templates MainToolStrip description for administration client.
   /// </summary>
   [DesignerCategory("Code")]
   internal sealed class MainToolStripTemplates : BaseMainToolStrip
   {
      #region Construction

      public MainToolStripTemplates()
      {
         initializeComponent();
      }

      #endregion

      protected override void Dispose(bool disposing)
      {
         // Managed cleanup runs only on an explicit Dispose, not from a finalizer.
         if (disposing)
         {
            base.detachHandlers();
            Items.Clear();
         }
         base.Dispose(disposing);
      }

      #region Private privateMethods

      private void initializeComponent()
      {
         NewItem.Image = Resources.NewTemplate;
         NewItem.ToolTipText = Resources.NewTemplateToolTip;
         // None keeps the template image at its own pixel size instead of scaling it to the
         // strip's image size.
         NewItem.ImageScaling = ToolStripItemImageScaling.None;

         DeleteItem.ToolTipText = Resources.DeleteTemplateToolTip;
      }

      #endregion

      #region AttachDetach

      public override void attachHandlers()
      {
         SaveItem.Click += new EventHandler(onRepresentatorClick);
         NewItem.Click += new EventHandler(onRepresentatorClick);
         DeleteItem.Click += new EventHandler(onRepresentatorClick);
         RefreshItem.Click += new EventHandler(onRepresentatorClick);
         ResetServiceItem.Click += new EventHandler(onRepresentatorClick);
      }

      public override void detachHandlers()
      {
         // A new delegate for the same target and method compares equal, so each -= removes the
         // handler added by the matching += in attachHandlers.
         SaveItem.Click -= new EventHandler(onRepresentatorClick);
         NewItem.Click -= new EventHandler(onRepresentatorClick);
         DeleteItem.Click -= new EventHandler(onRepresentatorClick);
         RefreshItem.Click -= new EventHandler(onRepresentatorClick);
         ResetServiceItem.Click -= new EventHandler(onRepresentatorClick);
      }
      #endregion
   }
}
