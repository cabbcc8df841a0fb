/*
 * Builds and installs the process-wide logging configuration. SetupLogging first maps a verbosity
 * number to a log level. It then uses either the two or three default log files chosen in the
 * constructor (service or interactive paths) or a single file supplied by the caller. Either
 * branch creates any missing directories and passes a list of (level, file) pairs to
 * CreateLoggingModules. That method turns the pairs into one module per listed assembly, each with
 * a file publisher per pair and an optional console publisher. The result goes to the
 * LoggingManager singleton under a static lock, so concurrent setups run one after another.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using RalviVik.Common.Logging;

namespace RalviVik.UploadService.App
{
	public class LoggingConfigurator
	{
		/// <summary>
		/// Base class for this class's setup exceptions. Its constructors are protected, so it can
		/// only be created through derived types.
		/// </summary>
		[Serializable]
		public class CommonException : Exception
		{
			protected CommonException()
			{
			}

			protected CommonException(string localizedMessage, Exception innerException)
				: base(localizedMessage, innerException)
			{
			}
		}

		[Serializable]
		public class LoggingSetupException : CommonException
		{
			/// <summary>
			/// Uses the wrapped exception's message as its own, so callers see the underlying
			/// directory or IO error text.
			/// </summary>
			public LoggingSetupException(Exception innerException)
				: base(innerException.Message, innerException)
			{
			}
		}

		/// <summary>
		/// Each name gets its own logging module with identical publishers. An assembly not listed
		/// here gets no module from this class.
		/// </summary>
		private static string[] AssembliesToLog = new string[9]
		{
			"RalviVik.UploadService",
			"RalviVik.UploadService.App",
			"RalviVik.UploadService.Gui",
			"DWUploadService",
			"DWUploadServiceSvc",
			"RalviVik.Basket",
			"RalviVik.IO",
			"RalviVik.String",
			"RalviVik.Diagnostics"
		};

		/// <summary>
		/// Static, so the lock in SetupLogging serializes setup across all instances, not just
		/// within one.
		/// </summary>
		private static object SyncObject = new object();

		private string DefaultInfoLogfile
		{
			get;
			set;
		}

		private string DefaultErrorLogfile
		{
			get;
			set;
		}

		private string DefaultDebugLogfile
		{
			get;
			set;
		}

		/// <summary>
		/// Applies only to the default log files, since custom logging takes its size from the
		/// caller.
		/// </summary>
		private static ulong MaxLogSizeInBytes = 5000000uL;

		private static InstanceLogger Log = new InstanceLogger("App.Common", true);

		/// <summary>
		/// Chooses the service or the interactive set of default paths. SetupLogging and the
		/// default-logging branch read these properties later.
		/// </summary>
		public LoggingConfigurator(bool forWindowsService)
		{
			DefaultInfoLogfile = (forWindowsService ? Options.DefaultServiceInfoLogfile : Options.DefaultInfoLogfile);
			DefaultErrorLogfile = (forWindowsService ? Options.DefaultServiceErrorLogfile : Options.DefaultErrorLogfile);
			DefaultDebugLogfile = (forWindowsService ? Options.DefaultServiceDebugLogfile : Options.DefaultDebugLogfile);
		}

		public string SetupLogging(int verbosity, string logFile, ulong maxLogSizeInBytes, bool consoleLogging)
		{
			lock (SyncObject)
			{
				// A verbosity of 2 or more gives Debug, exactly 1 gives Info, and 0 or any
				// negative value gives Error.
				DWLogLevel dWLogLevel = (verbosity > 1) ? DWLogLevel.Debug : ((verbosity <= 0) ? DWLogLevel.Error : DWLogLevel.Info);
				// With console logging off the console level is None, and this value is passed
				// down to the console check in CreateLoggingModules.
				DWLogLevel logLevel = consoleLogging ? dWLogLevel : DWLogLevel.None;
				List<LoggingModuleSettings> loggingModuleSettings;
				string result;
				if (string.IsNullOrEmpty(logFile))
				{
					loggingModuleSettings = CreateLoggingModulesForDefaultLogging(dWLogLevel, logLevel);
					// Default logging returns the error log path, so the caller gets the file that
					// receives warnings and errors.
					result = DefaultErrorLogfile;
					Console.WriteLine("Logging infos into \"{0}\".", DefaultInfoLogfile);
					Console.WriteLine("Logging warning and errors into \"{0}\".", DefaultErrorLogfile);
					Console.WriteLine("Logging debug info into \"{0}\".", DefaultDebugLogfile);
				}
				else
				{
					loggingModuleSettings = CreateLoggingModulesForCustomLogging(dWLogLevel, logFile, maxLogSizeInBytes, logLevel);
					result = logFile;
					Console.WriteLine("Logging into \"{0}\" (max. {1} bytes).", logFile, maxLogSizeInBytes);
				}
				LoggingManagementSettings loggingManagementSettings = new LoggingManagementSettings();
				loggingManagementSettings.Enabled = true;
				loggingManagementSettings.Modules = loggingModuleSettings;
				LoggingManagementSettings settings = loggingManagementSettings;
				// The settings are complete before this call, and the singleton is initialized
				// while the lock is still held.
				LoggingManager.GetInstance().InitializeSingleton(settings);
				Log.Info("Logging setup finished.");
				return result;
			}
		}

		private List<LoggingModuleSettings> CreateLoggingModulesForCustomLogging(DWLogLevel logLevel, string logFile, ulong maxLogSizeInBytes, DWLogLevel consoleLogLevel)
		{
			// A bare file name yields an empty directory name, which needs no directory to be
			// created. A failure to create one is wrapped below as LoggingSetupException.
			string directoryName = Path.GetDirectoryName(logFile);
			if (!string.IsNullOrEmpty(directoryName) && !Directory.Exists(directoryName))
			{
				try
				{
					Log.Info("Creating directory \"{0}\"", directoryName);
					Directory.CreateDirectory(directoryName);
				}
				catch (Exception innerException)
				{
					LoggingSetupException ex = new LoggingSetupException(innerException);
					throw ex;
				}
			}
			Console.WriteLine("Opening logfile (max. {0} bytes): \"{1}\"", maxLogSizeInBytes, logFile);
			List<Tuple<DWLogLevel, string>> list = new List<Tuple<DWLogLevel, string>>
			{
				new Tuple<DWLogLevel, string>(logLevel, logFile)
			};
			return CreateLoggingModules(list, maxLogSizeInBytes, consoleLogLevel);
		}

		private List<LoggingModuleSettings> CreateLoggingModulesForDefaultLogging(DWLogLevel logLevel, DWLogLevel consoleLogLevel)
		{
			// The array lists paths whose directories must exist, and the list pairs each file
			// with the fixed level it records. Only Debug adds the debug file. The other files
			// keep their own level whatever the verbosity, so verbosity 0 still gets an Info-level
			// info file.
			string[] array = null;
			List<Tuple<DWLogLevel, string>> list = null;
			if (logLevel == DWLogLevel.Debug)
			{
				array = new string[3]
				{
					DefaultInfoLogfile,
					DefaultErrorLogfile,
					DefaultDebugLogfile
				};
				list = new List<Tuple<DWLogLevel, string>>
				{
					new Tuple<DWLogLevel, string>(DWLogLevel.Info, DefaultInfoLogfile),
					new Tuple<DWLogLevel, string>(DWLogLevel.Error, DefaultErrorLogfile),
					new Tuple<DWLogLevel, string>(DWLogLevel.Debug, DefaultDebugLogfile)
				};
			}
			else
			{
				array = new string[2]
				{
					DefaultInfoLogfile,
					DefaultErrorLogfile
				};
				list = new List<Tuple<DWLogLevel, string>>
				{
					new Tuple<DWLogLevel, string>(DWLogLevel.Info, DefaultInfoLogfile),
					new Tuple<DWLogLevel, string>(DWLogLevel.Error, DefaultErrorLogfile)
				};
			}
			string[] array2 = array;
			foreach (string text in array2)
			{
				// A missing directory for any default path is created here. A failure is printed
				// to the console and then rethrown, wrapped.
				if (!Directory.Exists(Path.GetDirectoryName(text)))
				{
					try
					{
						Directory.CreateDirectory(Path.GetDirectoryName(text));
					}
					catch (Exception innerException)
					{
						Console.WriteLine(innerException.Message);
						LoggingSetupException ex = new LoggingSetupException(innerException);
						throw ex;
					}
				}
			}
			return CreateLoggingModules(list, MaxLogSizeInBytes, consoleLogLevel);
		}

		/// <summary>
		/// Builds one enabled module per assembly name. With the default Debug setup that gives 9
		/// modules, each with three file publishers, plus a console publisher when one is
		/// requested.
		/// </summary>
		private static List<LoggingModuleSettings> CreateLoggingModules(IEnumerable<Tuple<DWLogLevel, string>> logLevelsFilenames, ulong maxLogSizeInBytes, DWLogLevel consoleLogLevel)
		{
			List<LoggingModuleSettings> list = new List<LoggingModuleSettings>();
			string[] assembliesToLog = AssembliesToLog;
			foreach (string text in assembliesToLog)
			{
				LoggingModuleSettings loggingModuleSettings = new LoggingModuleSettings();
				loggingModuleSettings.AssemblyName = text;
				loggingModuleSettings.Publishers = new List<PublisherSettings>();
				loggingModuleSettings.Enabled = true;
				LoggingModuleSettings loggingModuleSettings2 = loggingModuleSettings;
				foreach (Tuple<DWLogLevel, string> logLevelsFilename in logLevelsFilenames)
				{
					DWLogLevel item = logLevelsFilename.Item1;
					string item2 = logLevelsFilename.Item2;
					// A pair with a null or empty file name adds no file publisher.
					if (!string.IsNullOrEmpty(item2))
					{
						PublisherSettings publisherSettings = new PublisherSettings();
						publisherSettings.LogLevel = item;
						publisherSettings.Enabled = true;
						publisherSettings.AssemblyName = "RalviVik.Common";
						publisherSettings.TypeName = typeof(FilePublisher).FullName;
						PublisherSettings publisherSettings2 = publisherSettings;
						publisherSettings2.AddOtherAttributes("fileName", item2);
						// The size is passed in whole KB, for example 5,000,000 / 1024 = 4882.
						publisherSettings2.AddOtherAttributes("maxFileSize", (maxLogSizeInBytes / 1024).ToString());
						// A tenth of the maximum size, in whole KB: 5,000,000 / 10240 = 488.
						publisherSettings2.AddOtherAttributes("deleteFirstNKBytes", (maxLogSizeInBytes / 10240).ToString());
						publisherSettings2.AddOtherAttributes("compactDateTimeFormat", "true");
						loggingModuleSettings2.Publishers.Add(publisherSettings2);
					}
				}
				// A console publisher is added only when the console level's underlying value is
				// non-zero.
				if (consoleLogLevel != 0)
				{
					PublisherSettings publisherSettings3 = new PublisherSettings();
					publisherSettings3.LogLevel = consoleLogLevel;
					publisherSettings3.Enabled = true;
					publisherSettings3.AssemblyName = "RalviVik.Common";
					publisherSettings3.TypeName = typeof(ConsoleDateTimePublisher).FullName;
					PublisherSettings item3 = publisherSettings3;
					loggingModuleSettings2.Publishers.Add(item3);
				}
				list.Add(loggingModuleSettings2);
			}
			return list;
		}
	}
}
