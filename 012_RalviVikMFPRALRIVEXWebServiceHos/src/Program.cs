using System;
using System.IO;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;
using RalviVik.MFP.RALRIVEX.Common.Data;
using RalviVik.MFP.RALRIVEX.Common.Util;

namespace RalviVik.MFP.RALRIVEX.WebServiceHost
{
	/// <summary>
	/// Start of the connector's WCF service host, in place of the Windows service that hosted it:
	/// opens the host on the address of app.config, logs the reset requests of the administration
	/// program and runs until Enter or SIGTERM.
	/// </summary>
	public static class Program
	{
		public static int Main( string[] args )
		{
			// The FTP folder check writes its probe file into TempFiles beside the assemblies.
			Directory.CreateDirectory( Path.Combine( Configuration.getExecutingAssemblyPath(), Configuration.TEMP_FILES_FOLDER ) );

			DataAccess.DataAccess.Instance.ResetEvent += delegate( object sender, EventArgs e )
			{
				EventLogger.writeEntry( e );
				Console.WriteLine( "Service reset requested" );
			};

			IXDARELSolvimexHost solvimexHost = new IXDARELSolvimexHost();
			if( solvimexHost.createHost() == null )
			{
				EventLogger.writeEntry( "Host cannot be opened!" );
				Console.Error.WriteLine( "Host cannot be opened: " + Configuration.buildUri() );
				return 1;
			}
			Console.WriteLine( "Listening on " + Configuration.buildUri() + " (Enter or SIGTERM stops)" );

			ManualResetEvent stop = new ManualResetEvent( false );
			Thread signalThread = new Thread( delegate()
			{
				UnixSignal.WaitAny( new UnixSignal[] { new UnixSignal( Signum.SIGTERM ), new UnixSignal( Signum.SIGINT ) } );
				stop.Set();
			} );
			signalThread.IsBackground = true;
			signalThread.Start();
			Thread inputThread = new Thread( delegate()
			{
				// Without a console (input at end) only a signal stops the host.
				if( Console.ReadLine() != null )
				{
					stop.Set();
				}
			} );
			inputThread.IsBackground = true;
			inputThread.Start();

			stop.WaitOne();
			solvimexHost.closeHost();
			Console.WriteLine( "Host closed" );
			return 0;
		}
	}
}
