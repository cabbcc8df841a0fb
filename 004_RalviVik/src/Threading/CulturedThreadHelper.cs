/*
 * Creates unstarted threads whose CurrentUICulture is set from the calling thread's
 * CurrentCulture, for both plain and parameterized start delegates.
 */
using System.Threading;

namespace RalviVik.Threading
{
    public class CulturedThreadHelper
    {
        public static Thread CreateThread(ThreadStart start)
        {
            return new Thread(start) { CurrentUICulture = Thread.CurrentThread.CurrentCulture };
        }
        public static Thread CreateThread(ParameterizedThreadStart start)
        {
            return new Thread(start) { CurrentUICulture = Thread.CurrentThread.CurrentCulture };
        }
    }
}
