/*
 * Lets one call either subscribe or unsubscribe the same handler on a Prism event, chosen by a
 * flag, so callers can attach and detach through one code path.
 */
using Microsoft.Practices.Prism.Events;
using System;

namespace Drabetia.Client.Bookmarks.Controllers
{
    public static class CompositePresentationEventExtensionMethods
    {
        public static void SubscribeOrUnsubscribe<T>(
            this CompositePresentationEvent<T> eventMethod, Action<T> action, bool isSubscribing)
        {
            if (isSubscribing)
            {
                eventMethod.Subscribe(action);
            }
            else
            {
                eventMethod.Unsubscribe(action);
            }
        }
    }
}
