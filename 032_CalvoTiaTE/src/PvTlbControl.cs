/*
 * Preview toolbar with one fixed-position button whose caption and click handling both come from
 * the Tern passed in.
 */
using System;
using System.Windows.Forms;

namespace CalvoTia.TE
{
   internal class PvTlbControl : Control
   {
      internal Button PvPages;
      Tern e;

      internal PvTlbControl(Tern ctl)
      {
         e = ctl;

         PvPages         = new Button();
         PvPages.Parent  = this;
         PvPages.Top     = 4;
         PvPages.Left    = 150;
         PvPages.Height  = 26;
         PvPages.Width   = 70;
         // Exactly one preview page selects entry 213; any other count selects 212.
         PvPages.Text    = e.TotalPreviewPages == 1 ? e.MsgString[213] : e.MsgString[212];

         PvPages.Click   += new System.EventHandler(e.prt.PvTlbPvPagesClick);
      }
   }
}
