using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace DalraVex
{
	/// <summary>
	/// Exports logger messages through the native LoggerDLL into a temporary file and returns them
	/// as text.
	/// </summary>
	public class LoggerInformation
	{
		[DllImport( "LoggerDLL.dll", EntryPoint="VBLOGEXPORTMESSAGES" )]
		public static extern long VBLOGEXPORTMESSAGES( [MarshalAs( UnmanagedType.LPWStr )] String path ,ref FILETIME start, ref FILETIME end );

		[DllImport( "LoggerDLL.dll", EntryPoint="VBLOGEXPORTALLMESSAGES" )]
		public static extern long VBLOGEXPORTALLMESSAGES( [MarshalAs( UnmanagedType.LPWStr )] String path );
        
		// Structure corresponding to the FILETIME struct
		[StructLayout(LayoutKind.Sequential), ComVisible(false)]
		public struct FILETIME
		{
			public UInt32 dwLowDateTime;
			public UInt32 dwHighDateTime;
		}

		public LoggerInformation()
		{
		}

		public static string GetLoggerInformation(bool bIsLoggerInfoDuration, int iLoggerInfoDuration, DateTime dtLoggerInfoStart, DateTime dtLoggerInfoEnd)			
		{
			FILETIME ftTimeStart, ftTimeEnd;		
			StringBuilder strbExport;
			StringBuilder strbTooBig;
			int iNoOfLinesToRead;
			int lines;

			strbExport = new StringBuilder();
			strbTooBig = new StringBuilder();
			iNoOfLinesToRead = 1000;

			lines = 0;

			TimeSpan ts;

			// The duration is in hours. For example, 24 gives the window from one day ago up to
			// now, and the passed start and end are ignored.
			if(bIsLoggerInfoDuration == true)
			{
				dtLoggerInfoEnd = System.DateTime.Now;

				ts = new TimeSpan(iLoggerInfoDuration,0,0);	
				dtLoggerInfoStart = dtLoggerInfoEnd.Subtract(ts);	
			}
			
			ftTimeStart = DateTimeToFiletime(dtLoggerInfoStart);			
			ftTimeEnd = DateTimeToFiletime(dtLoggerInfoEnd);			

			string strExportPath;
			
			try
			{
				strExportPath = Environment.CurrentDirectory + "\\WWTSLOG.TEMP";
				
				VBLOGEXPORTMESSAGES(strExportPath, ref ftTimeStart, ref ftTimeEnd);

				// The export file may appear only after the call returns. Poll once a second for
				// up to five seconds, and if it never appears, return empty text.
				for (int i=1;i <= 5; i++)
				{
					if(File.Exists(strExportPath) == true)
					{
						break;
					}

					System.Threading.Thread.Sleep(1000);
				}

				if(File.Exists(strExportPath) == true)
				{
					StreamReader logger_reader; // logger reading stream
				
					logger_reader = new StreamReader(strExportPath);
                
					while ( logger_reader.Peek() != -1)
					{
						String Strbuf;
						Strbuf = logger_reader.ReadLine();

						// Empty lines are neither kept nor counted.
						if (Strbuf != "")
						{
							lines++;

							//If number of message lines is less than 1000, get all the message and all done, realtively simple
							if (lines <= iNoOfLinesToRead)
							{
								strbExport.Append(Strbuf + "\r\n");	
							}
							else
							{
								strbTooBig.Append(Strbuf + "\r\n");	

							}						
						}

					}

					logger_reader.Close();
			
					if(File.Exists(strExportPath) == true)
					{
						File.Delete(strExportPath);
					}
				}
			}
			catch
			{
				//Never prompt for Logger Info export failure
				//logger server might be down or corrupt path
			}

			// With more than 1000 counted lines, the first 1000 are returned and all of them are
			// written to LogInfo.txt at the root of the system drive. For example,
			// "C:\Windows\system32" gives the prefix "C:\".
			if(lines <= iNoOfLinesToRead)
			{			
				return strbExport.ToString();
			}
			else
			{
				string LogInfoOutputPath = Environment.SystemDirectory.Substring(0,3) + "\\LogInfo.txt";
				
				StreamWriter strwLoggerInformationText = new StreamWriter(LogInfoOutputPath,false);
				
				strwLoggerInformationText.Write(strbExport.ToString());
				strwLoggerInformationText.Flush();		
				
				strwLoggerInformationText.Write(strwLoggerInformationText.NewLine);
				strwLoggerInformationText.Write(strbTooBig.ToString());		

				strwLoggerInformationText.Close();

				return strbExport.ToString();
			}
		}

		/// <summary>
		/// ToFileTimeUtc converts local times to UTC first. A value of 0x0000000100000002 splits
		/// into high 1 and low 2.
		/// </summary>
		public static FILETIME DateTimeToFiletime( DateTime time )
		{
			FILETIME ft;
			Int64 time1 = time.ToFileTimeUtc();
			ft.dwLowDateTime = (UInt32)(time1 & 0xffffffff);
			ft.dwHighDateTime = (UInt32)(time1 >> 32);
			return ft;
		}
	}
}
