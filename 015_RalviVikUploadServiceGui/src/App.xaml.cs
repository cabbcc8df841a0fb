using System.Windows;
using RalviVik.UploadService.App;

namespace RalviVik.UploadService.Gui
{
    /// <summary>
    /// The configuration program of the upload service: RalviVik.UploadService.Gui [configuration file]
    /// edits the file DWUploadService reads (by default Options.DefaultConfigurationFilename).
    /// </summary>
    public partial class App : Application
    {
        private void OnStartup(object sender, StartupEventArgs e)
        {
            // The watcher dialog offers the source types of the registered plugins.
            DocumentSourcePluginRepository.RegisterFromConfigFile();
            new MainWindow(e.Args.Length > 0 ? e.Args[0] : Options.DefaultConfigurationFilename).Show();
        }
    }
}
