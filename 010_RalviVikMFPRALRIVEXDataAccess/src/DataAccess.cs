using System;
using System.IO;
using MFPConfig = RalviVik.MFP.RALRIVEX.Common.Data.Configuration;
using System.Xml;
using RalviVik.MFP.RALRIVEX.Common.Data;
using System.Reflection;
using RalviVik.MFP.RALRIVEX.Common.Util;
using System.Text;
using System.Security.Cryptography;

namespace RalviVik.MFP.RALRIVEX.DataAccess
{
    /// <summary>
    /// It's the Access layer Impletation for the System. It facilitates the 
    /// retieval and manipulation of data.
    /// </summary>
    public class DataAccess
    {
        //
        // Holds the single instance of the DataAccess class.
        //
        public static readonly DataAccess s_dataAccess = new DataAccess();

        /// <summary>
        /// Gets the single instance of the DataAccess class.
        /// </summary>
        public static DataAccess Instance
        {
            get
            {
                return s_dataAccess;
            }
        }

        /// <summary>
        /// This variable holds the events gets triggered when the service reset evnet has been triggered from the Configuration tool
        /// </summary>
        public event EventHandler ResetEvent;

        private const string TEMP_FILE_EXTENTION = ".txt";

        /// <summary>
        /// This method writes the data set in the corresponing XML file.
        /// </summary>
        /// <param name="dataSet">Represents the data set containing the settings, counters values
        /// and the folders. </param>
        /// <returns></returns>
        public bool writeDataSet(
             IXDARELDataSet dataSet)
        {
            // Obtain the top of file

            string path = 
                Path.GetDirectoryName(
                    Assembly.GetExecutingAssembly().Location);

            //
            // Read the XML file's location from the app.config
            //
            string xmlFile = 
	            MFPConfig.getStringKey("DWConnectToSolvimexXMLDataFile");

            //
            // Update actions to bring the relevant data into the dataSet
            //
            dataSet.AcceptChanges();

            //
            // Open the specified xml file for writing
            //
            FileStream fileStream = new FileStream(
	            path + 
                Path.DirectorySeparatorChar + 
                xmlFile, System.IO.FileMode.Create);

            //
            // 'Flush' for setting up the internal buffer associated with the stream
            //
            fileStream.Flush();
            
            //
            // Initiate an xmlTextWriter for writing into the stream
            //
            XmlTextWriter xmlTWriter = new XmlTextWriter(fileStream, 
	            System.Text.Encoding.Unicode);

            //
            // Encrypt the password before saving
            //
            SettingDataRow settingrow = dataSet.SettingData.getSettingDataRow();
            if (settingrow != null)
            {
                // An empty password gives zero bytes and is written as plain empty text;
                // readDataSet then decodes it to an empty array and leaves it empty.
                byte[] bytesData = System.Text.Encoding.UTF8.GetBytes(settingrow.DWPassword);
                if ((null != bytesData) && (bytesData.Length > 0))
                {
                    // CurrentUser scope ties the ciphertext to this Windows account, so
                    // readDataSet can only decrypt it when running under the same user that wrote
                    // it.
                    byte[] protectedData = ProtectedData.Protect(bytesData, null, DataProtectionScope.CurrentUser);
                    if ((null != protectedData) && (protectedData.Length > 0))
                    {
                        // The row now holds the Base64 ciphertext, so the caller's dataSet no
                        // longer carries the clear password after this call returns.
                        settingrow.DWPassword =
                            Convert.ToBase64String(protectedData);
                        // Commits the replaced password so the row is not left marked as modified
                        // before it is written.
                        dataSet.AcceptChanges();
                    }
                }
            }

            //
            // Write the DataSet contents into the file stream
            //
            dataSet.WriteXml(xmlTWriter);
            
            //
            // Finally, close the xmlWriter
            //
            xmlTWriter.Close();

            // Always returns true; any failure reaches the caller as an exception rather than as
            // false.
            return true;
        }

        /// <summary>
        /// This method reads the XML file in to the corresponding  data set object
        /// which contains the settings, counters values and the folders.
        /// </summary>
        /// <returns> data set </returns>
        public IXDARELDataSet readDataSet()
        {
            // Obtain the top of file
            string path =
                MFPConfig.getExecutingAssemblyPath();

            //
            // Read the XML file's location from the app.config
            //
            string xmlFile = 
	            MFPConfig.getStringKey("DWConnectToSolvimexXMLDataFile");

            //
            // Create a strong typed data set object
            //
            IXDARELDataSet dataSet = new IXDARELDataSet();

            //if the file does not exists just creating the file itself
            if (!File.Exists(path + Path.DirectorySeparatorChar  + xmlFile))
            {
                // Writes the empty schema-only data set so the ReadXml below has a file to load on
                // first run.
                s_dataAccess.createDataBaseFile(dataSet);
            }
            
            //
            // Read the XML file and copy the data into the type strong data set object
            //
            dataSet.ReadXml(path + Path.DirectorySeparatorChar + xmlFile);

            //
            // Decrypt the password before returning
            //
            SettingDataRow settingrow = null;
            try
            {
                settingrow = dataSet.SettingData.getSettingDataRow();
                if (settingrow != null)
                {
                    // Throws FormatException when the stored value is not Base64, such as a
                    // password saved in clear text; the catch below then blanks it.
                    byte[] protectedData = Convert.FromBase64String(settingrow.DWPassword);
                    if ((null != protectedData) && (protectedData.Length > 0))
                    {
                        // Throws CryptographicException when the file was written by another user
                        // or machine; the password is then cleared instead of failing the read.
                        byte[] unprotectedData = ProtectedData.Unprotect(protectedData, null, DataProtectionScope.CurrentUser);
                        if ((null != unprotectedData) && (unprotectedData.Length > 0))
                        {
                            // Must decode with UTF8 to match the encoding used when the password
                            // was protected in writeDataSet.
                            settingrow.DWPassword =
                                System.Text.Encoding.UTF8.GetString(unprotectedData);
                            // Commits the decrypted value so the returned data set shows no
                            // pending change.
                            dataSet.AcceptChanges();
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // settingrow is null when getSettingDataRow itself threw, so there is no password
                // to clear.
                if (settingrow != null)
                {
                    settingrow.DWPassword = String.Empty;
                }
                // The error is only logged; the data set is still returned with an empty password.
                EventLogger.writeEntry(exp);
            }

            return dataSet;

        }

        /// <summary>
        /// Checks the folder access.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <returns></returns>
        public bool checkFolderAccess(IXDARELDataSet dataSet)
        {
            // Only the first folder row is checked; an empty FolderData table throws here.
            FolderDataRow folderRow = dataSet.FolderData[0];

            if (folderRow.IsFtp)
            {
                s_dataAccess.checkFtpFolderAccessibility(folderRow);
            }
            else
            {
                s_dataAccess.checkFolderAccessibility(folderRow);
            }
            // Always true; an unreachable folder surfaces as an exception from the checks above.
            return true;
        }

        /// <summary>
        /// This method triggers the event and sets the reset event during the configuration save
        /// </summary>
        public void resetService()
        {
            s_dataAccess.setResetEvent();
        }

        
        /// <summary>
        /// If the XML file does not exists , just creating it
        /// </summary>
        /// <param name="dataSet"></param>
        private void createDataBaseFile(IXDARELDataSet dataSet)
        {
            if (dataSet == null)
                return;
            string path = MFPConfig.getExecutingAssemblyPath();
            string xmlFile = MFPConfig.getStringKey("DWConnectToSolvimexXMLDataFile");
            //
            // Creates the file for the given path
            // creating the File if it doesn't exists
            FileStream objFileStream = File.Create(path + Path.DirectorySeparatorChar  + xmlFile);
            // File.Create either returns a stream or throws, so this early return does not run in
            // practice.
            if (objFileStream == null)
                return;
            XmlTextWriter xmlTWriter = new XmlTextWriter(
                objFileStream, Encoding.Unicode);
            dataSet.WriteXml(xmlTWriter);
            xmlTWriter.Close();
        }

        /// <summary>
        /// If the external configuration tool sends the signal for resetting the service, 
        /// this method triggers the ResetEvent
        /// </summary>
        private void setResetEvent()
        {
            // Copies nothing before invoking, so a handler removed between the check and the call
            // can still matter under concurrent use.
            if (s_dataAccess.ResetEvent != null)
            {
                // The sender is null because the event is raised from the shared instance, not a
                // particular object.
                s_dataAccess.ResetEvent(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Checks the folder accessibility.
        /// 1.If the specified folder is not existing a DirectoryNotFoundException will be thrown
        /// 2.If the files are not listing a FileNotFoundException will be thrown
        /// 3.If the files are listing properly creating a temporary file ,then deleting it
        /// </summary>
        /// <param name="folderRow">The folder row.</param>
        private void checkFolderAccessibility(FolderDataRow folderRow)
        {
            if (!Directory.Exists(folderRow.FolderPath))
            {
                Exception exp = new DirectoryNotFoundException();
                throw exp;
            }

            // Listing the folder confirms read permission; it throws on access denial rather than
            // returning null.
            string[] fileNames = Directory.GetFiles(folderRow.FolderPath);

            if (fileNames == null)
            {
                throw new FileNotFoundException();
            }
            else
            {
                // A new GUID name keeps the probe file from colliding with files already in the
                // target folder.
                string tempFileName = Guid.NewGuid().ToString();

                // Creating and deleting a real file proves write and delete rights, which
                // existence and listing alone do not.
                FileStream objFileStream = File.Create(folderRow.FolderPath + "\\" + 
		                tempFileName +  TEMP_FILE_EXTENTION);
                objFileStream.Flush();
                objFileStream.Close();
                File.Delete(folderRow.FolderPath + "\\" + tempFileName 
	                        + TEMP_FILE_EXTENTION);
            }
        }

        /// <summary>
        /// Checks the FTP folder accessibility.
        /// 1.Connects to FTP Server.
        /// 2.Creating a dummy file.
        /// 3.Uploading the file.
        /// 4.Downloading the same file.
        /// 5.Finally deleting the temporary file.
        /// </summary>
        /// <param name="folderRow">The folder row.</param>
        private void checkFtpFolderAccessibility(FolderDataRow folderRow)
        {
            FtpWatcher ftpWatcher = null;

            // Anonymous folders connect without credentials; otherwise the stored user name and
            // password are used.
            if (!folderRow.IsAnonymous)
            {
                ftpWatcher = new FtpWatcher(folderRow.FtpFolder,
                                 folderRow.FtpUserName,
                                 folderRow.FtpPassword,
                                 folderRow.FtpPort);
            }
            else
            {
                ftpWatcher = new FtpWatcher(folderRow.FtpFolder,
                                 folderRow.FtpPort);
            }

            // Connect to the FTP Site
            ftpWatcher.login();

            // Create a File to Upload & Download
            string path = MFPConfig.getExecutingAssemblyPath() + "\\TempFiles";

            // The same GUID name is used locally and on the server so the download can fetch
            // exactly the uploaded file.
            string tempFileName = Guid.NewGuid() + TEMP_FILE_EXTENTION;

            StringBuilder tempFilePathBuilder = new StringBuilder();
            tempFilePathBuilder.Append(path);
            tempFilePathBuilder.Append("\\");
            tempFilePathBuilder.Append(tempFileName);

            // The outer finally always closes the FTP connection even when upload, download or
            // remote delete throws.
            try
            {
                try
                {
                    // Requires the TempFiles folder under the assembly path to exist; File.Create
                    // does not create missing directories.
                    FileStream objFileStream = File.Create(tempFilePathBuilder.ToString());
                    objFileStream.Flush();
                    objFileStream.Close();

                    //uploading the temporary file in ftp 
                    ftpWatcher.upload(tempFilePathBuilder.ToString());
                }
                finally
                {
                    // Removes the local copy before downloading so the download writes a fresh
                    // file to the same path.
                    File.Delete(tempFilePathBuilder.ToString());
                }

                try
                {
                    //downloadin the temporary file in ftp and checking
                    ftpWatcher.download(tempFileName, tempFilePathBuilder.ToString());
                }
                finally
                {
                    // Deletes the downloaded copy; the download's success is the only check, its
                    // content is not compared.
                    File.Delete(tempFilePathBuilder.ToString());
                }
                //delete the temporary filr from the FTP Site
                ftpWatcher.deleteRemoteFile(tempFileName);
            }
            finally
            {
                if (ftpWatcher != null)
                {
                    ftpWatcher.closeSocket();
                    ftpWatcher.Dispose();
                }
            }
        }
    }
}
