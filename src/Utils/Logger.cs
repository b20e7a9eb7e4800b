/*
 * Writes timestamped lines to a text log file through one lazily created shared instance, dropping
 * messages below a minimum level taken from application settings. Each write opens the file in
 * append mode, writes a single line and closes it again, so no handle is held between calls.
 * m_isReady records whether the last open worked and decides whether a line goes to the file or an
 * error goes to the console. Changing the level or the path writes a banner to the file. Reset
 * discards the instance, so the next access reads settings again and writes a new start banner.
 */
using System;
using System.IO;



namespace WinTailMulti.Utils
{
    using System;
    using System.Diagnostics;
    using System.IO;

    public class Logger
    {
        private static Logger m_instance=null ;
        /// <summary>
        /// The first access runs the constructor, which reads settings and appends a start banner,
        /// so simply fetching the logger already touches the file.
        /// </summary>
        public static Logger Instance
        {
            get
            {
                if (m_instance == null){
                    m_instance = new Logger();
                }
                return m_instance; 
            }
            
        }


        /// <summary>
        /// Anything set at runtime through SetLogLevel, SetFilePath or ConsoleLog is lost, because
        /// the next Instance call builds from settings again.
        /// </summary>
        public static void Reset()
        {
            m_instance = null;
        }

        /// <summary>
        /// Passing true turns on console echo in the level methods; echo starts off because
        /// m_silent defaults to true.
        /// </summary>
        public  void ConsoleLog(bool how)
        {
            m_silent = !how;
        }

        private string m_strLogFile =string.Empty;
        private bool m_silent=true;
        /// <summary>
        /// Threshold for filtering: a method returns early when this level compares greater than
        /// its own level in the enum's ordering.
        /// </summary>
        private LogType.LogLevel m_currentLogLevel=LogType.LogLevel.Error;
        
        /// <summary>
        /// If either setting is an empty string, the default is kept: Error for the level, or a
        /// dated file in the application base folder for the path.
        /// </summary>
        private Logger()
        {
			if(Properties.Settings.Default.LogLevel.Length>0) {
				m_currentLogLevel=LogType.getLogLevel(Properties.Settings.Default.LogLevel);
			}
			
			if(Properties.Settings.Default.LogFileAndPath.Length>0) {
				m_strLogFile=Properties.Settings.Default.LogFileAndPath;
			} else {
				m_strLogFile=GetNewLogFilename();
			}
		
			openFile();
            _writelog("--------------------------------------------------------------------");
			_writelog(" Started Logging at: "+DateTime.Now.ToString("dd-MMM-yyyy @ HH:mm:ss")+" with Log Level: "+m_currentLogLevel.ToString());
			_writelog("--------------------------------------------------------------------");
			closeFile();
		}
		
		/// <summary>
		/// The new level is written into the banner, so the file shows from where filtering
		/// changed.
		/// </summary>
		public void SetLogLevel(string logLevelStr)
		{
			m_currentLogLevel=LogType.getLogLevel(logLevelStr);
			openFile();
            _writelog("--------------------------------------------------------------------");
			_writelog(" LOG LEVEL CHANGED: "+DateTime.Now.ToString("dd-MMM-yyyy @ HH:mm:ss")+" to Log Level: "+m_currentLogLevel.ToString());
			_writelog("--------------------------------------------------------------------");
			closeFile();
		}
        
        /// <summary>
        /// An empty path falls back to the dated default file name. The banner is written to the
        /// new file, not the old one.
        /// </summary>
        public void SetFilePath(string filePath)
		{
			if(filePath.Length>0) {
				m_strLogFile=filePath;
			} else {
				m_strLogFile=GetNewLogFilename();
			}

			openFile();
            _writelog("--------------------------------------------------------------------");
			_writelog(" File to log to changet: "+DateTime.Now.ToString("dd-MMM-yyyy @ HH:mm:ss")+" to: "+m_strLogFile);
			_writelog("--------------------------------------------------------------------");
			closeFile();
		}
		
		private bool m_isReady;
		private StreamWriter m_swLog;
		/// <summary>
		/// File.AppendText creates the file if it is missing and appends otherwise. Any failure is
		/// reported on the console and leaves m_isReady false.
		/// </summary>
		private void openFile()
		{
			
			try
			{
				m_swLog = File.AppendText(m_strLogFile);
				m_isReady=true;
			}
			catch(Exception e)
			{
				// Error. Can't create log file.
				Console.WriteLine("Error Cannot write to log file:"+e.Message);
				m_isReady=false;
			}
			
		}
		
		/// <summary>
		/// The close is skipped when the last open failed, and errors from Close are swallowed so
		/// logging never throws here.
		/// </summary>
		private void closeFile()
		{
			if(m_isReady){
				try
				{
					m_swLog.Close();					
				}
				catch {					
				}
			}
		}
        
        
        private string GetNewLogFilename()
        {
            AppDomain myDomain = AppDomain.CurrentDomain;
   			// The name comes from the day-month-year pattern plus ".log" in the base folder. It is
   			// fixed when it is chosen, so writing goes on into the same file after midnight.
   			string strNewFileName=myDomain.BaseDirectory+DateTime.Now.ToString("dd-MM-yyyy")+".log";
   			return strNewFileName;
        }

        private string GetNewLogFilename(string rootname)
        {
            AppDomain myDomain = AppDomain.CurrentDomain;
            // Puts the dated file in a rootname subfolder of the base folder. This method does not
            // create that folder.
            string strNewFileName = myDomain.BaseDirectory + rootname + "\\" + DateTime.Now.ToString("dd-MM-yyyy") + ".log";
            return strNewFileName;
        }

		
		public void ToEventLog(string message, EventLogEntryType entryType)
		{
			// Writes straight to the Windows event log under a fixed source name, ignoring the
			// level filter and the log file.
			EventLog.WriteEntry("Win Tail Multi", message, entryType);
		}
		
		/// <summary>Write Log to file as Trace Message in LogType.LogLevel.Trace</summary>
		public void Trace(string message)
		{
			if(m_currentLogLevel>LogType.LogLevel.Trace) { return; }
				
			// Line layout: timestamp, two spaces, a prefix, then the message.
			string strLogMessage=DateTime.Now.ToString("dd-MM-yyyy @ HH:mm:ss")+"  ";
			strLogMessage+="Info: ";
			strLogMessage+=message;
            
			this.openFile();
			_writelog(strLogMessage);
			this.closeFile();

            // The @ is a verbatim identifier prefix and does not change the string.
            if (!m_silent){System.Console.WriteLine(@strLogMessage);} 
		}
		
		/// <summary>Write Log to file as Debug Message in LogType.LogLevel.Debug</summary>
		public void Debug(string message)
		{
			if(m_currentLogLevel>LogType.LogLevel.Debug) { return; }
				
			string strLogMessage=DateTime.Now.ToString("dd-MM-yyyy @ HH:mm:ss")+"  ";
			strLogMessage+="Info: ";
			strLogMessage+=message;
            
			this.openFile();
			_writelog(strLogMessage);
			this.closeFile();

            if (!m_silent){System.Console.WriteLine(@strLogMessage);} 
		}
		
		/// <summary>Write Log to file as Info Message in LogType.LogLevel.Info</summary>
		public void Info(string message)
		{
			if(m_currentLogLevel>LogType.LogLevel.Info) { return; }

            string strLogMessage=DateTime.Now.ToString("dd-MM-yyyy @ HH:mm:ss")+"  ";
			strLogMessage+="Info: ";
			strLogMessage+=message;	        
			
			this.openFile();
			_writelog(strLogMessage);
			this.closeFile();

            if (!m_silent){System.Console.WriteLine(@strLogMessage);} 
		}

		/// <summary>Write Log to file as Error Message in LogType.LogLevel.Error</summary>
		public void Error(string message)
		{
			if(m_currentLogLevel>LogType.LogLevel.Error) { return; }
		
			string strLogMessage=DateTime.Now.ToString("dd-MM-yyyy @ HH:mm:ss")+"  ";
			strLogMessage+="Error: ";
			strLogMessage+=message;	
			        
			this.openFile();
			_writelog(strLogMessage);
			this.closeFile();

            if (!m_silent) { System.Console.WriteLine(@strLogMessage); } 
		}

		/// <summary>Write Log to file as Warning Message in LogType.LogLevel.Warning</summary>
        public void Warning(string message)
        {
            if (m_currentLogLevel >LogType.LogLevel.Warning) { return; }

            string strLogMessage = DateTime.Now.ToString("dd-MM-yyyy @ HH:mm:ss") + "  ";
			strLogMessage+="Error: ";
			strLogMessage+=message;	
			        
			this.openFile();
			_writelog(strLogMessage);
			this.closeFile();

            if (!m_silent) { System.Console.WriteLine(@strLogMessage); } 
		}


        /// <summary>Write Log to file in a give LogType.LogLevel level</summary>
		private void Log(LogType.LogLevel logtype, string message)
		{
			// The same filter as the public methods, but the console echo at the end of this
			// method does not check m_silent.
			if(m_currentLogLevel>logtype) { return; }
			
			string strLogMessage=DateTime.Now.ToString("dd-MM-yyyy @ HH:mm:ss")+"  ";

            // A level outside these cases gets no prefix, and the message follows the timestamp
            // directly.
            switch (logtype)
            {
            case LogType.LogLevel.Trace:
					strLogMessage+="Trace , ";
                    break;
            case LogType.LogLevel.Debug:
                    strLogMessage += "Debug , ";
                    break;
            case LogType.LogLevel.Info:
                    strLogMessage += "Info , ";
                    break;
            case LogType.LogLevel.Warning:
                    strLogMessage += "Warning       , ";
                    break;
            case LogType.LogLevel.Error: 
                    strLogMessage += "Error   , ";
                    break;
            }
			
            strLogMessage+=message;	        
			
			this.openFile();
			_writelog(strLogMessage);
			this.closeFile();

            System.Console.WriteLine(@strLogMessage); 
		}
		
		/// <summary>
		/// Depends on openFile having just run. When it is not ready, the message is dropped and
		/// only a generic error is printed.
		/// </summary>
		private void _writelog(string msg)
		{
			if(m_isReady){
				m_swLog.WriteLine(msg);				
			} else {
				System.Console.WriteLine("Error Cannot write to log file.");
			}
		}
    }

}
