/*
 * Turns button settings supplied as strings into device action mappings and merges them into a
 * SOAP-serialized mapping file. Callers set the per-button behavior, action and complementary
 * action properties: the text setters parse into ButtonBehavior values and Action objects, and any
 * behavior setter marks settings as available. setServerHardwareSettings then reads the file named
 * at construction, or builds a three-button default set when the file is absent. It replaces the
 * entry of each button whose action was set and writes the whole set back. The read, write and
 * delete methods all share that one file path.
 */
using System;
using DrabeTia.Client.InputDevice;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization;
using DrabeTia.Client.Resources;
using Action = DrabeTia.Client.InputDevice.Action;

namespace DrabeTia.Client
{
    public class ServerHardwareSettingsManagement
    {
        //constructor
        public ServerHardwareSettingsManagement(string filename)
        {
            // The path names the mapping file that readXmlSettings, writeXmlSettings and
            // deleteLocalXmlHardwareSettingsFile act on.
            this.filename = filename;
            // Starting false means setServerHardwareSettings does nothing until at least one
            // behavior setter has run.
            this.serverHardwareSettingsAvailable = false;
        }

        #region FIELDS
        private readonly string filename;
        private bool serverHardwareSettingsAvailable; //will be set to true in the behavior setters

        /// <summary>
        /// Each button has three fields: its behavior, the action it triggers and a complementary
        /// action, which falls back to Actions.NONE when the mapping is built.
        /// </summary>
        private ButtonBehavior playBehavior;
        private Action playAction;
        private Action playComplementaryAction;

        private ButtonBehavior stopBehavior;
        private Action stopAction;
        private Action stopComplementaryAction;

        private ButtonBehavior fastForwardBehavior;
        private Action fastForwardAction;
        private Action fastForwardComplementaryAction;

        private ButtonBehavior rewindBehavior;
        private Action rewindAction;
        private Action rewindComplementaryAction;

        private ButtonBehavior recordBehavior;
        private Action recordAction;
        private Action recordComplementaryAction;
        #endregion

        #region Properties
        
        /// <summary>
        /// True once any of the five behavior setters has been called, whatever value it parsed to;
        /// setting only actions leaves it false.
        /// </summary>
        public bool ServerHardwareSettingsAvailalbe
        {
            get
            {
                return serverHardwareSettingsAvailable;
            }
        }

        /// <summary>
        /// The getter returns the enum name, so a value of "toggle" reads back as "TOGGLE" and an
        /// unrecognized value such as "latch" reads back as "HOLD".
        /// </summary>
        public String PlayBehavior
        {
            get { return playBehavior.ToString(); }
            set
            {
                playBehavior = getButtonBehaviorEnumFromString(value);
                serverHardwareSettingsAvailable = true;
            }
        }

        /// <summary>
        /// The setter stores the matching Actions entry; the getter gives back that object's Name,
        /// not the string that was set.
        /// </summary>
        public String PlayAction
        {
            get { return playAction.Name; }
            set { playAction = getActionClassFromString(value); }
        }

        public String PlayComplementaryAction
        {
            get { return playComplementaryAction.Name; }
            set { playComplementaryAction = getActionClassFromString(value); }
        }

        public String StopBehavior
        {
            get { return stopBehavior.ToString(); }
            set
            {
                stopBehavior = getButtonBehaviorEnumFromString(value);
                serverHardwareSettingsAvailable = true;
            }
        }

        public String StopAction
        {
            get { return stopAction.Name; }
            set { stopAction = getActionClassFromString(value); }
        }

        public String StopComplementaryAction
        {
            get { return stopComplementaryAction.Name; }
            set { stopComplementaryAction = getActionClassFromString(value); }
        }

        public String FastForwardBehavior
        {
            get { return fastForwardBehavior.ToString(); }
            set
            {
                fastForwardBehavior = getButtonBehaviorEnumFromString(value);
                serverHardwareSettingsAvailable = true;
            }
        }

        public String FastForwardAction
        {
            get { return fastForwardAction.Name; }
            set { fastForwardAction = getActionClassFromString(value); }
        }

        public String FastForwardComplementaryAction
        {
            get { return fastForwardComplementaryAction.Name; }
            set { fastForwardComplementaryAction = getActionClassFromString(value); }
        }

        public String RewindBehavior
        {
            get { return rewindBehavior.ToString(); }
            set
            {
                rewindBehavior = getButtonBehaviorEnumFromString(value);
                serverHardwareSettingsAvailable = true;
            }
        }

        public String RewindAction
        {
            get { return rewindAction.Name; }
            set { rewindAction = getActionClassFromString(value); }
        }

        public String RewindComplementaryAction
        {
            get { return rewindComplementaryAction.Name; }
            set { rewindComplementaryAction = getActionClassFromString(value); }
        }

        public String RecordBehavior
        {
            get { return recordBehavior.ToString(); }
            set
            {
                recordBehavior = getButtonBehaviorEnumFromString(value);
                serverHardwareSettingsAvailable = true;
            }
        }

        public String RecordAction
        {
            get { return recordAction.Name; }
            set { recordAction = getActionClassFromString(value); }
        }

        public String RecordComplementaryAction
        {
            get { return recordComplementaryAction.Name; }
            set { recordComplementaryAction = getActionClassFromString(value); }
        } 
        #endregion

        #region Methods

        /// <summary>
        /// will set the server hardware settings for the buttons on a new or existing hardware settings file.
        /// </summary>
        public DeviceActionMappingSet setServerHardwareSettings()
        {
            // Stays null and is returned as null when no behavior setter has run, in which case
            // the file is neither read nor written.
            DeviceActionMappingSet mappings = null;
            if (serverHardwareSettingsAvailable)
            {
                mappings = readXmlSettings();
                if (mappings == null)
                {
                    // A missing file yields the default Play, FastForward and Rewind mappings, and
                    // the configured buttons are then merged into those.
                    mappings = loadDefaultSettings();
                }

                // Merging changes the set in memory only; the next line persists it by overwriting
                // the file.
                addServerHardwareSettingsToExistingMappings(mappings);

                writeXmlSettings(mappings);
            }
            return mappings;

        }

        private ButtonBehavior getButtonBehaviorEnumFromString(String buttonBehaviorString)
        {
            // Matching ignores case; anything other than TOGGLE or TRIGGER, including "hold" and
            // unrecognized text, becomes HOLD.
            switch (buttonBehaviorString.ToUpper())
            {
                case "TOGGLE":
                    return ButtonBehavior.TOGGLE;
                case "TRIGGER":
                    return ButtonBehavior.TRIGGER;
                default:
                    return ButtonBehavior.HOLD;
            }
        }

        private Action getActionClassFromString(String actionString)
        {
            // Matching ignores case. An unrecognized name such as "rewind" yields Actions.NONE
            // rather than null, so it still counts as a set action when mappings are merged.
            switch (actionString.ToUpper())
            {
                case "PLAY":
                    return Actions.PLAY;
                case "STOP":
                    return Actions.STOP;
                case "PAUSE":
                    return Actions.PAUSE;
                case "RESUME":
                    return Actions.RESUME;
                case "FASTREWIND":
                    return Actions.FASTREWIND;
                case "FASTFORWARD":
                    return Actions.FASTFORWARD;
                case "STEPFORWARD":
                    return Actions.STEPFORWARD;
                case "RECORD":
                    return Actions.RECORD;
                case "STEPREWIND":
                    return Actions.STEPREWIND;
                default:
                    return Actions.NONE;
            }
        }


        private void addServerHardwareSettingsToExistingMappings(DeviceActionMappingSet mappings)
        {
            // A button is merged only if its action setter was called. A button whose behavior
            // alone was set keeps whatever entry the file or the defaults already hold.
            if (playAction != null)
            {
                setPlayMapping(mappings);
            }

            if (stopAction != null)
            {
                setStopMapping(mappings);
   
            }

            if (fastForwardAction != null)
            {
                setFastForwardMapping(mappings);
            }

            if (rewindAction != null)
            {
                setRewindMapping(mappings);
            }

            if (recordAction != null)
            {
                setRecordMapping(mappings);
            }

        }

        private void setPlayMapping(DeviceActionMappingSet mappings)
        {
            // The NONE fallback is written back to the field, so later reads of
            // PlayComplementaryAction return NONE's name.
            if (playComplementaryAction == null)
            {
                playComplementaryAction = Actions.NONE;
            }
            // Removing first leaves a single Play entry. Because the new pair is appended, a
            // replaced button moves to the end: defaults [Play, FastForward, Rewind] become
            // [FastForward, Rewind, Play].
            removeExistingMapping(mappings, "Play");
            mappings.Add( new DeviceActionMappingPair(playAction, playComplementaryAction, "Play", playBehavior) );

        }

        private void setStopMapping(DeviceActionMappingSet mappings)
        {
            if (stopComplementaryAction == null)
            {
                stopComplementaryAction = Actions.NONE;
            }
            // Stop has no default entry, so on a default set nothing is removed and Stop is simply
            // appended.
            removeExistingMapping(mappings, "Stop");
            mappings.Add(new DeviceActionMappingPair(stopAction, stopComplementaryAction, "Stop", stopBehavior));
        }

        private void setFastForwardMapping(DeviceActionMappingSet mappings)
        {
            if (fastForwardComplementaryAction == null)
            {
                fastForwardComplementaryAction = Actions.NONE;
            }
            removeExistingMapping(mappings, "FastForward");
            mappings.Add(new DeviceActionMappingPair(fastForwardAction, fastForwardComplementaryAction, "FastForward", fastForwardBehavior));
        }

        private void setRewindMapping(DeviceActionMappingSet mappings)
        {
            if (rewindComplementaryAction == null)
            {
                rewindComplementaryAction = Actions.NONE;
            }

            removeExistingMapping(mappings, "Rewind");
            mappings.Add(new DeviceActionMappingPair(rewindAction, rewindComplementaryAction, "Rewind", rewindBehavior) );
        }

        private void setRecordMapping(DeviceActionMappingSet mappings)
        {
            if (recordComplementaryAction == null)
            {
                recordComplementaryAction = Actions.NONE;
            }


            // Record, like Stop, is absent from the defaults and is appended as a new fourth or
            // fifth entry there.
            removeExistingMapping(mappings, "Record");
            mappings.Add(new DeviceActionMappingPair(recordAction, recordComplementaryAction, "Record", recordBehavior) );
        }


        private void removeExistingMapping(DeviceActionMappingSet mappings, String buttonName)
        {
              // Scans the whole set and remembers the index of the last pair whose Button equals
              // the name. Searching "Rewind" in the default set gives index 2, and only that one
              // pair is removed even if the name occurs more than once.
              bool found = false;
              int i = 0;
              int indexOfFound = 0;

              foreach (DeviceActionMappingPair pair in mappings)
              {
                  if (pair.Button.Equals(buttonName))
                  {
                      found = true;
                      indexOfFound = i;
                  }
                  i++;
              }

              // Without this check an absent button would remove the pair at index 0, since
              // indexOfFound starts there.
              if (found)
              {
                  mappings.RemoveAt(indexOfFound);
              }
        }

        private DeviceActionMappingSet loadDefaultSettings()
        {
            DeviceActionMappingSet mappings = new DeviceActionMappingSet();

            

            // Every default uses HOLD and falls back to STOP as its complementary action; Stop and
            // Record have no default entry.
            mappings.Add(new DeviceActionMappingPair(Actions.PLAY, Actions.STOP, "Play", ButtonBehavior.HOLD) );
            mappings.Add(new DeviceActionMappingPair(Actions.FASTFORWARD, Actions.STOP, "FastForward", ButtonBehavior.HOLD));
            mappings.Add(new DeviceActionMappingPair(Actions.FASTREWIND, Actions.STOP, "Rewind", ButtonBehavior.HOLD));
            return mappings;
        }


        /// <summary>
        /// xml data serialization method.
        /// this is where it all happens.
        /// </summary>
        /// <param name="mappings"> a DeviceActionMappingSet list that holds the mapping of all the buttons on the hardware.
        /// </param>
        public void writeXmlSettings(DeviceActionMappingSet mappings)
        {
            //write a new file.
            DirectoryInfo directory = new DirectoryInfo(Path.GetDirectoryName(filename));
            // The folder is created before the null check on mappings, so it can appear even when
            // nothing is written.
            if (!directory.Exists)
            {
                directory.Create();
            }

            if (mappings != null)
            {
                //use Soap Formatter for Xml data serialization.
                SoapFormatter formatter = new SoapFormatter();
                // The Simple assembly format records assembly names without version details, and
                // XsdString writes type names as XSD strings; readXmlSettings sets the same two
                // options so it can read what this writes.
                formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                formatter.TypeFormat = FormatterTypeStyle.XsdString;

                // FileMode.Create truncates any existing file, so the whole set is rewritten
                // rather than appended.
                using (FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write))
                {
                    formatter.Serialize(stream, mappings);
                    stream.Close();
                }
            }
        }


        /// <summary>
        /// xml deserialization
        /// </summary>
        public DeviceActionMappingSet readXmlSettings()
        {
            DeviceActionMappingSet mappings = null;

            // No file means a null result, which setServerHardwareSettings treats as the cue to
            // load defaults.
            if (File.Exists(filename))
            {
                //local file is there.
                //use Soap Formatter for Xml data deserialization.
                SoapFormatter formatter = new SoapFormatter();
                formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                formatter.TypeFormat = FormatterTypeStyle.XsdString;

                using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    // The cast requires the file's root object to be a DeviceActionMappingSet;
                    // other content makes it throw.
                    mappings = (DeviceActionMappingSet)formatter.Deserialize(stream);
                    stream.Close();
                }
            }
            return mappings;
        }


        /// <summary>
        /// safely deletes the locally stored xml hardware.
        /// </summary>
        public void deleteLocalXmlHardwareSettingsFile()
        {
            FileInfo info = new FileInfo(filename);
            if (!info.Exists)
            {
                return;
            }
            // FileInfo.Delete fails on a read-only file, so the read-only flag is cleared first; a
            // missing file is left alone by the return above.
            info.IsReadOnly = false;
            info.Delete();
        } 
        #endregion
    }
}
