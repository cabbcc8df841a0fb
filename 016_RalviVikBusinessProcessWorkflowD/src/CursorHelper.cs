/*
 * Shows the application's wait cursor during a stretch of busy work and clears it without further
 * calls. SetBusyState stores a static flag and sets Mouse.OverrideCursor. When entering the busy
 * state it starts a zero-interval timer at ApplicationIdle priority, whose first tick resets the
 * cursor and stops the timer.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Application = System.Windows.Application;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public static class CursorHelper
    {
        private static bool IsBusy;

        public static void SetBusyState()
        {
            SetBusyState(true);
        }

        private static void SetBusyState(bool busy)
        {
            // A call made while already busy does nothing, so each busy period creates only one
            // timer.
            if (busy != IsBusy)
            {
                IsBusy = busy;
                Mouse.OverrideCursor = busy ? Cursors.Wait : null;
                if (IsBusy)
                {
                    // This constructor starts the timer at once, and ApplicationIdle priority
                    // holds the tick back until pending dispatcher work has run.
                    new DispatcherTimer(TimeSpan.FromSeconds(0), DispatcherPriority.ApplicationIdle, dispatcherTimer_Tick, Application.Current.Dispatcher);
                }
            }
        }

        private static void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            var dispatcherTimer = sender as DispatcherTimer;
            if (dispatcherTimer != null)
            {
                SetBusyState(false);
                dispatcherTimer.Stop(); 
            }
        }
    }
}
