/*
 * An EscalationTimeSettings whose Time starts at 3 rather than 0.
 */
namespace RalviVik.BPW.Infrastructure
{
    public class Reminder : EscalationTimeSettings
    {
        public Reminder()
        {
            Time = 3;
        }
    }
}
