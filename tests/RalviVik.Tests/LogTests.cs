using System;
using System.Collections.Generic;
using RalviVik.Logging;
using Xunit;

namespace RalviVik.Tests
{
    public class LogTests
    {
        /// <summary>
        /// Records each entry as "Level text" so one assert checks both the level and the formatted
        /// text.
        /// </summary>
        private sealed class RecordingLogger : ILogger
        {
            public readonly List<string> Entries = new List<string>();

            public Level Level { get; set; }

            public void Log(Level level, string text)
            {
                Entries.Add(level + " " + text);
            }

            public void Log(Level level, string format, params object[] arg)
            {
                Log(level, string.Format(format, arg));
            }

            public void Log(Level level, Func<string> textFunc)
            {
                Log(level, textFunc());
            }

            public void Log(Level level, Exception x, string format = null, params object[] arg)
            {
                // Exception entries carry the message, then the formatted text when a format is
                // given: "c" and "{0}", 2 give "Critical c 2".
                Log(level, x.Message + (format == null ? "" : " " + string.Format(format, arg)));
            }
        }

        [Fact]
        public void EachCallReachesTheLoggerWithItsLevel()
        {
            var logger = new RecordingLogger();
            var log = new Log(logger);

            log.Debug("d");
            log.Info("i {0}", 1);
            log.Warning(() => "w");
            log.Error(new Exception("e"));
            log.Critical(new Exception("c"), "{0}", 2);

            Assert.Equal(new[] { "Debug d", "Info i 1", "Warning w", "Error e", "Critical c 2" }, logger.Entries);
        }

        [Fact]
        public void WantLogComparesWithTheThresholdAndDebugIsLowest()
        {
            // The threshold is Info. WantLog is reached through the ILogger interface.
            ILogger logger = new RecordingLogger { Level = Level.Info };

            // Levels below the threshold are not wanted; equal and higher ones are.
            Assert.False(logger.WantLog(Level.Debug));
            Assert.True(logger.WantLog(Level.Info));
            Assert.True(logger.WantLog(Level.Critical));
        }

        [Fact]
        public void TheFirstMatchingConditionChoosesTheLevel()
        {
            var logger = new RecordingLogger();
            var log = new Log(logger);

            // Conditions are tried in order. 5 fails "> 10" and matches "> 3", so Warning wins
            // even though "> 0" also matches.
            log.DependingOn(5, v => v > 10, Level.Error).When(v => v > 3, Level.Warning).When(v => v > 0, Level.Info).Write("a {0}", 5);
            // Otherwise gives the level when no condition matches.
            log.DependingOn(5).When(v => v > 10, Level.Error).Otherwise(Level.Debug).Write("b");
            // No condition matches and there is no Otherwise, so nothing is written for "c".
            log.DependingOn(5).When(v => v > 10, Level.Error).Write("c");

            Assert.Equal(new[] { "Warning a 5", "Debug b" }, logger.Entries);
        }
    }
}
