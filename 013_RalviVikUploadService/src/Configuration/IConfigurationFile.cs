namespace RalviVik.UploadService.Configuration
{
    /// <summary>
    /// Interface for reading and writing the service's configuration file.
    ///
    /// Do not confuse with *.config files! This one is used to read
    /// and write the settings maintained by the upload service setup in a
    /// predefined format.
    /// </summary>
    public interface IConfigurationFile
    {
        /// <summary>
        /// Unless overwriteNewerVersion is true, a newer file on disk must not be replaced.
        /// </summary>
        void Write( Configuration configuration, bool overwriteNewerVersion );
        Configuration Read();
        /// <summary>
        /// Polled every 30 seconds by Core; true triggers a full restart of all watchers.
        /// </summary>
        bool HasChanged();
        bool Exists();
    }
}
