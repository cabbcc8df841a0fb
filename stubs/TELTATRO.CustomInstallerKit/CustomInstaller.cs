// Stand-in for the installer base class of the maker's shared installer kit
// (TELTATRO.CustomInstallerKit.CustomInstaller), which can't be had: an Installer that routes the
// host's Install, Commit, Rollback and Uninstall to the product's DoInstall, DoCommit, DoRollback and
// DoUninstall, and logs through the install context when Verbose is set.
using System.Collections;
using System.Configuration.Install;

namespace TELTATRO.CustomInstallerKit
{
    public abstract class CustomInstaller : Installer
    {
        private bool m_bVerbose = true;

        /// <summary>
        /// When set (the default), LogLine writes to the install context's log.
        /// </summary>
        public bool Verbose
        {
            get { return m_bVerbose; }
            set { m_bVerbose = value; }
        }

        public abstract string ProductRegistryRoot { get; }

        public abstract string RegistryRoot { get; }

        public abstract string Title { get; }

        public abstract string ApplicationExecutable { get; }

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            DoInstall(stateSaver);
        }

        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);
            DoCommit(savedState);
        }

        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
            DoRollback(savedState);
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            DoUninstall(savedState);
        }

        protected abstract void DoInstall(IDictionary savedState);

        protected abstract void DoCommit(IDictionary savedState);

        protected abstract void DoRollback(IDictionary savedState);

        protected abstract void DoUninstall(IDictionary savedState);

        protected void LogLine(string line)
        {
            if (m_bVerbose && Context != null)
            {
                Context.LogMessage(line);
            }
        }
    }
}
