/*
 * Loads, validates and saves the service configuration as indented UTF-8 XML through
 * XmlSerializer. It tracks the file's last write time so that a save can tell whether the file was
 * edited on disk since this instance last read or wrote it. PrepareConfigFile is the entry point:
 * it reads the file and, when the file or its directory is missing, creates it from the default
 * configuration. Read stores the timestamp that Write and HasChanged compare against, so Write
 * refuses to overwrite an externally changed file unless told to. RenameConfigFile moves the file
 * aside under a free ".old" name.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using RalviVik.Common.Logging;

namespace RalviVik.UploadService.Configuration
{
    public class XMLConfigurationFile : IConfigurationFile
    {
        static readonly InstanceLogger Log = new InstanceLogger("XMLConfigurationFile", true);

        /// <summary>
        /// Returns the instance whether the file was read or freshly created, but not the parsed
        /// configuration, so getting the values needs a further Read. Missing-section errors derive
        /// from SyntaxErrorException and are therefore logged and rethrown here too. Other
        /// exceptions pass through unlogged.
        /// </summary>
        public static XMLConfigurationFile PrepareConfigFile(string configFilename)
        {
            XMLConfigurationFile configFile = new XMLConfigurationFile(configFilename);
            try
            {               
                configFile.Read();
            }         
            catch (ConfigurationFile.FileDoesNotExistException)
            {
                // The new file is written from the default configuration and not read back; Write
                // leaves LastFileModificationTime set to the new file's timestamp.
                XMLConfigurationFile.CreateConfigFile(configFile);
            }
            catch (ConfigurationFile.SyntaxErrorException e)
            {
                Log.DebugExceptionStack(e);
                throw;
            }

            return configFile;
        }

        /// <summary>
        /// Creates the parent directory if needed, then writes the default configuration with
        /// overwriteNewerVersion set, so the changed-on-disk check cannot block it. A failure in
        /// either step is wrapped in ConfigurationFileException, so a WriteException from Write
        /// ends up as the inner exception.
        /// </summary>
        public static void CreateConfigFile(XMLConfigurationFile xmlConfigFile)
        {
            // Erst mal das Configdir anlegen, wenn es nicht existit.
            String dirname = Path.GetDirectoryName(xmlConfigFile.ToString());
            if (!Directory.Exists(dirname))
            {
                try
                {
                    Directory.CreateDirectory(dirname);
                    Log.Debug("Directory \"{0}\" created.", dirname);
                }
                catch (Exception ex)
                {
                    throw new ConfigurationFile.ConfigurationFileException(ex);
                }
            }

            // und dann noch die Datei anlegen
            try
            {
                xmlConfigFile.Write(Configuration.DefaultConfiguration, true);
                Log.Info("Configuration file \"{0}\" created.", xmlConfigFile.ToString());
            }
            catch (Exception ex)
            {
                throw new ConfigurationFile.ConfigurationFileException(ex);
            }
        }
        

        public static void RenameConfigFile(XMLConfigurationFile xmlConfigFile)
        {
            string backupConfigurionFileNameWithoutPostfix = xmlConfigFile + ".old";
            string backupConfigurionFileNameWithPostfix = backupConfigurionFileNameWithoutPostfix;
            int suffixCnt = 1;

            // Picks the first free backup name: "x.old", then "x.old.1", "x.old.2" and so on. For
            // example, with "x.old" and "x.old.1" present, the file becomes "x.old.2".
            while (File.Exists(backupConfigurionFileNameWithPostfix))
            {
                backupConfigurionFileNameWithPostfix = backupConfigurionFileNameWithoutPostfix + "." + suffixCnt;
                suffixCnt++;
            }

            Log.Info("Renaming configuration file to \"{0}\"", backupConfigurionFileNameWithPostfix);
            try
            {
                File.Move(
                    xmlConfigFile.ToString(),
                    backupConfigurionFileNameWithPostfix);
            }
            catch (Exception ex)
            {
                throw new ConfigurationFile.ConfigurationFileException(ex);
            }
        }

        #region Public interface of Configuration
        /// <summary>
        /// Only stores the path; nothing touches the disk until Read, Write or HasChanged. A null
        /// timestamp marks the file as never read or written by this instance.
        /// </summary>
        public XMLConfigurationFile(string filename)        
        {
            Filename = filename;            
            LastFileModificationTime = null;
        }

        public bool Exists()
        {
            // Prueft ob die Konfigurationsdatei existiert
            return File.Exists(this.Filename);
        }

        public Configuration Read()
        {
            Configuration configuration = null;

            // Reads until the file's write time is the same before and after reading, so a file
            // replaced mid-read is read again. The whole text is loaded first, so the file is
            // closed while it is parsed.
            try
            {
                // die Datei einlesen
                do
                {
                    // The timestamp is stored before parsing, so it stays set even when
                    // deserialization or validation then throws.
                    LastFileModificationTime = Directory.GetLastWriteTime(Filename);
                    Log.Debug("Reading \"{0}\" ...", Filename);
                    string fileContents = File.ReadAllText(Filename);

                    XmlSerializer ser = new XmlSerializer(typeof(Configuration));
                    using (StringReader textReader = new StringReader(fileContents))
                    {
                        configuration = (Configuration)ser.Deserialize(textReader);
                    }
                    
                } while (LastFileModificationTime != Directory.GetLastWriteTime(Filename));
            }
            catch (InvalidOperationException e)
            {
                // XmlSerializer reports malformed XML as InvalidOperationException with the
                // parser's error as inner exception; the inner one is passed on because its
                // message carries the detail.
                throw new ConfigurationFile.SyntaxErrorException(e.InnerException == null ? e : e.InnerException);
            }
            catch (DirectoryNotFoundException e)
            {
                // A missing directory and a missing file are both reported as
                // FileDoesNotExistException, which PrepareConfigFile answers by creating the file.
                throw new ConfigurationFile.FileDoesNotExistException(e);
            }
            catch (FileNotFoundException e)
            {
                throw new ConfigurationFile.FileDoesNotExistException(e);
            }

            // These checks run in order, so Connection is known to be non-null before its Login
            // and AuthenticationServer members are read. Each check raises its own subtype of
            // ConnectionConfigurationMissingException.
            if (configuration.Connection == null)
            {
                throw new ConfigurationFile.ConnectionConfigurationMissingException();
            }
            if (configuration.Connection.Login == null)
            {
                throw new ConfigurationFile.ConnectionLoginConfigurationMissing();
            }
            if (configuration.Connection.AuthenticationServer == null)
            {
                throw new ConfigurationFile.ConnectionASConfigurationMissing();
            }

            return configuration;
        }

        public void Write(Configuration configuration, bool overwriteNewerVersion)
        {
            try
            {
                // The conflict check applies only after this instance has read or written the
                // file. A never-read instance, a deleted file (HasChanged is false then) or
                // overwriteNewerVersion = true all go straight to writing.
                if (LastFileModificationTime.HasValue && HasChanged() && !overwriteNewerVersion)
                {
                    throw new ConfigurationFile.FileChangedOnDiscException(Filename);
                }

                // irgendwann die Datei schreiben                
                Log.Debug("Writing \"{0}\" ...", Filename);
                XmlSerializer ser = new XmlSerializer(typeof(Configuration));
                // File.Create truncates an existing file, so the whole configuration is rewritten
                // each time. The timestamp taken after the writers are disposed keeps this
                // instance's own save from counting as an external change at the next Write.
                using (FileStream fs = File.Create(Filename))
                using (XmlWriter xw = XmlWriter.Create(fs, new XmlWriterSettings { Encoding = new UTF8Encoding(), Indent = true }))
                {
                    ser.Serialize(xw, configuration);
                }                

                // und wieder neu den Timestamp bestimmen
                LastFileModificationTime = Directory.GetLastWriteTime(Filename);
            }
            catch (ConfigurationFile.FileChangedOnDiscException)
            {
                // Rethrown unchanged so callers can tell a conflict apart. Every other failure,
                // including a ReadException from HasChanged, becomes WriteException.
                throw;
            }
            catch (Exception ex)
            {
                throw new ConfigurationFile.WriteException(ex);
            }
        }

        /// <summary>
        /// Returns true when the file exists and either was never read or written by this instance
        /// or its write time differs from the stored one. Returns false when the file does not
        /// exist. Errors while checking are rethrown as ReadException.
        /// </summary>
        public bool HasChanged()
        {
            bool result = false;

            try
            {
                if (File.Exists(Filename))
                {
                    if (!LastFileModificationTime.HasValue)
                    {
                        // noch nie eingelesen, immer TRUE
                        result = true;
                    }
                    else
                    {
                        // eingelesen, Timestamp vergleichen
                        DateTime current = Directory.GetLastWriteTime(Filename);
                        result = (current != LastFileModificationTime);
                        if (result)
                        {
                            Log.Debug("Last modification time: {0}", LastFileModificationTime);
                        }
                    }
                }
                else
                {
                    // Datei existiert nicht, false
                    Log.Debug("Configuration file does not exist - \"{0}\"", Filename);
                }

            }
            catch (Exception ex)
            {
                Log.DebugExceptionStack(ex);
                throw new ConfigurationFile.ReadException(ex);
            }

            return result;
        }

        public override string ToString()
        {
            return Filename;
        }

        #endregion

        #region Private properties

        private string Filename
        {
            get;
            set;
        }

        private DateTime? LastFileModificationTime
        {
            get;
            set;
        }

        #endregion        
    }
}
