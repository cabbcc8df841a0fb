/*
 * Print controller that runs the base start-print only while SpoolJobStarted is false and then
 * sets it, and runs the base end-print only once SpoolJobEnded is set.
 */
using System.Drawing.Printing;

namespace CalvoTia.TE
{
   internal class SpoolPrintController : StandardPrintController
   {
      internal SpoolPrintController()
      {
      }

      public override void OnStartPrint(PrintDocument pd, PrintEventArgs ev)
      {
         if (!tc.SpoolJobStarted)
         {
            base.OnStartPrint(pd, ev);
            tc.SpoolJobStarted = true;
         }
      }

      public override void OnEndPrint(PrintDocument pd, PrintEventArgs ev)
      {
         if (tc.SpoolJobEnded)
            base.OnEndPrint(pd, ev);
      }
   }
}
