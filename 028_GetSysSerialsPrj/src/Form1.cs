/*
 * Writes a three-line machine identifier to a text file without ever showing the form. Main
 * records an optional output path, then GetSystemInfo uses WMI through three helpers to get a
 * processor/OS string, a network adapter MAC and a volume serial. Each helper runs in its own try
 * block, so one failure leaves only its line empty, and that line is then rebuilt from the other
 * lines with an "EX-" prefix. Main must set the static path before GetSystemInfo runs; the file is
 * created, written once and closed, and the application then exits.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;		
using System.IO;

namespace GetSysSerialsPrj
{
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the single command-line argument, or empty; GetSystemInfo trims it before use.
		/// </summary>
		private static string m_sFilePath;
		private static StreamWriter m_swWriter;

        private System.ComponentModel.Container components = null;

		public Form1()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "Form1";
			this.Text = "Form1";

		}
		#endregion

		[STAThread]
		private static void Main(string[] args)
		{			
			// Any other argument count, including none, leaves the path empty, so the default file
			// name is used later.
			if (args.Length == 1)
			{
				m_sFilePath = args[0];
			}
			else
			{
				m_sFilePath = String.Empty;
			}

			// The form is built but never shown or passed to Application.Run; all work happens
			// synchronously in GetSystemInfo.
			Form1 NewForm = new Form1();
			
			NewForm.GetSystemInfo();
		}

		public void GetSystemInfo()
		{
			String sRetResult = String.Empty;
			String sHraLine = String.Empty;
			String sMacLine = String.Empty;
			String sHddLine = String.Empty;
			int iNumExceptions = 0;
			
			try
			{
				sHraLine = GetProcessorID() + "\r\n";
			}
			catch (System.Exception)
			{
				sHraLine = String.Empty;
				++iNumExceptions;
			}

			try
			{
				sMacLine = GetMacAddress() + "\r\n";
			}
			catch (System.Exception)
			{
				sMacLine = String.Empty;
				++iNumExceptions;
			}

			try
			{
				sHddLine = GetHddSerialNum() + "\r\n";
			}
			catch (System.Exception)
			{
				sHddLine = String.Empty;
				++iNumExceptions;
			}

			// Fixed placeholder lines are used only when all three helpers threw; otherwise only
			// the missing lines are rebuilt below.
			if (iNumExceptions == 3)
			{
				sHraLine = "WASHINGTON-EXCEPTION\r\n";
				sMacLine = "MACEXCEPTION\r\n";
				sHddLine = "JEFFERSON-EXECEPTION\r\n";
			}
			else
			{
				// The fallbacks run in this order so each later one sees lines filled by earlier
				// ones. For example, if the processor and MAC helpers both fail, the processor
				// line becomes "EX-" plus the serial, and the MAC fallback then draws on that new
				// line.
				if (sHraLine.Length == 0)
				{
					String sTemp = ("EX-" + sHddLine + sMacLine).Replace("\r\n", String.Empty);
					// The line is capped at 44 characters plus CRLF. Fallbacks use the other lines
					// without their CRLFs, e.g. "EX-" + 8-char serial + 12-char MAC is 23
					// characters and is kept whole.
					if (sTemp.Length >= 45)
					{
						sHraLine = sTemp.Substring(0, 44) + "\r\n";
					}
					else
					{
						sHraLine = sTemp + "\r\n";
					}					
				}

				// The MAC fallback keeps at most 12 characters. "EX-" plus an 8-character serial
				// is 11 characters, so only one character of the processor line is added.
				if (sMacLine.Length == 0)
				{
					String sTemp = ("EX-" + sHddLine + sHraLine).Replace("\r\n", String.Empty);

					if (sTemp.Length > 12)
					{
						sMacLine = sTemp.Substring(0, 12) + "\r\n";
					}
					else
					{
						sMacLine = sTemp + "\r\n";
					}					
				}

				if (sHddLine.Length == 0)
				{
					String sTemp = ("EX-" + sMacLine + sHraLine).Replace("\r\n", String.Empty);

					if (sTemp.Length >= 45)
					{
						sHddLine = sTemp.Substring(0, 44) + "\r\n";
					}
					else
					{
						sHddLine = sTemp + "\r\n";
					}
				}
			}

			// Each part ends with CRLF, so the file holds three lines in processor, MAC, disk
			// order.
			sRetResult = sHraLine + sMacLine + sHddLine;

			try
			{
				//try to open the requested file
				m_sFilePath = m_sFilePath.Trim();
				m_sFilePath = m_sFilePath.TrimStart('\n');
				m_sFilePath = m_sFilePath.TrimEnd('\n');
				m_sFilePath = m_sFilePath.TrimStart('\r');
				m_sFilePath = m_sFilePath.TrimEnd('\r');

				// An empty or whitespace-only argument writes to Philmore.txt in the working
				// directory, as does any failure to create the requested file.
				if (m_sFilePath != String.Empty)
				{
					m_swWriter = File.CreateText(m_sFilePath);
				}
				else
				{
					m_swWriter = File.CreateText("Philmore.txt");
				}
			}
			catch (System.Exception)
			{
				//if that didn't work for some reason, write to philmore.txt
				m_swWriter = File.CreateText("Philmore.txt");
			}
			finally
			{
				//no matter what, write the machine identifier and close the file
				m_swWriter.Write(sRetResult);
                m_swWriter.Close();
			}

			Application.Exit();
		}

		//Return a hardware identifier
		private string GetProcessorID()
		{
			String sShortRetVal = String.Empty;	
			bool RetBool = false;

			ManagementClass mClass = new ManagementClass("Win32_Processor");

			ManagementObjectCollection oReturnCollection = mClass.GetInstances();

			// Only the first processor instance is used, because the empty check skips later ones.
			// A property that is not local is replaced by a literal marker such as "-FAM".
			foreach (ManagementObject oReturn in oReturnCollection)
			{				
				if (sShortRetVal == String.Empty)
				{
					PropertyData oProperty = oReturn.Properties["ProcessorId"];
					if (oProperty.IsLocal)
					{
						sShortRetVal = oProperty.Value.ToString().Replace(" ", "");
					}
					else
					{
						sShortRetVal = "PID";
					}

					oProperty = oReturn.Properties["Family"];
					if (oProperty.IsLocal)
					{
						sShortRetVal += "-" + oProperty.Value.ToString().Replace(" ", "");
					}
					else
					{
						sShortRetVal += "-FAM";
					}

					oProperty = oReturn.Properties["Revision"];
					if (oProperty.IsLocal)
					{
						sShortRetVal += "-" + oProperty.Value.ToString().Replace(" ", "");
					}
					else
					{
						sShortRetVal += "-REV";
					}
					
					RetBool = true;
				}
			}

			mClass = new ManagementClass("Win32_OperatingSystem");
			oReturnCollection = mClass.GetInstances();

			// The OS serial is appended for every OS instance, with its own hyphens removed so
			// that only the "-" separators remain.
			foreach (ManagementObject oReturn in oReturnCollection)
			{
				PropertyData oProperty = oReturn.Properties["SerialNumber"];
				if (oProperty.IsLocal)
				{
					sShortRetVal += "-" + oProperty.Value.ToString().Replace("-", "");
				}
				else
				{
					sShortRetVal += "-OSSN";
				}
			}

			sShortRetVal.Trim();
			// Caps the result at 46 characters by dropping everything from index 46 onward.
			if (sShortRetVal.Length > 46)
			{
				//make sure we fit in the database
				sShortRetVal = sShortRetVal.Remove(46, sShortRetVal.Length - 46);  
			}

			// With no processor instance, "INVALID" replaces the value even if OS serials were
			// appended.
			if (!RetBool)
			{
				sShortRetVal = "INVALID";
			}			
			
			return sShortRetVal;
		}

		//Return a hardware mac address
		private string GetMacAddress() 
		{
			String sShortRetVal = String.Empty; 
			bool RetBool = false;

			ManagementClass mClass = new ManagementClass("Win32_NetworkAdapterConfiguration");			

			ManagementObjectCollection oReturnCollection = mClass.GetInstances(); 						

			foreach (ManagementObject oReturn in oReturnCollection) 
			{ 
				//return the first MAC Address that we find; adapters without one are passed over
				if (sShortRetVal == String.Empty && oReturn["MacAddress"] != null)
				{
					PropertyData pData = oReturn.Properties["MacAddress"];

					// If this adapter's MacAddress is not local, the value stays empty while
					// RetBool is still set, and a later adapter may still fill it. An empty return
					// gives a line of just CRLF, which the caller's length check does not treat as
					// missing.
					if(pData.IsLocal)
					{
						sShortRetVal = pData.Value.ToString().Replace(":", ""); 					
					}

					RetBool = true;
				}
			} 

			if (!RetBool)
			{
				sShortRetVal = "INVALID";
			}

			return sShortRetVal; 
		}

		/// <summary>
		/// Picks drive C if present, else D, else the first lettered drive other than A, and reads
		/// that logical disk's VolumeSerialNumber through WMI.
		/// </summary>
		private string GetHddSerialNum()
		{			
			String sShortRetVal = String.Empty;
			ManagementObject disk;
			String[] sDrive;

			sDrive = System.Environment.GetLogicalDrives();
			var sDriveString = String.Join("", sDrive);

			String sDriveVolume = "";
			if (sDriveString.Length > 0)
			{
				sDriveString.ToUpper();
				if (sDriveString.IndexOf("C") >= 0)
				{
					sDriveVolume = "win32_logicaldisk.deviceid=\"C:\"";	
				}
				else if (sDriveString.IndexOf("D") >= 0)
				{
					sDriveVolume = "win32_logicaldisk.deviceid=\"D:\"";	
				}
				else
				{
					int iPos = sDriveString.IndexOf(":");
					String sDriveLetter = "";
					// Steps from colon to colon, skipping A. For "A:\E:\", the loop checks A
					// before the colon at index 1, moves to the colon at 4 and stops on E. If A is
					// the only drive, the loop ends with A still held, so A is used.
					while (iPos > 0)
					{
						sDriveLetter = sDriveString.Substring(iPos - 1, 1);
						if (sDriveLetter == "A")
						{
							iPos = sDriveString.IndexOf(":", iPos + 1);
						}
						else
						{
							iPos = -1;
						}
					}

					if (sDriveLetter.Length > 0)
					{
						sDriveVolume = "win32_logicaldisk.deviceid=\"" + sDriveLetter + ":\"";	
					}
				}

				if (sDriveVolume.Length > 0)
				{
					disk = new ManagementObject(sDriveVolume);
					disk.Get();
					sShortRetVal = disk["VolumeSerialNumber"].ToString();
				}
				else
				{
					// "NOTFOUND" is returned as the serial rather than thrown, so it does not
					// count toward the caller's exception total.
					sShortRetVal = "NOTFOUND";
				}
			}
			else
			{
			 sShortRetVal = "NOTFOUND";
			}

			return sShortRetVal;
		}
	}
}
