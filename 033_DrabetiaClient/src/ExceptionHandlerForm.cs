using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace DrabeTia.Client
{
    public partial class ExceptionHandlerForm : Form
    {
        /// <summary>
        /// The window height when not showing advanced details.
        /// </summary>
        private const int HeightForNormalMode = 100;
        /// <summary>
        /// The window height when showing advanced details.
        /// </summary>
        private const int HeightForAdvancedMode = 640;
        /// <summary>
        /// A buffer to hold all the error details for when the user clicks the <i>Copy to Clipboard</i>
        /// button.
        /// </summary>
        private readonly StringBuilder errors;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="exception">The exception that has been thrown.</param>
        public ExceptionHandlerForm( Exception exception )
        {
            this.Exception = exception;

            InitializeComponent();

            // The exception must not be null. Its Message is read here before anything else, so a
            // null argument throws before the form is shown.
            DrabeTia.Libraries.Diagnostics.Logger.Error( "Unhandled exception: " + exception.Message, exception );

            this.errors = new StringBuilder();
            // This must follow InitializeComponent because it sets the size and changes
            // btnAdvanced's text.
            this.SetWindowMode( WindowMode.Normal );
            string message = string.Format( CultureInfo.CurrentUICulture, "There was an error in {0}: {1}",
                                            Application.ProductName,
                                            exception.Message );
            this.lblExceptionMessage.Text = message;
            this.txtExceptionDetails.Text = exception.ToString();

            // Section order in the report follows call order. GetSystemInfo and GetModules append
            // straight into errors, so moving a call moves its section.
            this.errors.AppendLine( "System Details" )
                .AppendLine( "==============" );
            this.GetSystemInfo();

            this.errors.AppendLine()
                .AppendLine( "Exception Details" )
                .AppendLine( "=================" );
            this.errors.AppendLine( message )
                .AppendLine();
            // Reuses the text box contents so the copied report matches what the dialog shows.
            this.errors.AppendLine( this.txtExceptionDetails.Text )
                .AppendLine();
            this.errors.AppendLine( "Loaded Modules" ).AppendLine( "==============" );

            this.GetModules();
        }

        #region Properties

        /// <summary>
        /// Gets or sets the last exception
        /// </summary>
        public Exception Exception { get; set; }

        #endregion

        /// <summary>
        /// Sets the window to normal mode or advanced mode. In normal mode, 
        /// details are hidden, and the <see cref="Label"/> (lblExceptionMessage)
        /// wraps the text. In advanced mode, the window is resized
        /// to display all the system details (i.e. loaded modules, operating system, 
        /// exception details, etc).
        /// </summary>
        /// <param name="mode"></param>
        private void SetWindowMode( WindowMode mode )
        {
            switch( mode )
            {
                case WindowMode.Normal:
                    this.FormBorderStyle = FormBorderStyle.FixedDialog;
                    // Only the height changes. The width the user or designer set is kept.
                    this.Size = new Size( this.Size.Width, HeightForNormalMode );
                    this.btnAdvanced.Text = "Show Advanced Details >>";
                    break;
                // Advanced and any value other than Normal land here.
                default:
                    this.FormBorderStyle = FormBorderStyle.Sizable;
                    this.ControlBox = false;
                    this.Size = new Size( this.Size.Width, HeightForAdvancedMode );
                    this.btnAdvanced.Text = "<< Hide Advanced Details";
                    break;
            }
        }

        /// <summary>
        /// Populates the list of loaded modules.
        /// </summary>
        private void GetModules()
        {
            Process currentProcess = Process.GetCurrentProcess();
            // Presizes the list to the module count. The modules are then copied out so they can
            // be sorted before display.
            List<ProcessModule> modules = new List<ProcessModule>( currentProcess.Modules.Count );

            // Sort the modules by name before we add them to the list
            foreach( ProcessModule module in currentProcess.Modules )
            {
                modules.Add( module );
            }

            modules.Sort(
                ( ProcessModule x, ProcessModule y ) =>
                {
                    // Compares only file names, not full paths, using the current culture. For
                    // example, C:\z\a.dll sorts before C:\a\b.dll.
                    return string.Compare( Path.GetFileName( x.FileName ), Path.GetFileName( y.FileName ) );
                } );

            // now add to list
            foreach( ProcessModule module in modules )
            {
                FileInfo file = new FileInfo( module.FileName );

                ListViewItem item = this.lvModules.Items.Add( file.Name );
                item.SubItems.Add( module.FileVersionInfo.FileVersion );
                item.SubItems.Add( module.ModuleMemorySize.ToString() );
                item.SubItems.Add( file.FullName );
                item.SubItems.Add( module.FileVersionInfo.FileDescription );
                item.SubItems.Add( module.FileVersionInfo.IsDebug.ToString() );
                item.SubItems.Add( module.FileVersionInfo.ProductName );
                item.SubItems.Add( module.FileVersionInfo.ProductVersion );

                item.SubItems.Add( module.FileVersionInfo.CompanyName );
                item.SubItems.Add( module.FileVersionInfo.InternalName );
                item.SubItems.Add( module.FileVersionInfo.OriginalFilename );
                item.SubItems.Add( module.FileVersionInfo.Comments );

                // The report keeps only name, file version and path per module. The other columns
                // appear only in the list view.
                this.errors.AppendFormat( CultureInfo.CurrentUICulture, "{0} {1} {2}",
                                          file.Name,
                                          module.FileVersionInfo.FileVersion,
                                          file.FullName )
                    .AppendLine();
            }
        }

        /// <summary>
        /// Gathers useful information about the system.
        /// </summary>
        private void GetSystemInfo()
        {
            this.AddSystemInfo( "Application", Application.ProductName );
            this.AddSystemInfo( "Version", Application.ProductVersion );
            // Formatted with the current culture, so the text differs between machines.
            this.AddSystemInfo( "Date", DateTime.Now.ToString() );

            this.AddSystemInfo( "Computer Name", SystemInformation.ComputerName );
            this.AddSystemInfo( "User Name", SystemInformation.UserName );
            this.AddSystemInfo( "OS", Environment.OSVersion.ToString() );
            this.AddSystemInfo( "Culture", CultureInfo.CurrentCulture.Name );
            this.AddSystemInfo( "Resolution", SystemInformation.PrimaryMonitorSize.ToString() );
            // Both times are local. A process started at 09:00:00 and reported at 09:45:30 shows
            // 00:45:30.
            this.AddSystemInfo( "App up time",
                                ( DateTime.Now - Process.GetCurrentProcess().StartTime ).ToString() );
        }

        /// <summary>
        /// Adds a name and value pair to the <see cref="lvSystem"/> list view and the 
        /// <see cref="errors"/> <see cref="StringBuilder"/>.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        private void AddSystemInfo( string name, string value )
        {
            lvSystem.Items.Add( name ).SubItems.Add( value );

            errors.AppendFormat( CultureInfo.CurrentUICulture, "{0}: {1}", name, value )
                .AppendLine();
        }

        /// <summary>
        /// Closes this window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click( object sender, EventArgs e )
        {
            Close();
        }

        /// <summary>
        /// Opens the log file location with the default application.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLog_Click( object sender, EventArgs e )
        {
            // Resolves to DrabeTia\logs\Client.log under the all-users application data folder.
            string logPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DrabeTia\\logs\\Client.log" );

            FileInfo logFile = new FileInfo( logPath );
            if( !logFile.Exists )
            {
                MessageBox.Show( this, string.Format( "Couldn't find the log file at {0}", logFile.FullName ) );
                return;
            }

            // On .NET Framework, UseShellExecute defaults to true, so the log file opens in
            // whatever application is associated with .log files.
            ProcessStartInfo info = new ProcessStartInfo( logFile.FullName );
            Process.Start( info );
        }

        /// <summary>
        /// Toggles the form between normal and advanced mode.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdvanced_Click( object sender, EventArgs e )
        {
            // The current mode is read back from the border style, because SetWindowMode sets
            // FixedDialog only for Normal. If either branch changes which border style it uses,
            // this toggle stops working.
            this.SetWindowMode( this.FormBorderStyle == FormBorderStyle.FixedDialog
                                    ? WindowMode.Advanced
                                    : WindowMode.Normal );
        }

        /// <summary>
        /// Copies the error details to the clipboard.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopyToClipboard_Click( object sender, EventArgs e )
        {
            // the Clipboard class can only be used from a thread whose apartment
            // state is STA, so the copy runs on a dedicated STA thread
            if( InvokeRequired )
            {
                // Re-enters on the UI thread so the rest of the handler always runs there.
                Invoke( new Action<object, EventArgs>( btnCopyToClipboard_Click ), sender, e );
                return;
            }

            // Clipboard access needs an STA thread, so the copy runs on its own thread. Join
            // blocks the UI thread until the text is placed. The report always holds at least the
            // section headers, so SetText, which rejects empty text, never gets an empty string.
            Thread staThread = new Thread( ( ThreadStart )delegate
            {
                                              Clipboard.SetText( this.errors.ToString() );
                                          } );
            staThread.SetApartmentState( ApartmentState.STA );
            staThread.Start();
            staThread.Join();
        }

        #region Nested type: WindowMode

        internal enum WindowMode
        {
            Normal,
            Advanced
        }

        #endregion
    }
}
