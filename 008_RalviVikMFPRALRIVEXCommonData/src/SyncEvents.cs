using System.Threading;

namespace RalviVik.MFP.RALRIVEX.Common.Data
{
	/// <summary>
	/// Wait handles shared between a producer and a background processing thread.
	/// </summary>
	public class SyncEvents
	{
		private EventWaitHandle m_newItemEvent; 	// new item event for wait thread
        private EventWaitHandle m_exitThreadEvent; 	// event for exit thread
        private EventWaitHandle m_processAndStopEvent;	// event for continue to process and stop
        private EventWaitHandle m_blockEvent;	// event for block
        private WaitHandle[] m_eventArray;	// event array for the wait thread			
        // constructor
        public SyncEvents()
        {
            // The manual-reset events stay signalled until Reset, so every waiter sees them. The
            // two auto-reset events release one waiter and clear themselves.
            m_newItemEvent = new ManualResetEvent(false);
            m_exitThreadEvent = new ManualResetEvent(false);
            m_processAndStopEvent = new AutoResetEvent(false);
            m_blockEvent = new AutoResetEvent(false);
            // Only the new-item and exit events are in the array. A WaitAny on it returns 0 for a
            // new item and 1 for exit, so this order must be kept.
            m_eventArray = new WaitHandle[2];
            m_eventArray[0] = m_newItemEvent;
            m_eventArray[1] = m_exitThreadEvent;
        }
        // thread exit event
        public EventWaitHandle ExitThreadEvent { get { return m_exitThreadEvent; } }
        public EventWaitHandle NewItemEvent { get { return m_newItemEvent; } }
        public EventWaitHandle ProcessAndStopEvent { get { return m_processAndStopEvent; } }
        public EventWaitHandle BlockEvent { get { return m_blockEvent; } }
        public WaitHandle[] EventArray { get { return m_eventArray; } }
	}
}
