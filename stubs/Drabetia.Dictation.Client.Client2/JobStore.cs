// Stand-in for the dictation server behind the typist's server client (Client2): the server can't be had, so
// its data lives in a folder on this machine, named by the application setting "DrabetiaServerFolder" (the
// exe's appSettings) or, when that is absent, the environment variable DRABETIA_SERVER_FOLDER.
// Layout of the folder:
//   store.xml           the tables (a DataSet written with its schema):
//                       JOBS (J_JNUMBER, J_AUTHOR, J_DEPT, J_JOBTYPE, J_STATUS, J_PRIORITY, J_PASSWORD, J_TRANS,
//                       J_TGROUP, J_USER1..5, J_NOTES, J_DATA1, J_LENGTH, J_CURPOS, J_TRANTIME, dates, ...),
//                       TRANS (the typists with their logon FU_USERNAME and security code T_SECCODE, rights,
//                       T_HOST the machine of the typist's last logon),
//                       TRANGRP / TGM (typist groups and their members), AUTHOR, DEPT, DEPTTYPE, JOBTYPE,
//                       SERVER (facility name and the SS_ security settings, one row), SETTINGS (scoped settings
//                       SCOPE, SCOPEVALUE, NAME, VALUE), TYPISTLOG (the typist log)
//   files/<job><ext>    the jobs' files: <job>.vox the audio, <job>.rtf/.zip/.xml/.xaml what the typist uploads
//   mail/               the e-mails the server was asked to send, one text file each
//   Setup/Typist/Version.txt  the update site's version, read at <server address>/Setup/Typist/Version.txt; the
//                       server's address is the setting "DrabetiaServerAddress" or DRABETIA_SERVER_ADDRESS (an
//                       http address serving this folder), else none is given to the client
using System;
using System.Configuration;
using System.Data;
using System.IO;

namespace Drabetia.Dictation.Client.Client2
{
    /// <summary>The job states the store keeps in J_STATUS (the client's Constants.JobStatus numbers).</summary>
    public static class JobStates
    {
        public const int Dictation = 1;
        public const int MyJobs = 2;
        public const int Typing = 3;
        public const int TypistRejected = 4;
        public const int Verified = 5;
        public const int Completed = 6;
        public const int RetypeRequested = 7;
    }

    public class JobStore
    {
        public const string FolderSetting = "DrabetiaServerFolder";
        public const string FolderVariable = "DRABETIA_SERVER_FOLDER";

        public string Folder { get; private set; }

        public JobStore(string folder)
        {
            Folder = folder;
        }

        /// <summary>The store named by the setting.</summary>
        public static JobStore Open()
        {
            string folder = ConfigurationManager.AppSettings[FolderSetting];
            if (String.IsNullOrEmpty(folder))
            {
                folder = Environment.GetEnvironmentVariable(FolderVariable);
            }
            if (String.IsNullOrEmpty(folder))
            {
                throw new InvalidOperationException("No dictation server folder: set " + FolderSetting + " in the application's settings or " + FolderVariable + ".");
            }
            return new JobStore(folder);
        }

        public const string AddressSetting = "DrabetiaServerAddress";
        public const string AddressVariable = "DRABETIA_SERVER_ADDRESS";

        /// <summary>The server's web address (which serves the folder's Setup/), or null when none is set.</summary>
        public static string Address()
        {
            string address = ConfigurationManager.AppSettings[AddressSetting];
            return String.IsNullOrEmpty(address) ? Environment.GetEnvironmentVariable(AddressVariable) : address;
        }

        public string DataFile { get { return Path.Combine(Folder, "store.xml"); } }
        public string FilesFolder { get { return Path.Combine(Folder, "files"); } }
        public string MailFolder { get { return Path.Combine(Folder, "mail"); } }

        public string JobFile(int jobNumber, string extension)
        {
            return Path.Combine(FilesFolder, jobNumber + extension);
        }

        /// <summary>The tables, read from the folder (an empty store when it has none yet).</summary>
        public DataSet Load()
        {
            var data = NewDataSet();
            if (File.Exists(DataFile))
            {
                data.ReadXml(DataFile, XmlReadMode.ReadSchema);
                data.AcceptChanges();
            }
            return data;
        }

        public void Save(DataSet data)
        {
            Directory.CreateDirectory(Folder);
            data.AcceptChanges();
            data.WriteXml(DataFile, XmlWriteMode.WriteSchema);
        }

        /// <summary>Loads the tables, lets the change run and writes them back.</summary>
        public T Change<T>(Func<DataSet, T> change)
        {
            var data = Load();
            T result = change(data);
            Save(data);
            return result;
        }

        public static DataRow FindJob(DataSet data, int jobNumber)
        {
            var rows = data.Tables["JOBS"].Select("J_JNUMBER = " + jobNumber);
            return rows.Length > 0 ? rows[0] : null;
        }

        public static DataSet NewDataSet()
        {
            var data = new DataSet("DrabetiaServer");
            Table(data, "JOBS",
                "J_JNUMBER:int", "J_AUTHOR:int", "J_DEPT:int", "J_JOBTYPE:int", "J_STATUS:int", "J_PRIORITY:int",
                "J_PASSWORD:int", "J_TRANS:int", "J_TGROUP:int", "J_ONHOLD:bool", "J_LENGTH:int", "J_CURPOS:int",
                "J_TRANTIME:int", "J_SPLIT", "J_SRSTATUS:int", "J_POREVIEW:bool", "J_REVIEW:int", "J_SOURCE:int",
                "J_REDATE:date", "J_STDATE:date", "J_CODATE:date", "J_NOTES", "J_DATA1", "J_URI",
                "J_DOCUMENTCHARS:int", "J_TEMPLATECHARS:int",
                "J_USER1", "J_USER2", "J_USER3", "J_USER4", "J_USER5");
            Table(data, "TRANS",
                "T_ID:int", "T_NAME", "FU_USERNAME", "T_SECCODE", "T_FNAME", "T_SURNAME", "T_DEPT:int", "T_EMAIL",
                "T_MANAGER:int", "T_JALLOC:int", "T_JTRANSFE:bool", "T_JCHANGE:bool", "T_CSECCODE:bool",
                "T_JREJECT:bool", "T_JSELECT:bool", "T_SPLIT:bool", "T_JIMPORT:bool", "T_CHAT:bool", "T_IENABLED:bool",
                "T_VOLUME:int", "T_SPEED:int", "T_NREWIND:int", "T_FREWIND:int", "T_PAUSETM:int", "T_WP", "T_LANGUAGE",
                "T_FLOGINS:int", "T_STARTLOCKOUT:date", "T_LSECCHANGE:date", "T_CHANGEDSEC:bool", "T_HOST");
            Table(data, "TRANGRP", "TG_ID:int", "TG_DESC");
            Table(data, "TGM", "TGM_TRANID:int", "TGM_GROUP:int");
            Table(data, "AUTHOR", "A_ID:int", "A_NAME", "A_FNAME", "A_SURNAME", "A_TITLE", "A_SALUTAT", "A_EMAIL",
                "A_WPHONE", "A_MOBILE");
            Table(data, "DEPT", "D_ID:int", "D_DESC");
            Table(data, "DEPTTYPE", "DT_DEPTID:int", "DT_JOBTYPE:int", "DT_MACRO");
            var jobType = Table(data, "JOBTYPE", "JT_ID:int", "JT_DESC", "JT_REVIEWF:int");
            for (int i = 0; i < 10; i++)
            {
                jobType.Columns.Add("JT_UTYPE" + i, typeof(string));
                jobType.Columns.Add("JT_UDESC" + i, typeof(string));
                jobType.Columns.Add("JT_ULEN" + i, typeof(int)).DefaultValue = 0;
                jobType.Columns.Add("JT_UMASK" + i, typeof(string));
            }
            Table(data, "SERVER", "FACILITY", "SS_TIMEOUT:int", "SS_RECENTSEC:int", "SS_MINSECLEN:int",
                "SS_COMPLEXSEC:bool", "SS_MUSTTYPESEC:bool", "SS_LOCKOUTMINS:int", "SS_SECEXPIRY:int", "SS_CONLOGIN:bool");
            Table(data, "SETTINGS", "SCOPE", "SCOPEVALUE", "NAME", "VALUE");
            Table(data, "TYPISTLOG", "TL_TYPIST:int", "TL_TIME:date", "TL_EVENT", "TL_INACTIVE:int",
                "TL_BREAK:int", "TL_JOB:int", "TL_WORKING:int");
            return data;
        }

        private static DataTable Table(DataSet data, string name, params string[] columns)
        {
            var table = data.Tables.Add(name);
            foreach (var column in columns)
            {
                var parts = column.Split(':');
                Type type = typeof(string);
                if (parts.Length > 1)
                {
                    type = parts[1] == "int" ? typeof(int) : parts[1] == "bool" ? typeof(bool) : typeof(DateTime);
                }
                var added = table.Columns.Add(parts[0], type);
                if (type == typeof(bool)) added.DefaultValue = false;
                if (type == typeof(int) && parts[0] != "J_TRANS") added.DefaultValue = 0;
            }
            return table;
        }
    }
}
