// Stand-in for the integration event object of the dictation system (COM type library wsiEvents, ProgID
// wsiEvents.clsEvents), which is not in the repository. The typist client registers it, names its window in
// it and hands it its events; other programs on the machine would ask it for data through wsGetData. Here it
// lives in the client's process: the registration is the one object of the process, the events handed in are
// kept as the last event, and no other program reaches it (so wsGetData is not raised).
using System;

namespace wsiEvents
{
    public class clsObject
    {
        public string strInfo;
    }

    public class clsEvents
    {
        private static clsEvents registered;

        public delegate void wsGetDataEventHandler(int evId, ref clsObject Info);

        public event wsGetDataEventHandler wsGetData;

        /// <summary>The typist client's window caption.</summary>
        public string WindowCaptionT { get; set; }

        /// <summary>The control centre's window caption (empty: no control centre has the object).</summary>
        public string WindowCaptionA { get; set; } = String.Empty;

        private int clientTypes = 8;
        private int lastEventId;
        private string lastEventInfo;

        public void RegisterToROT()
        {
            registered = this;
        }

        public void RemoveFromROT()
        {
            if (registered == this) registered = null;
        }

        public void ResetClientType(int clientType)
        {
            clientTypes &= ~clientType;
        }

        public void OnWsEvent(int eventId, string info)
        {
            lastEventId = eventId;
            lastEventInfo = info;
        }
    }
}
