/*
 * Gives code a logging front end with one method per level, each forwarding its call with that
 * level to an exchangeable ILogger. The default ILogger discards everything. LogCondition picks a
 * level from a value through a chain of conditions and writes one message at that level. WantLog
 * tests a level against the logger's threshold. NullLogger implements ILogger with empty bodies,
 * so nothing is formatted and deferred text functions are never invoked.
 */
using System;

namespace RalviVik.Logging
{
    /// <summary>
    /// Each method forwards to Logger in one line; filtering by level, formatting and whether a
    /// Func&lt;String&gt; is evaluated are left to the logger.
    /// </summary>
    public class Log
    {
        ILogger logger;
        public ILogger Logger
        {
            get { return logger; }
            // Replacing the logger affects later calls through this Log, and LogCondition objects
            // created afterward, which capture the logger at creation.
            set { logger = value; }
        }

        public Log(ILogger logger)
        {
            this.logger = logger;
        }

        public Log() : this(new NullLogger()){}

        public void Debug(String text)
        {
            logger.Log(Level.Debug, text);
        }

        public void Debug(String format, params Object[] arg)
        {
            logger.Log(Level.Debug, format, arg);
        }

        public void Debug(Func<String> textFunc)
        {
            logger.Log(Level.Debug, textFunc);
        }

        /// <summary>
        /// format defaults to null, so an exception can be logged without a message.
        /// </summary>
        public void Debug(System.Exception exception, String format = null, params Object[] arg)
        {
            logger.Log(Level.Debug, exception, format, arg);
        }

        public void Info(String text)
        {
            logger.Log(Level.Info, text);
        }

        public void Info(String format, params Object[] arg)
        {
            logger.Log(Level.Info, format, arg);
        }

        public void Info(Func<String> textFunc)
        {
            logger.Log(Level.Info, textFunc);
        }

        public void Info(System.Exception exception, String format = null, params Object[] arg)
        {
            logger.Log(Level.Info, exception, format, arg);
        }

        public void Warning(String text)
        {
            logger.Log(Level.Warning, text);
        }

        public void Warning(String format, params Object[] arg)
        {
            logger.Log(Level.Warning, format, arg);
        }

        public void Warning(Func<String> textFunc)
        {
            logger.Log(Level.Warning, textFunc);
        }

        public void Warning(System.Exception exception, String format = null, params Object[] arg)
        {
            logger.Log(Level.Warning, exception, format, arg);
        }

        public void Error(String text)
        {
            logger.Log(Level.Error, text);
        }

        public void Error(String format, params Object[] arg)
        {
            logger.Log(Level.Error, format, arg);
        }

        public void Error(Func<String> textFunc)
        {
            logger.Log(Level.Error, textFunc);
        }

        public void Error(System.Exception exception, String format = null, params Object[] arg)
        {
            logger.Log(Level.Error, exception, format, arg);
        }

        public void Critical(String text)
        {
            logger.Log(Level.Critical, text);
        }

        public void Critical(String format, params Object[] arg)
        {
            logger.Log(Level.Critical, format, arg);
        }

        public void Critical(Func<String> textFunc)
        {
            logger.Log(Level.Critical, textFunc);
        }

        public void Critical(System.Exception exception, String format = null, params Object[] arg)
        {
            logger.Log(Level.Critical, exception, format, arg);
        }
    }

    public static class LoggerExtensions
    {
        /// <summary>
        /// Compares Level values by their order: a message passes when its level is at or above the
        /// logger's threshold.
        /// </summary>
        public static bool WantLog(this ILogger logger, Level level)
        {
            return level >= logger.Level;
        }
    }

    /// <summary>
    /// Fluent level chooser: the first When whose condition holds fixes the level, and later When
    /// and Otherwise calls are then ignored. For example, a value of 500 with When(v =&gt; v &gt;
    /// 1000, Level.Warning).When(v =&gt; v &gt; 100, Level.Info).Otherwise(Level.Debug) writes at
    /// Info.
    /// </summary>
    public class LogCondition<T>
    {
        private readonly T value;
        private readonly ILogger logger;
        Level? levelToUse;

        public LogCondition<T> When(Func<T, bool> condition, Level level)
        {
            // Once a level is chosen, later conditions are not evaluated.
            if (!this.levelToUse.HasValue && condition(this.value))
            {
                levelToUse = level;
            }
            return this;
        }

        public LogCondition<T> Otherwise(Level level)
        {
            if (!this.levelToUse.HasValue)
            {
                levelToUse = level;
            }
            return this;
        }

        /// <summary>
        /// With no matching When and no Otherwise, nothing is written.
        /// </summary>
        public void Write(string format, params object[] arg)
        {
            if (this.levelToUse.HasValue)
            {
                logger.Log(this.levelToUse.Value, format, arg);
            }
        }

        internal LogCondition(ILogger logger, T value)
        {
            this.value = value;
            this.logger = logger;
        }
    }

    public static class ConditionalLogExtensions
    {
        /// <summary>
        /// Equivalent to DependingOn(value) followed by When(condition, level).
        /// </summary>
        public static LogCondition<T> DependingOn<T>(this Log log, T value, Func<T, bool> condition, Level level)
        {
            return new LogCondition<T>(log.Logger, value).When(condition, level);
        }

        public static LogCondition<T> DependingOn<T>(this Log log, T value)
        {
            return new LogCondition<T>(log.Logger, value);
        }
    }

    public sealed class NullLogger : ILogger
    {
        Level ILogger.Level { get; set; }

        void ILogger.Log(Level level, String text) { }
        void ILogger.Log(Level level, String format, params Object[] arg) { }
        void ILogger.Log(Level level, Func<String> textFunc) { }
        void ILogger.Log(Level level, System.Exception x, String format, params Object[] arg) { }

        /// <summary>
        /// Created on the first read of Default and then reused; the public constructor still
        /// allows other instances.
        /// </summary>
        private static NullLogger defaultLogger;

        public static NullLogger Default
        {
            get
            {
                if (defaultLogger == null)
                {
                    defaultLogger = new NullLogger();
                }
                return defaultLogger;
            }
        }

        public NullLogger() { }
    }
}
