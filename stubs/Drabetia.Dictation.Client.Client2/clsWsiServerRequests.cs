// Stand-in for clsWsiServerRequests of the typist's server client (Drabetia.Dictation.Client.Client2), which is
// not in the repository: the typist's requests to the dictation server, answered here by the job store in a
// folder (JobStore.cs). Answers carry the server's return codes (0 done; 5/216 job in the wrong state, 6 not in
// the typist's queue, 7 not in the typist's group, 8 no access, 103 no such job, 207 upload file missing,
// 225 download file missing, 300 failed logon), through the return values and the Complete* events.
// Also the client's HTTP connection (IHttpClient) for the server's scoped settings.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Drabetia.Dictation.Client.Core.Services.Http;

namespace Drabetia.Dictation.Client.Client2
{
    public delegate void CompleteTypingCompleteEventHandler(int jobNumber, int returncode);

    public delegate void CompleteUploadFileEventHandler(string fileName, int reference, int returncode);

    public class clsWsiServerRequests : IHttpClient
    {
        private readonly JobStore store;

        public clsWsiServerRequests() : this(JobStore.Open())
        {
        }

        public clsWsiServerRequests(JobStore store)
        {
            this.store = store;
        }

        public event CompleteTypingCompleteEventHandler CompleteTypingComplete;

        public event CompleteUploadFileEventHandler CompleteUploadFile;

        /// <summary>The typist logged on through these requests (0 before the logon).</summary>
        public int UserId { get; private set; }

        public JobStore Store { get { return store; } }

        #region Logon and lists

        /// <summary>
        /// The typist's login record (the TRANS row, the SERVER row, "filename" = the facility's database name and
        /// "ServerTime"), or null with returnCode 300 for an unknown logon or a wrong security code. The machine
        /// logging on is kept as the typist's T_HOST.
        /// </summary>
        public ADODB.Recordset Logon(string userName, string securityCode, out int returnCode)
        {
            var data = store.Load();
            var typist = data.Tables["TRANS"].Rows.Cast<DataRow>().FirstOrDefault(r =>
                String.Equals(r["FU_USERNAME"] as string, userName, StringComparison.OrdinalIgnoreCase));
            if (typist == null || (typist["T_SECCODE"] as string ?? "") != (securityCode ?? ""))
            {
                returnCode = 300;
                return null;
            }
            // The server records the machine the typist logs on from (the other typists' chat sends there).
            typist["T_HOST"] = Environment.MachineName;
            store.Save(data);

            var record = new DataTable("LOGIN");
            foreach (DataColumn column in data.Tables["TRANS"].Columns)
                record.Columns.Add(column.ColumnName, column.DataType);
            var server = data.Tables["SERVER"].Rows.Count > 0 ? data.Tables["SERVER"].Rows[0] : null;
            foreach (DataColumn column in data.Tables["SERVER"].Columns)
                if (column.ColumnName != "FACILITY") record.Columns.Add(column.ColumnName, column.DataType);
            record.Columns.Add("filename", typeof(string));
            record.Columns.Add("ServerTime", typeof(DateTime));

            var row = record.NewRow();
            foreach (DataColumn column in data.Tables["TRANS"].Columns)
                row[column.ColumnName] = typist[column];
            if (server != null)
            {
                foreach (DataColumn column in data.Tables["SERVER"].Columns)
                    if (column.ColumnName != "FACILITY") row[column.ColumnName] = server[column];
            }
            row["filename"] = (server == null ? "Drabetia" : server["FACILITY"].ToString()) + ".mdb";
            row["ServerTime"] = DateTime.Now;
            record.Rows.Add(row);

            UserId = (int)typist["T_ID"];
            returnCode = 0;
            return new ADODB.Recordset(record);
        }

        /// <summary>
        /// The jobs the logged-on typist sees: those in the typist's own queue and those of the typist's groups
        /// that no typist holds; finished ones only when completed within the last days (0: none).
        /// </summary>
        public DataTable GetJobs(int downloadDays)
        {
            var data = store.Load();
            var groups = TypistGroups(data, UserId);
            var jobs = data.Tables["JOBS"].Clone();
            foreach (DataRow job in data.Tables["JOBS"].Rows)
            {
                bool own = job["J_TRANS"] != DBNull.Value && (int)job["J_TRANS"] == UserId;
                bool shared = job["J_TRANS"] == DBNull.Value && groups.Contains((int)job["J_TGROUP"]);
                bool finished = (int)job["J_STATUS"] >= JobStates.Completed;
                if (finished && (job["J_CODATE"] == DBNull.Value || (DateTime)job["J_CODATE"] < DateTime.Now.AddDays(-downloadDays)))
                    continue;
                if (own || shared)
                    jobs.ImportRow(job);
            }
            jobs.AcceptChanges();
            return jobs;
        }

        /// <summary>One job's record as the server holds it now (no rows when there is no such job).</summary>
        public DataTable GetJobRecordset(int jobNumber)
        {
            var data = store.Load();
            var jobs = data.Tables["JOBS"].Clone();
            var job = JobStore.FindJob(data, jobNumber);
            if (job != null) jobs.ImportRow(job);
            jobs.AcceptChanges();
            return jobs;
        }

        /// <summary>The lookup tables AUTHOR, DEPT, DEPTTYPE, JOBTYPE, TRANS (without security codes), TRANGRP, TGM.</summary>
        public DataSet GetLookupData()
        {
            var data = store.Load();
            var lookups = new DataSet("LOOKUPS");
            foreach (var name in new[] { "AUTHOR", "DEPT", "DEPTTYPE", "JOBTYPE", "TRANS", "TRANGRP", "TGM" })
                lookups.Tables.Add(data.Tables[name].Copy());
            lookups.Tables["TRANS"].Columns.Remove("T_SECCODE");
            lookups.AcceptChanges();
            return lookups;
        }

        /// <summary>Copies a file of the job (".vox" the audio, or a document) from the server: 0, or 225.</summary>
        public int DownloadFile(int jobNumber, string extension, string localFileName)
        {
            string source = store.JobFile(jobNumber, extension);
            if (!File.Exists(source)) return 225;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(localFileName)));
            File.Copy(source, localFileName, true);
            return 0;
        }

        /// <summary>
        /// The checks before typing a job, as the codes of the client's JobCheckResult: 212 passed, 103 no such
        /// job, 5 not waiting for typing, 6 in another typist's queue, 7 not in the typist's group, 8 confidential
        /// job of another typist, 21 its audio is missing.
        /// </summary>
        public int CheckJobBeforeTyping(int jobNumber)
        {
            var data = store.Load();
            var job = JobStore.FindJob(data, jobNumber);
            if (job == null) return 103;
            int code = MayType(data, job);
            if (code != 0) return code;
            if ((int)job["J_LENGTH"] > 0 && !File.Exists(store.JobFile(jobNumber, ".vox"))) return 21;
            return 212;
        }

        #endregion

        #region Typing

        /// <summary>
        /// Opening a job (flag 0, typing time -2): the job goes to the typist, state Typing. The answer comes as
        /// CompleteTypingComplete; false only when the server can't be reached.
        /// </summary>
        public bool CompleteTyping(int jobNumber, int flag, int typingTime)
        {
            return Request(jobNumber, (data, job) =>
            {
                int code = MayType(data, job);
                if (code != 0) return code;
                job["J_TRANS"] = UserId;
                job["J_STATUS"] = JobStates.Typing;
                if (job["J_STDATE"] == DBNull.Value) job["J_STDATE"] = DateTime.Now;
                if (typingTime > 0) job["J_TRANTIME"] = (int)job["J_TRANTIME"] + typingTime;
                return 0;
            });
        }

        /// <summary>
        /// Ends or updates the typing of a job: adds the typing time, keeps the audio position, the document's
        /// place and character counts; flag -1 leaves the job incomplete in the typist's queue, -2 and lower
        /// (mid-job updates) keep it in typing, 0 and above complete it.
        /// </summary>
        public bool CompleteTypingEx(int jobNumber, int typingTime, int flag, int audioPosition, string uri,
            int templateCharacters, int documentCharacters)
        {
            return Request(jobNumber, (data, job) =>
            {
                if (job["J_TRANS"] == DBNull.Value || (int)job["J_TRANS"] != UserId) return 6;
                if ((int)job["J_STATUS"] != JobStates.Typing) return 216;
                job["J_TRANTIME"] = (int)job["J_TRANTIME"] + Math.Max(0, typingTime);
                job["J_CURPOS"] = audioPosition;
                job["J_URI"] = uri ?? "";
                job["J_TEMPLATECHARS"] = templateCharacters;
                job["J_DOCUMENTCHARS"] = documentCharacters;
                if (flag == -1)
                {
                    job["J_STATUS"] = JobStates.MyJobs;
                }
                else if (flag >= 0)
                {
                    job["J_STATUS"] = JobStates.Completed;
                    job["J_CODATE"] = DateTime.Now;
                }
                return 0;
            });
        }

        /// <summary>The typist's changes to a job's properties.</summary>
        public bool UpdateJobDetailsByTypist(int jobNumber, int typistId, int priority, int department, int jobType,
            string timeTakenMinutes, string notes, string user1, string user2, string user3, string user4, string user5)
        {
            return Change(jobNumber, job =>
            {
                if (job["J_TRANS"] == DBNull.Value || (int)job["J_TRANS"] != typistId) return 6;
                job["J_PRIORITY"] = priority;
                job["J_DEPT"] = department;
                job["J_JOBTYPE"] = jobType;
                job["J_NOTES"] = notes;
                job["J_USER1"] = user1;
                job["J_USER2"] = user2;
                job["J_USER3"] = user3;
                job["J_USER4"] = user4;
                job["J_USER5"] = user5;
                return 0;
            }) == 0;
        }

        /// <summary>The job's hidden data (J_DATA1).</summary>
        public bool UpdateHidden(int jobNumber, string data1)
        {
            return Change(jobNumber, job =>
            {
                job["J_DATA1"] = data1;
                return 0;
            }) == 0;
        }

        /// <summary>Stores a file of a job (its job number is the file's name) on the server; the answer comes as CompleteUploadFile.</summary>
        public bool UploadFile(string fileName, int reference)
        {
            int code = 207;
            if (File.Exists(fileName))
            {
                Directory.CreateDirectory(store.FilesFolder);
                string name = Path.GetFileNameWithoutExtension(fileName);
                int jobNumber;
                string target = Int32.TryParse(name, out jobNumber)
                    ? store.JobFile(jobNumber, Path.GetExtension(fileName))
                    : Path.Combine(store.FilesFolder, Path.GetFileName(fileName));
                File.Copy(fileName, target, true);
                code = 0;
            }
            CompleteUploadFile?.Invoke(fileName, reference, code);
            return true;
        }

        /// <summary>A file of the job's recording folder (document, zip, bookmarks, audio): stored as UploadFile does.</summary>
        public bool UploadRecordingDirectoryFile(string fileName, int reference)
        {
            return UploadFile(fileName, reference);
        }

        /// <summary>Each request is written to the store as it is made, so there is nothing left to write here.</summary>
        public void Save(bool wait)
        {
        }

        #endregion

        #region Moving

        /// <summary>
        /// Gives a job to another typist (a negative typist id: nobody, the job waits in the group) and group
        /// (0: the job's own); with retype, a finished job goes back for retyping.
        /// </summary>
        public int MoveJob(int jobNumber, int targetTypistId, int targetGroupId, bool retype)
        {
            return Change(jobNumber, job =>
            {
                if (targetGroupId > 0) job["J_TGROUP"] = targetGroupId;
                if (targetTypistId > 0)
                {
                    job["J_TRANS"] = targetTypistId;
                    if ((int)job["J_STATUS"] == JobStates.Dictation || (int)job["J_STATUS"] == JobStates.TypistRejected)
                        job["J_STATUS"] = JobStates.MyJobs;
                }
                else
                {
                    job["J_TRANS"] = DBNull.Value;
                    if ((int)job["J_STATUS"] == JobStates.MyJobs || (int)job["J_STATUS"] == JobStates.Typing)
                        job["J_STATUS"] = JobStates.Dictation;
                }
                if (retype && (int)job["J_STATUS"] > JobStates.Verified)
                {
                    job["J_STATUS"] = JobStates.RetypeRequested;
                    job["J_CODATE"] = DBNull.Value;
                }
                return 0;
            });
        }

        /// <summary>Returns a job in typing from its typist to the group's shared jobs, marked rejected.</summary>
        public int RejectJob(int jobNumber)
        {
            return Change(jobNumber, job =>
            {
                if ((int)job["J_STATUS"] != JobStates.Typing && (int)job["J_STATUS"] != JobStates.MyJobs) return 216;
                job["J_TRANS"] = DBNull.Value;
                job["J_STATUS"] = JobStates.TypistRejected;
                return 0;
            });
        }

        #endregion

        #region Log, mail, settings

        /// <summary>One line of the typist log (event L logon, O logoff, B break, E end of a job).</summary>
        public bool UpdateTypistLog(DateTime time, string logEvent, int inactiveTime, int breakTime, int jobNumber, int workingTime)
        {
            store.Change(data =>
            {
                data.Tables["TYPISTLOG"].Rows.Add(UserId, time, logEvent, inactiveTime, breakTime, jobNumber, workingTime);
                return 0;
            });
            return true;
        }

        /// <summary>The server sends the mail: here it is written to the store's mail folder.</summary>
        public bool SendEmail(string from, string to, string subject, string body, int userId, bool html)
        {
            Directory.CreateDirectory(store.MailFolder);
            var text = new StringBuilder()
                .AppendLine("From: " + from)
                .AppendLine("To: " + to)
                .AppendLine("Subject: " + subject)
                .AppendLine("X-Typist: " + userId)
                .AppendLine("Content-Type: " + (html ? "text/html" : "text/plain"))
                .AppendLine()
                .Append(body);
            File.WriteAllText(Path.Combine(store.MailFolder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + Guid.NewGuid().ToString("N") + ".eml"), text.ToString());
            return true;
        }

        /// <summary>
        /// GET of the server: configuration/&lt;scope GUID&gt;/&lt;value&gt; gives the scope's settings as
        /// &lt;settings&gt;&lt;setting name=".."&gt;value&lt;/setting&gt;..&lt;/settings&gt;; any other path a file of the server's folder
        /// (Setup/Typist/Version.txt the update site's version).
        /// </summary>
        public string Get(string relativeUrl)
        {
            var parts = relativeUrl.Split('/');
            if (parts.Length == 3 && parts[0] == "configuration")
            {
                Guid scope = Guid.Parse(parts[1]);
                string value = Uri.UnescapeDataString(parts[2]);
                var rows = store.Load().Tables["SETTINGS"].Rows.Cast<DataRow>()
                    .Where(r => Guid.Parse((string)r["SCOPE"]) == scope && (string)r["SCOPEVALUE"] == value).ToList();
                if (rows.Count == 0) return "";
                return new XElement("settings", rows.Select(r =>
                    new XElement("setting", new XAttribute("name", r["NAME"]), r["VALUE"]))).ToString();
            }

            string file = Path.Combine(store.Folder, Path.Combine(parts));
            if (File.Exists(file)) return File.ReadAllText(file);
            throw new FileNotFoundException("The server has no " + relativeUrl + ".", relativeUrl);
        }

        #endregion

        private int MayType(DataSet data, DataRow job)
        {
            int state = (int)job["J_STATUS"];
            bool own = job["J_TRANS"] != DBNull.Value && (int)job["J_TRANS"] == UserId;
            if (job["J_TRANS"] != DBNull.Value && !own) return 6;
            if (!own && !TypistGroups(data, UserId).Contains((int)job["J_TGROUP"])) return 7;
            if (state != JobStates.Dictation && state != JobStates.MyJobs && state != JobStates.Typing
                && state != JobStates.TypistRejected && state != JobStates.RetypeRequested) return 5;
            if ((int)job["J_PASSWORD"] >= 2 && !own) return 8;
            return 0;
        }

        private static int[] TypistGroups(DataSet data, int typistId)
        {
            return data.Tables["TGM"].Rows.Cast<DataRow>()
                .Where(r => (int)r["TGM_TRANID"] == typistId).Select(r => (int)r["TGM_GROUP"]).ToArray();
        }

        private int Change(int jobNumber, Func<DataRow, int> change)
        {
            return store.Change(data =>
            {
                var job = JobStore.FindJob(data, jobNumber);
                return job == null ? 103 : change(job);
            });
        }

        private bool Request(int jobNumber, Func<DataSet, DataRow, int> change)
        {
            int code;
            try
            {
                code = store.Change(data =>
                {
                    var job = JobStore.FindJob(data, jobNumber);
                    return job == null ? 103 : change(data, job);
                });
            }
            catch (IOException)
            {
                return false;
            }
            CompleteTypingComplete?.Invoke(jobNumber, code);
            return true;
        }
    }
}
