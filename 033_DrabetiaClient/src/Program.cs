using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DrabeTia.Libraries.Diagnostics;
using Timer = System.Timers.Timer;

namespace DrabeTia.Client
{
	internal static partial class Program
	{
		// The main form for this application.
		private static FormMain mainForm;
		// The absolute minimum amount of time that the splash screen
		// should be visible for = 2 seconds.
		private const int minimumSplashExposure = 2000;
		// Whether its OK to close the splash screen, set when
		// the main form of the application has finished loading.
		private static bool okToCloseSplashScreen;
		// The splash screen for this application, if any.
		internal static System.Windows.Forms.Form splashScreen;
		private static readonly Object splashLockObject = new Object();
		// Whether the splash screen is being shown.
		private static bool splashScreenShown;
		// Used to pace the splash screen's appearance.
		private static Timer splashTimer;
		// Counter to keep track of how many assemblies have been loaded.
		private static int loadedAssemblyCount;

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		[LoaderOptimization(LoaderOptimization.MultiDomain)]

		static void Main()
		{
			Console.WriteLine("Program.Main()");

			// Switch Culture if Needed
			var selectedCulture = (Properties.Settings.Default.Culture ?? string.Empty).Trim();
			if (string.IsNullOrEmpty(selectedCulture) == false)
			{
				// GetCultureInfo throws on an unknown name, and this happens before any error
				// handler is hooked up.
				Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(selectedCulture);
			}

			// Set error handling.
			if(Debugger.IsAttached == false)
			{
				// The handlers are only hooked up without a debugger, so that a debugger can break
				// on unhandled exceptions.
				Application.ThreadException 
					+= (sender, e) => HandleException(e.Exception);
				Application.SetUnhandledExceptionMode 
					(UnhandledExceptionMode.CatchException);
				AppDomain.CurrentDomain.UnhandledException 
					+= (sender, e) => HandleException(e.ExceptionObject as Exception);
			}

			// Prepare for WinForms input.
			Application.EnableVisualStyles();

			// Create error form - this must be done before the WPF initialization
			// - hence the Use-Before-Initialize warning by FxCop.
			Application.SetCompatibleTextRenderingDefault(false);
			// Creating an ElementHost here sets up the WPF integration before any form is built,
			// after the text rendering default has been set.
			System.Windows.Forms.Integration.ElementHost foo =
				new System.Windows.Forms.Integration.ElementHost();

			// Get any command line arguments.
			var args = Environment.GetCommandLineArgs();
			bool nosplash = false;

			// Hide the splash screen when the application exits.
			Application.ApplicationExit += (sender, eventArgs) => HideSplashScreen();

			// Any argument containing "nosplash" matches, including a longer argument that only
			// contains it.
			if (args.Any(s => s.Contains("nosplash")))
			{
				nosplash = true;
			}

			// Show the splash screen.
			if (nosplash == false)
			{
				ShowSplashScreen();
			}
			else
			{
				// Without a splash the timer never runs, so the flag must be set here or
				// MainFormOnLoad would loop forever.
				okToCloseSplashScreen = true;
			}

			// Create the main form.
			SkinManager.EnableFormSkins();
			OfficeSkins.Register();
			BonusSkins.Register();

			mainForm = new FormMain();

			mainForm.Load += MainFormOnLoad;

			mainForm.Closing += MainFormOnClosing;

			// Run the main form.
			Application.Run(mainForm);
		}

		private static void MainFormOnClosing(object sender, System.ComponentModel.CancelEventArgs args)
		{
			HideSplashScreen();
		}

		private static void MainFormOnLoad(object sender, EventArgs args)
		{
			// Loading blocks on the UI thread until the minimum splash time has passed; DoEvents
			// keeps the main thread pumping messages while it waits, and the sleep keeps the loop
			// from spinning the processor.
			while (!okToCloseSplashScreen)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}

			HideSplashScreen();
		}

		/// <summary>
		/// Starts the splash screen thread, this is called before the 
		/// main thread is started.
		/// </summary>
		private static void ShowSplashScreen()
		{
			Console.WriteLine("ShowSplashScreen()");

			// We should not be showing a splash screen at this point.
			if (splashScreenShown)
			{
				// Guards against a second splash thread and a second AssemblyLoad subscription.
				return;
			}

			AppDomain.CurrentDomain.AssemblyLoad 
				+= CurrentDomainOnAssemblyLoad;

			// We have shown the splash screen.
			splashScreenShown = true;
			// Create an instance of the splash screen form.
			if (splashScreen == null)
			{
				OnCreateSplashScreen();
			}

			if (splashScreen == null)
			{
				return;
			}

			// Reset here so that loading waits for the timer; if there is no splash form, the flag
			// keeps its earlier value.
			okToCloseSplashScreen = false;
			// Create splash screen timer.
			splashTimer = new Timer(minimumSplashExposure);
			splashTimer.Elapsed += MinimumSplashExposureTimeIsUp;
			splashTimer.AutoReset = false;
			// Create a new thread for the splash screen to run on.
			Thread thread = new Thread(DisplaySplash)
			{
				CurrentUICulture = Thread.CurrentThread.CurrentUICulture
			};
			// Start the thread.
			thread.Start();
		}

		private static void CurrentDomainOnAssemblyLoad(object sender, AssemblyLoadEventArgs args)
		{
			// Raised on whichever thread loads an assembly, so the count is not synchronised.
			loadedAssemblyCount++;
		}

		/// <summary>
		/// Shows the splash screen.
		/// </summary>
		private static void DisplaySplash()
		{
			// Start timer here, since the screen is actually going to be 
			// shown now.
			if (splashTimer != null)
			{
				// The two-second countdown starts only when the splash thread begins, so the
				// minimum exposure is measured from when the splash is shown, not from startup.
				splashTimer.Enabled = true;
			}

			// Show the form.
			Application.Run(splashScreen);
		}

		/// <summary>
		/// Timer handler that allows the splash screen to close once it has
		/// been visible for the minimum period of time.
		/// </summary>
		private static void MinimumSplashExposureTimeIsUp(object sender, System.Timers.ElapsedEventArgs e)
		{
			if (splashTimer != null)
			{
				splashTimer.Dispose();
				splashTimer = null;
			}
			// This is set from a timer thread and read in the MainFormOnLoad loop without a lock,
			// so the flag only ever moves from false to true here.
			okToCloseSplashScreen = true;
		}

		/// <summary>
		/// Creates an instance of the splash screen - which will be shown on 
		/// a separate thread.
		/// </summary>
		private static void OnCreateSplashScreen()
		{
			splashScreen = SplashScreen.Instance;
		}

		// Central exception handler for the entire app.
		private static void HandleException(Exception exception)
		{
			// The exception may be null when AppDomain.UnhandledException passes an object that is
			// not an Exception, and then this line throws.
			Logger.Fatal(exception.Message, exception);
			ExceptionHandlerForm form = new ExceptionHandlerForm(exception);
			// If the main form has not been created or has already been
			// disposed, then just show the dialog, otherwise call ShowDialog
			// on the main form to ensure that our form is modal to the
			// correct form.
			if(mainForm == null || mainForm.IsDisposed)
				form.ShowDialog();
			else
			{
				// Toggle TopMost on the main form so that the error form
				// is displayed correctly.
				mainForm.TopMost = true;
				// Setting TopMost and clearing it again brings the main form to the front without
				// leaving it pinned on top.
				mainForm.TopMost = false;
				form.ShowDialog(mainForm);
			}
		}
	}
}
