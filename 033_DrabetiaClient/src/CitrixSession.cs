/*
 * Tracks Windows session changes for the main form and keeps its hardware event handling in step
 * with them. The constructor registers the form's window handle for session notifications and
 * prepares a disabled timer. CheckMessage must be handed the window's messages and acts only on
 * session-change messages. A remote disconnect stops playback and records the disconnect; a later
 * remote connect starts the timer, whose handler closes and recreates the form's hardware objects.
 * The finalizer unregisters the same handle.
 */
using System;
using System.Linq;
using DrabeTia.Libraries.Diagnostics;
using System.Windows.Forms;
using System.Timers;

namespace DrabeTia.Client
{
    class CitrixSession
    {
        //
	    // message constants
	    //
        const int WM_WTSSESSION_CHANGE = 0x2b1;
	    /// <summary>
	    /// Session-change codes carried in the message WParam; CheckMessage reacts to logon,
	    /// logoff, remote connect and remote disconnect, while the other codes only show up through
	    /// MsgDescription in log text.
	    /// </summary>
	    const int WTS_CONSOLE_CONNECT = 0x1;
	    const int WTS_CONSOLE_DISCONNECT = 0x2;	
	    const int WTS_REMOTE_CONNECT = 0x3;
	    const int WTS_REMOTE_DISCONNECT = 0x4 ;
	    const int WTS_SESSION_LOGON = 0x5;
	    const int WTS_SESSION_LOGOFF = 0x6 ;
	    const int WTS_SESSION_LOCK = 0x7 ;
	    const int WTS_SESSION_UNLOCK =	0x8;
	    const int WTS_SESSION_REMOTE_CONTROL = 0x9 	;
	    /// <summary>
	    /// Registration flag asking for notifications about this session only, not about every
	    /// session on the machine.
	    /// </summary>
	    const int NOTIFY_FOR_THIS_SESSION = 0;
    
	    //
	    // local variables
	    //
        private bool IsSessionDisconnected = false;
        private FormMain frmMain = null;
        private System.Timers.Timer timerPoll;
        /// <summary>
        /// Handle saved as an int at registration so the finalizer can unregister the same window
        /// without reading the form again.
        /// </summary>
        private int frmMainHandle = 0;

        /// <summary>
        /// The handle is passed as an int here, matching the value kept in frmMainHandle.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("wtsapi32.dll", SetLastError = true)]
        static extern bool WTSRegisterSessionNotification(int hWnd, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] int dwFlags);

        [System.Runtime.InteropServices.DllImport("wtsapi32.dll", SetLastError = true)]
        static extern bool WTSUnRegisterSessionNotification(int hWnd);

        /// <summary>
        /// Reading Handle makes the form create its window if it has none yet. A failed
        /// registration is only logged and construction goes on, and any exception is logged too,
        /// leaving the fields after the failing step unset.
        /// </summary>
        public CitrixSession(FormMain formMain)
        {
            try
            {
                frmMain = formMain;

                //
                // register for session change message
                //

                frmMainHandle = frmMain.Handle.ToInt32();

                if (WTSRegisterSessionNotification(frmMainHandle, NOTIFY_FOR_THIS_SESSION))
                {
                    Logger.Debug("CitrixSession WTSRegisterSessionNotification method succeeded");
                }
                else
                {
                    Logger.Debug("CitrixSession WTSRegisterSessionNotification method failed");
                }

                // 10 ms interval; created disabled so it only ticks after a remote reconnect
                // enables it.
                timerPoll = new System.Timers.Timer(10);
                timerPoll.Elapsed += new ElapsedEventHandler(timerPoll_Elapsed);
                timerPoll.Enabled = false;
            }
            catch (Exception ex)
            {
                Logger.Error("CitrixSession error " + ex.ToString());
            }
        }

        /// <summary>
        /// Runs on the finalizer thread when the object is collected; the timer is stopped before
        /// unregistering. If the constructor failed before creating the timer, the null timer
        /// throws here and the exception is logged, so unregistration is skipped.
        /// </summary>
        ~CitrixSession()
        {
            try
            {
                Logger.Debug("~CitrixSession WTSUnRegisterSessionNotification");
                timerPoll.Enabled = false;
                WTSUnRegisterSessionNotification(frmMainHandle);
            }
            catch (Exception ex)
            {
                Logger.Error("~CitrixSession error " + ex.ToString());
            }
        }

         private void timerPoll_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Disabling first makes the auto-reset timer tick once per reconnect. With no
            // synchronizing object set, this handler runs on a thread-pool thread, not the form's
            // UI thread.
            timerPoll.Enabled = false;
            RecreateHardwareObjects();
        }

        public void CheckMessage(Message m)
        {
            try
            {
                // Other messages are ignored. Example: a remote disconnect (0x4) sets
                // IgnoreHardwareEvents, stops playback and marks the session disconnected; the
                // next remote connect (0x3) clears IgnoreHardwareEvents, then finds the mark,
                // clears it and starts the timer.
                if (m.Msg == WM_WTSSESSION_CHANGE)
                {
                    if (m.WParam.ToInt32() == WTS_SESSION_LOGON || m.WParam.ToInt32() == WTS_REMOTE_CONNECT)
                    {
                        //
                        // user session is logged in
                        //

                        Logger.Debug("CitrixSession User session " + MsgDescription(m.WParam.ToInt32()));
                        frmMain.IgnoreHardwareEvents = false;
                    }
                    else if (m.WParam.ToInt32() == WTS_SESSION_LOGOFF || m.WParam.ToInt32() == WTS_REMOTE_DISCONNECT)
                    {
                        //
                        // user session is logged off
                        //

                        Logger.Debug("CitrixSession User session " + MsgDescription(m.WParam.ToInt32()) );
                        frmMain.IgnoreHardwareEvents = true;
                    }
                    
                    // Checked separately from the block above, so a remote connect both re-enables
                    // hardware events and, only after a disconnect, schedules recreation.
                    if (m.WParam.ToInt32() == WTS_REMOTE_CONNECT )
                    {
                        //
                        // remote session is reconnected
                        //

                        Logger.Debug("CitrixSession User session Logon" );

                        if (IsSessionDisconnected)
                        {
                            //
                            // if session is disconnected, then reinitialize dictation, otherwise dictation will also start 
                            // a new user session due to hotkeys. During disconnect everything will be still visible because user 
                            // closed just the window (and client is running on the server).
                            //

                            Logger.Debug("CitrixSession Reconnect start");
                            IsSessionDisconnected = false;
                            // Recreation runs from the timer tick about 10 ms later rather than
                            // inside this call.
                            timerPoll.Enabled = true;
                        }
                        
                    }
                    else if (m.WParam.ToInt32() == WTS_REMOTE_DISCONNECT  )
                    {
                        //
                        // remote session is disconnected, stop playback
                        //
                        frmMain.StopPlayingJob();

                        Logger.Debug("CitrixSession User session Logoff" );
                        // Set only here and cleared only by the next remote connect; console and
                        // logon events leave it unchanged.
                        IsSessionDisconnected = true;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Logger.Error("CheckMessage error " + ex.ToString());
            }
        }

        
        /// <summary>
        /// Hardware events are ignored through the whole close-and-create sequence and re-enabled
        /// only at the end. If any step throws, the exception is logged and IgnoreHardwareEvents
        /// stays true.
        /// </summary>
        private void RecreateHardwareObjects()
        {
            try
            {
                frmMain.IgnoreHardwareEvents = true;
                Logger.Debug("RecreateHardwareObjects Closing wsiHardware");
                frmMain.CloseHardwareEvents();
                Logger.Debug("RecreateHardwareObjects Closed wsiHardware");
                // Waits 10 ms after closing, then calls ReleaseMemory twice before the objects are
                // created again.
                System.Threading.Thread.Sleep(10);

                //
                // release all hardware object completely from memory
                //

                UpgradeHelpers.VB6.Utils.MemoryHelper.ReleaseMemory();
                UpgradeHelpers.VB6.Utils.MemoryHelper.ReleaseMemory();

                //
                // reload hardware objects
                //
                Logger.Debug("RecreateHardwareObjects Restarting wsiHardware");
                frmMain.CreateHardwareEvents();
                Logger.Debug("RecreateHardwareObjects Restarted wsiHardware");
                frmMain.IgnoreHardwareEvents = false;
            }
            catch (Exception ex)
            {
                Logger.Error("RecreateHardwareObjects error " + ex.ToString());
            }
        }

        /// <summary>
        /// Used only for log text. Codes without a case, such as WTS_SESSION_REMOTE_CONTROL (0x9),
        /// fall to the default and come back as their decimal number, here "9".
        /// </summary>
        private string MsgDescription(int sessionMsg)
        {
            switch (sessionMsg)
            {
                case (WTS_CONSOLE_CONNECT): return "WTS_CONSOLE_CONNECT";
                case (WTS_SESSION_LOGON): return "WTS_SESSION_LOGON";
                case (WTS_SESSION_UNLOCK): return "WTS_SESSION_UNLOCK";
                case (WTS_REMOTE_CONNECT): return "WTS_REMOTE_CONNECT";
                case (WTS_CONSOLE_DISCONNECT): return "WTS_CONSOLE_DISCONNECT";
                case (WTS_REMOTE_DISCONNECT): return "WTS_REMOTE_DISCONNECT";
                case (WTS_SESSION_LOGOFF): return "WTS_SESSION_LOGOFF";
                case (WTS_SESSION_LOCK): return "WTS_SESSION_LOCK";
                default: return sessionMsg.ToString();
            }
        }
        
    }
}
