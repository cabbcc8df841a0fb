using System;
using System.Globalization;
using System.Threading;
using RalviVik.Threading;
using Xunit;

namespace RalviVik.Tests
{
    public class CulturedThreadHelperTests
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

        [Fact]
        public void NewThreadsTakeTheCreatorsCultureAsTheirUICulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            var uiCulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // Culture and UI culture get different values so the test can tell which one the
                // new threads copy into their UI culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
                // Written by the thread lambdas and read only after both Joins return true.
                CultureInfo seen = null, seenWithParameter = null;

                var thread = CulturedThreadHelper.CreateThread(() => seen = Thread.CurrentThread.CurrentUICulture);
                var threadWithParameter = CulturedThreadHelper.CreateThread(o => seenWithParameter = Thread.CurrentThread.CurrentUICulture);
                thread.Start();
                threadWithParameter.Start(null);

                Assert.True(thread.Join(Timeout));
                Assert.True(threadWithParameter.Join(Timeout));
                Assert.Equal("de-DE", seen.Name);
                Assert.Equal("de-DE", seenWithParameter.Name);
            }
            finally
            {
                // Restores this thread's cultures so later tests running on it see the originals.
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }
        }
    }
}
