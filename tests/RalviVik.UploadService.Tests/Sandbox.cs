using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RalviVik.Common.Logging;
using Xunit;

// The engine keeps process-wide state (plugin registry, logging): its tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalviVik.UploadService.Tests
{
    /// <summary>
    /// A temporary folder per test with the document server stand-in's data folder (Data/server.xml)
    /// and a log publisher that keeps what the engine logs.
    /// </summary>
    public sealed class Sandbox : IDisposable
    {
        public static readonly Guid Cabinet = new Guid("11111111-1111-1111-1111-111111111111");
        public static readonly Guid Inbox = new Guid("22222222-2222-2222-2222-222222222222");

        public Sandbox(long quotaBytes = 0)
        {
            Root = Path.Combine(Path.GetTempPath(), "UploadServiceTests-" + Guid.NewGuid().ToString("N"));
            ServerFolder = Path.Combine(Root, "server");
            Directory.CreateDirectory(ServerFolder);
            var server = XDocument.Load(DataFile("server.xml"));
            if (quotaBytes > 0)
                server.Root.SetAttributeValue("quotaBytes", quotaBytes);
            server.Save(Path.Combine(ServerFolder, "server.xml"));
            Environment.SetEnvironmentVariable("RALVIVIK_GAPI_DATA", ServerFolder);
            MemoryPublisher.Entries.Clear();
            LoggingManager.GetInstance().InitializeSingleton(new LoggingManagementSettings
            {
                Enabled = true,
                Modules = new[] { "RalviVik.UploadService", "RalviVik.Basket" }.Select(module => new LoggingModuleSettings
                {
                    AssemblyName = module,
                    Enabled = true,
                    Publishers = new List<PublisherSettings>
                    {
                        new PublisherSettings { LogLevel = DWLogLevel.Info, Enabled = true, AssemblyName = typeof(MemoryPublisher).Assembly.GetName().Name, TypeName = typeof(MemoryPublisher).FullName }
                    }
                }).ToList()
            });
        }

        public string Root { get; }
        public string ServerFolder { get; }

        public static string DataFile(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        /// <summary>A new folder below the sandbox.</summary>
        public string Folder(string name)
        {
            string folder = Path.Combine(Root, name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>A file written an hour ago, so every minimum age lets it pass.</summary>
        public static string OldFile(string path, string content)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
            File.SetLastWriteTime(path, DateTime.Now.AddHours(-1));
            return path;
        }

        /// <summary>The documents the stand-in server stored into a cabinet or basket (its document.xml files).</summary>
        public List<XElement> Stored(Guid target)
        {
            string folder = Path.Combine(ServerFolder, "Documents", target.ToString());
            if (!Directory.Exists(folder))
                return new List<XElement>();
            return Directory.GetDirectories(folder).OrderBy(d => d)
                .Select(d => XDocument.Load(Path.Combine(d, "document.xml")).Root).ToList();
        }

        public static string Field(XElement document, string name)
        {
            return document.Elements("Field").Where(f => (string)f.Attribute("name") == name).Select(f => f.Value).SingleOrDefault();
        }

        public static List<string> Logged(DWLogLevel level)
        {
            lock (MemoryPublisher.Entries)
                return MemoryPublisher.Entries.Where(e => e.Level == level).Select(e => e.Message).ToList();
        }

        public void Dispose()
        {
            LoggingManager.GetInstance().InitializeSingleton(new LoggingManagementSettings { Enabled = false });
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }

    /// <summary>Keeps the log entries in memory (loaded by name by the logging stand-in).</summary>
    public class MemoryPublisher : Publisher
    {
        public static readonly List<LogEntry> Entries = new List<LogEntry>();

        public override void Publish(LogEntry entry)
        {
            lock (Entries)
                Entries.Add(entry);
        }
    }
}
