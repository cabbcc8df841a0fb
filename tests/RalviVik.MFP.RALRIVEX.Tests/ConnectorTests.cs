using System;
using System.IO;
using System.ServiceModel;
using RalviVik.MFP.RALRIVEX.Common.Data;
using RalviVik.MFP.RALRIVEX.WebServiceHost;
using Xunit;
using Proxies = RalviVik.MFP.RALRIVEX.ChannelFactory.ChannelFactory;

namespace RalviVik.MFP.RALRIVEX.Tests
{
    /// <summary>
    /// One host and one document server shared by both classes; xUnit runs a collection's tests one
    /// after another, so tests replacing the data file never overlap.
    /// </summary>
    [CollectionDefinition("connector host")]
    public class ConnectorHostCollection : ICollectionFixture<ConnectorHost>, ICollectionFixture<DocumentServer>
    {
    }

    /// <summary>The connector's jobs through the real host (012) on 127.0.0.1 and 007's proxy.</summary>
    [Collection("connector host")]
    public class ConnectorTests
    {
        private readonly ConnectorHost m_host;

        public ConnectorTests(ConnectorHost host)
        {
            m_host = host;
        }

        private static IWcfContracts Proxy()
        {
            // creteProxy is the proxy factory's name as it stands.
            IWcfContracts proxy = Proxies.creteProxy();
            Assert.NotNull(proxy);
            return proxy;
        }

        private static IXDARELDataSet OneFolder(Action<FolderDataRow> fill)
        {
            IXDARELDataSet dataSet = new IXDARELDataSet();
            FolderDataRow row = dataSet.FolderData.newFolderRow();
            row.Guid = Guid.NewGuid();
            row.FolderName = "scans";
            row.Active = true;
            // fill runs before addFolderRow, so the row is complete when added.
            fill(row);
            dataSet.FolderData.addFolderRow(row);
            return dataSet;
        }

        [Fact]
        public void ReadDataSet_CreatesTheDataFileOnFirstRead()
        {
            // Removed so the read below is the first one against a missing file.
            File.Delete(m_host.DataFile);

            IXDARELDataSet dataSet = Proxy().readDataSet();

            Assert.True(File.Exists(m_host.DataFile));
            Assert.Equal(0, dataSet.FolderData.Count);
            Assert.NotNull(dataSet.TemplateData);
            Assert.NotNull(dataSet.MappingData);
            // With no setting row stored, getSettingDataRow gives null rather than throwing.
            Assert.Null(dataSet.SettingData.getSettingDataRow());
        }

        [Fact]
        public void WriteDataSet_RowsAndEncryptedPasswordSurviveTheNextRead()
        {
            IXDARELDataSet dataSet = new IXDARELDataSet();
            SettingDataRow setting = dataSet.SettingData.newSettingRow();
            setting.Guid = Guid.NewGuid();
            setting.Organization = "Org";
            setting.DWUsername = "operator";
            setting.DWPassword = "s3cret-pw";
            setting.ASPort = 9000;
            dataSet.SettingData.addSettingRow(setting);
            TemplateDataRow template = dataSet.TemplateData.newTemplateRow();
            template.Guid = Guid.NewGuid();
            template.TemplateUniqueID = "invoice";
            dataSet.TemplateData.addTemplateRow(template);
            // The mapping links to its template through TemplateGuid, which the read looks up
            // below.
            MappingDataRow mapping = dataSet.MappingData.newMappingRow();
            mapping.Guid = Guid.NewGuid();
            mapping.TemplateGuid = template.Guid;
            mapping.FieldName = "Number";
            dataSet.MappingData.addMappingRow(mapping);

            Assert.True(Proxy().writeDataSet(dataSet));

            // The raw file must hold the user name in plain text and the password in no plain
            // form.
            string stored = File.ReadAllText(m_host.DataFile);
            Assert.Contains("operator", stored);
            Assert.DoesNotContain("s3cret-pw", stored);

            IXDARELDataSet read = Proxy().readDataSet();
            SettingDataRow readSetting = read.SettingData.getSettingDataRow();
            // The proxy's read gives the password back decrypted.
            Assert.Equal("s3cret-pw", readSetting.DWPassword);
            Assert.Equal("Org", readSetting.Organization);
            Assert.Equal(9000, readSetting.ASPort);
            // TemplateData is indexed by the row's Guid.
            Assert.Equal("invoice", read.TemplateData[template.Guid].TemplateUniqueID);
            Assert.Equal(new[] { "Number" }, Array.ConvertAll(read.MappingData.getMappingDataRowsByTemplateGuid(template.Guid), m => m.FieldName));
        }

        [Fact]
        public void CheckFolderAccess_SharedFolderProbeIsWrittenAndRemoved()
        {
            string folder = Path.Combine(Path.GetTempPath(), "mfp-shared-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                Assert.True(Proxy().checkFolderAccess(OneFolder(r => { r.IsFtp = false; r.FolderPath = folder; })));
                // The probe file the check writes must be gone again, leaving the folder empty.
                Assert.Empty(Directory.GetFileSystemEntries(folder));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void CheckFolderAccess_MissingSharedFolderGivesDirectoryNotFound()
        {
            string folder = Path.Combine(Path.GetTempPath(), "mfp-missing-" + Guid.NewGuid().ToString("N"));

            // The host sends exception details with its faults, so the server-side type's full
            // name arrives in Detail.Type.
            FaultException<ExceptionDetail> fault = Assert.Throws<FaultException<ExceptionDetail>>(
                () => Proxy().checkFolderAccess(OneFolder(r => { r.IsFtp = false; r.FolderPath = folder; })));

            Assert.Equal(typeof(DirectoryNotFoundException).FullName, fault.Detail.Type);
        }

        [Fact]
        public void CheckFolderAccess_FtpFolderAnonymousAndWithUser()
        {
            using (LocalFtpServer ftp = new LocalFtpServer())
            {
                Assert.True(Proxy().checkFolderAccess(OneFolder(r =>
                {
                    // ftp.Uri ends with a slash; a subfolder name is appended to it directly.
                    r.IsFtp = true; r.FtpFolder = ftp.Uri; r.FtpPort = ftp.Port; r.IsAnonymous = true;
                })));
                Assert.True(Proxy().checkFolderAccess(OneFolder(r =>
                {
                    r.IsFtp = true; r.FtpFolder = ftp.Uri; r.FtpPort = ftp.Port; r.IsAnonymous = false;
                    r.FtpUserName = LocalFtpServer.User; r.FtpPassword = LocalFtpServer.Password;
                })));
                // The uploaded probe was deleted from the server again.
                Assert.Empty(Directory.GetFileSystemEntries(ftp.Root));
            }
        }

        [Fact]
        public void CheckFolderAccess_FtpFolderWithASpaceInItsName()
        {
            using (LocalFtpServer ftp = new LocalFtpServer())
            {
                // The folder must exist under the FTP root; its name with a space has to reach the
                // server intact.
                Directory.CreateDirectory(Path.Combine(ftp.Root, "my scans"));
                Assert.True(Proxy().checkFolderAccess(OneFolder(r =>
                {
                    r.IsFtp = true; r.FtpFolder = ftp.Uri + "my scans/"; r.FtpPort = ftp.Port; r.IsAnonymous = true;
                })));
            }
        }

        [Fact]
        public void CheckFolderAccess_BadFtpLoginGivesTheLoginError()
        {
            using (LocalFtpServer ftp = new LocalFtpServer())
            {
                FaultException<ExceptionDetail> fault = Assert.Throws<FaultException<ExceptionDetail>>(
                    () => Proxy().checkFolderAccess(OneFolder(r =>
                    {
                        r.IsFtp = true; r.FtpFolder = ftp.Uri; r.FtpPort = ftp.Port; r.IsAnonymous = false;
                        r.FtpUserName = LocalFtpServer.User; r.FtpPassword = "wrong";
                    })));

                // FtpWatcher.login names the account that failed.
                Assert.StartsWith(LocalFtpServer.User + ":", fault.Detail.Message);
            }
        }

        [Fact]
        public void ResetService_TheHostLogsTheResetEvent()
        {
            // The reset shows up in the host's output later, so WaitFor polls for up to 10 s.
            Proxy().resetService();

            m_host.WaitFor("Service reset requested", 10);
            // The logged reset event carries an EventArgs, whose type name the log file holds.
            Assert.Contains("System.EventArgs", File.ReadAllText(m_host.LogFile));
        }
    }
}
