/*
 * A concurrent map from Guid to StampTransactionData that prunes itself. A System.Timers timer
 * raises SelfCleaningTimerElapsed each minute on a thread-pool thread. Once the map holds 1000 or
 * more entries, each entry older than one minute is removed; smaller maps are left untouched
 * whatever the age of their entries.
 */
namespace RalviVik.BPW.Infrastructure.Threading
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Timers;

    public class StampTransactionDictionary :
        ConcurrentDictionary<Guid, StampTransactionData>
    {
        private const Int32 CleaningTreshold = 1000;
        private readonly Timer selfCleaningTimer;
        private readonly TimeSpan selfCleaningTimerInterval = TimeSpan.FromMinutes(1);

        public StampTransactionDictionary()
        {
            this.selfCleaningTimer = new Timer(this.selfCleaningTimerInterval.TotalMilliseconds);
            this.selfCleaningTimer.Elapsed += new ElapsedEventHandler(this.SelfCleaningTimerElapsed);
            this.selfCleaningTimer.Enabled = true;
            this.selfCleaningTimer.Start();
        }

        private void SelfCleaningTimerElapsed(Object sender, ElapsedEventArgs e)
        {
            if (this.Count < CleaningTreshold)
            {
                return;
            }

            // Keys is a point-in-time copy and is copied into an array. TryGetValue below skips
            // entries that other threads have removed in the meantime.
            ICollection<Guid> keySnapshot = this.Keys;
            Guid[] keys = new Guid[keySnapshot.Count];
            keySnapshot.CopyTo(keys, 0);

            for (Int32 i = keys.Length - 1; i >= 0; i--)
            {
                Guid barCode = keys[i];
                StampTransactionData data;
                if (this.TryGetValue(barCode, out data))
                {
                    // The one-minute interval doubles as the age limit. With 1200 entries, an
                    // entry stamped 90 seconds ago is removed and one stamped 30 seconds ago
                    // stays.
                    if (DateTime.Now.Subtract(data.TimeStamp) > this.selfCleaningTimerInterval)
                    {
                        this.TryRemove(barCode, out data);
                    }
                }
            }
        }
    }
}
