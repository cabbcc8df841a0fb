using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace RalviVik.UploadService.Configuration
{
    /// <summary>
    /// The upload service's configuration file as XmlSerializer reads and writes it: the server
    /// connection and the watchers.
    /// </summary>
    [XmlRoot("Configuration")]
    public class Configuration
    {
        public Configuration()
        {
            // Created here so that a configuration read without a Watchers element, and
            // DefaultConfiguration, hold an empty list rather than null.
            Watchers = new List<Watcher>();
        }

        [XmlElement("Connection")]
        public Connection Connection { get; set; }

        /// <summary>
        /// Each Watcher subtype written to the file needs its own XmlArrayItem here, because
        /// XmlSerializer rejects derived types it was not told about. Only StaticWatcher is mapped
        /// now.
        /// </summary>
        [XmlArray("Watchers")]
        [XmlArrayItem("StaticWatcher", typeof(StaticWatcher))]
        public List<Watcher> Watchers { get; set; }

        /// <summary>
        /// Written when no configuration file exists yet: a connection with Windows login and no
        /// server or watchers, to be filled in with the configuration program.
        /// </summary>
        public static Configuration DefaultConfiguration
        {
            get
            {
                // Returns a new object on every get, so changes to one result never show up in the
                // next.
                return new Configuration
                {
                    Connection = new Connection
                    {
                        Login = new WindowsLogin(),
                        AuthenticationServer = new AuthenticationServer { Host = "", Port = 0, Organization = "" }
                    }
                };
            }
        }
    }

    public class Connection
    {
        /// <summary>
        /// The element name decides which Login subtype is created. If neither element is present,
        /// Login stays null.
        /// </summary>
        [XmlElement("RalviVikLogin", typeof(RalviVikLogin))]
        [XmlElement("WindowsLogin", typeof(WindowsLogin))]
        public Login Login { get; set; }

        [XmlElement("AuthenticationServer")]
        public AuthenticationServer AuthenticationServer { get; set; }
    }

    public class AuthenticationServer
    {
        [XmlAttribute("host")]
        public string Host { get; set; }

        [XmlAttribute("port")]
        public int Port { get; set; }

        [XmlAttribute("organization")]
        public string Organization { get; set; }
    }

    public abstract class Login
    {
    }

    public class WindowsLogin : Login
    {
    }

    /// <summary>
    /// The password is kept in the file only in its protected form (ProtectedData, machine scope,
    /// so the service and the configuration program read what the other wrote).
    /// </summary>
    public class RalviVikLogin : Login
    {
        [XmlAttribute("username")]
        public string Username { get; set; }

        [XmlAttribute("password")]
        public string Password { get; set; }

        [XmlIgnore]
        public string PasswordDecrypted
        {
            get
            {
                if (string.IsNullOrEmpty(Password))
                    return Password;
                // Null and empty values pass through unchanged. Any other value must be Base64
                // protected with LocalMachine scope on this same machine, or Unprotect throws.
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(Password), null, DataProtectionScope.LocalMachine));
            }
            set
            {
                // Null or empty is stored as it is, so an unset password stays empty in the file
                // instead of becoming protected bytes.
                Password = string.IsNullOrEmpty(value)
                    ? value
                    : Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.LocalMachine));
            }
        }
    }

    public enum IntervalType
    {
        Seconds,
        Minutes,
        Hours
    }

    public class Interval
    {
        [XmlAttribute("type")]
        public IntervalType Type { get; set; }

        /// <summary>
        /// uint, so a negative value in the file fails the read instead of giving a negative
        /// interval.
        /// </summary>
        [XmlAttribute("value")]
        public uint Value { get; set; }
    }

    public class Source
    {
        /// <summary>The TypeName of the source plugin, e.g. "DirectorySource".</summary>
        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("path")]
        public string Path { get; set; }

        [XmlAttribute("minimumAgeInMinutes")]
        public uint MinimumAgeInMinutes { get; set; }
    }

    public abstract class Destination
    {
        [XmlAttribute("guid")]
        public Guid Guid { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }
    }

    public class WebBasketDestination : Destination
    {
    }

    public class FileCabinetDestination : Destination
    {
    }

    public abstract class Watcher
    {
    }

    public class StaticWatcher : Watcher
    {
        public StaticWatcher()
        {
            Destinations = new List<Destination>();
        }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("active")]
        public bool Active { get; set; }

        [XmlAttribute("breakOnError")]
        public bool BreakOnError { get; set; }

        [XmlAttribute("enhanceDocument")]
        public bool EnhanceDocument { get; set; }

        [XmlElement("CheckInterval")]
        public Interval CheckInterval { get; set; }

        [XmlElement("Source")]
        public Source Source { get; set; }

        /// <summary>
        /// The element name records which subtype each destination is, so reading the file creates
        /// the same subtype that was written.
        /// </summary>
        [XmlArray("Destinations")]
        [XmlArrayItem("WebBasket", typeof(WebBasketDestination))]
        [XmlArrayItem("FileCabinet", typeof(FileCabinetDestination))]
        public List<Destination> Destinations { get; set; }
    }
}
