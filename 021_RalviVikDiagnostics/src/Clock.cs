/*
 * Times code with a Stopwatch behind chainable start and stop calls, by hand or around a delegate.
 */
using System;
using System.Diagnostics;

namespace RalviVik.Diagnostics
{
    public class Clock
    {
        public static Clock Start()
        {
            return new Clock().Run();
        }

        public static double DurationInSeconds(Action block)
        {
            Clock clock = Start();
            try
            {
                block.DynamicInvoke();
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                // DynamicInvoke wraps whatever the delegate throws, so the inner exception is
                // rethrown to give callers the delegate's own exception type.
                throw e.InnerException;
            }
            return clock.Stop().TotalSeconds;
        }

        public Clock()
        {
            Sw = new Stopwatch();
        }

        public Clock Run()
        {
            Sw.Start();
            return this;
        }

        public Clock Stop()
        {
            Sw.Stop();
            return this;
        }

        /// <summary>
        /// Elapsed can be read while running, so this gives the time so far before Stop.
        /// </summary>
        public double TotalSeconds { get { return Sw.Elapsed.TotalSeconds; } }

        private Stopwatch Sw { get; set; }
    }
}
