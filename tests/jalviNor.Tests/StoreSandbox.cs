using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Drabetia.Dictation.Client.Client2;

namespace jalviNor.Tests
{
    /// <summary>
    /// The server stand-in's store in a temporary folder, with the program's environment (store, home, registry)
    /// pointed at it: the typists ann and bob of one pool, one author, department and job type.
    /// </summary>
    public abstract class StoreSandbox : IDisposable
    {
        protected const int Ann = 7, Bob = 8, Pool = 1;
        protected readonly string folder = Path.Combine(Path.GetTempPath(), "jalviNor-store-" + Guid.NewGuid().ToString("N"));
        protected readonly JobStore store;
        private readonly Dictionary<string, string> previous = new Dictionary<string, string>();

        protected StoreSandbox()
        {
            SetVariable(JobStore.FolderVariable, folder);
            SetVariable("XDG_DATA_HOME", Path.Combine(folder, "home", "data"));
            SetVariable("XDG_CONFIG_HOME", Path.Combine(folder, "home", "config"));
            // The typist's configuration writes to the registry, which Mono keeps in files.
            SetVariable("HOME", Path.Combine(folder, "home"));
            SetVariable("MONO_REGISTRY_PATH", Path.Combine(folder, "home", "registry"));
            store = new JobStore(folder);
        }

        public void Dispose()
        {
            foreach (var variable in previous)
                Environment.SetEnvironmentVariable(variable.Key, variable.Value);
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        /// <summary>The store's tables with the typists, their pool and the lookups; the caller adds the jobs and saves.</summary>
        protected static DataSet NewData()
        {
            var data = JobStore.NewDataSet();
            data.Tables["SERVER"].Rows.Add("North");
            AddTypist(data, Ann, "ann");
            AddTypist(data, Bob, "bob");
            data.Tables["TRANGRP"].Rows.Add(Pool, "Typing pool");
            data.Tables["TGM"].Rows.Add(Ann, Pool);
            data.Tables["TGM"].Rows.Add(Bob, Pool);
            data.Tables["AUTHOR"].Rows.Add(1, "Dr Grey");
            data.Tables["DEPT"].Rows.Add(1, "Clinic");
            var jobType = data.Tables["JOBTYPE"].NewRow();
            jobType["JT_ID"] = 1;
            jobType["JT_DESC"] = "Letter";
            data.Tables["JOBTYPE"].Rows.Add(jobType);
            return data;
        }

        /// <summary>A job of the pool, <paramref name="seconds"/> long; a password only when one is given.</summary>
        protected static void AddJob(DataSet data, int number, int? typist, int state, int seconds, int? password = null)
        {
            var job = data.Tables["JOBS"].NewRow();
            job["J_JNUMBER"] = number;
            job["J_AUTHOR"] = 1;
            job["J_DEPT"] = 1;
            job["J_JOBTYPE"] = 1;
            job["J_STATUS"] = state;
            if (password != null)
                job["J_PASSWORD"] = password;
            job["J_TRANS"] = (object)typist ?? DBNull.Value;
            job["J_TGROUP"] = Pool;
            job["J_LENGTH"] = seconds;
            data.Tables["JOBS"].Rows.Add(job);
        }

        protected static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        private static void AddTypist(DataSet data, int id, string logon)
        {
            var typist = data.Tables["TRANS"].NewRow();
            typist["T_ID"] = id;
            typist["FU_USERNAME"] = logon;
            typist["T_SECCODE"] = "pw";
            data.Tables["TRANS"].Rows.Add(typist);
        }

        private void SetVariable(string name, string value)
        {
            previous[name] = Environment.GetEnvironmentVariable(name);
            Environment.SetEnvironmentVariable(name, value);
        }
    }
}
