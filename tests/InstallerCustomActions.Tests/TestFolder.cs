using System;
using System.IO;
using Xunit;

// Registry, working folder and PATH are process-wide: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InstallerCustomActions.Tests
{
    /// <summary>
    /// A temporary folder per test, made the working folder. Mono's file registry (HKLM, HKCR, and HKCU
    /// under HOME) is pointed at one temporary folder before the first registry access.
    /// </summary>
    public abstract class TestFolder : IDisposable
    {
        private static readonly string s_sRegistryRoot = InitRegistry();
        private readonly string m_sOldDirectory = Environment.CurrentDirectory;
        protected readonly string Root = Path.Combine(s_sRegistryRoot, Guid.NewGuid().ToString("N"));

        protected TestFolder()
        {
            Directory.CreateDirectory(Root);
            Environment.CurrentDirectory = Root;
        }

        private static string InitRegistry()
        {
            string sRoot = Path.Combine(Path.GetTempPath(), "InstallerCustomActionsTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sRoot);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(sRoot, "registry"));
            Environment.SetEnvironmentVariable("HOME", sRoot);
            return sRoot;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = m_sOldDirectory;
            try
            {
                Directory.Delete(Root, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
