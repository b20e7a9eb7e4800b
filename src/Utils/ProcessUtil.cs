using System;
using System.Diagnostics;
using System.Windows.Forms;
using WinTailMulti.Utils;
using System.IO;

namespace WinTailMulti.Utils
{
    public class ProcessUtil
    {
        private static Process m_myProc;

        /// <summary>
        /// Opens the file with its associated program. Failures are logged and shown to the user,
        /// never rethrown, and leave m_myProc holding its previous value.
        /// </summary>
        public static void startProc(String fileToHandle)
        {
            try
            {
                m_myProc = Process.Start(fileToHandle);
            }
            catch (Exception e)
            {
                Logger.Instance.Error("Could not handle the request: Exception: "+e.ToString());
                MessageBox.Show("Could not handle the request:" + e.Message, "Win Tail Multi", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Acts on the process from the last successful startProc. m_myProc is null until then.
        /// </summary>
        public static void stopProcWin()
        {
            m_myProc.CloseMainWindow();
        }

        public static void stopProcConsole()
        {
            m_myProc.CloseMainWindow();
        }

        /// <summary>
        /// Null or empty names give false without touching the file system, and any exception also
        /// gives false. The result is Directory.Exists, so a file path gives false.
        /// </summary>
        public static Boolean DirExists(String sDirName)
        {
            Boolean bExists = false;

            if (!(sDirName == null || sDirName.Length <= 0))
            {
                try
                {
                    bExists = File.Exists(sDirName);
                    bExists = Directory.Exists(sDirName);
                }
                catch (Exception){
                    return bExists;
                }
            }
            return bExists;
        }


        /// <summary>
        /// Same rules as DirExists, but the result is File.Exists, so a directory path gives false.
        /// </summary>
        public static Boolean FileExists(String sPathName)
        {
            Boolean bExists = false;

            if (!(sPathName == null || sPathName.Length <= 0))
            {

              try {
                   bExists = Directory.Exists (sPathName);
                   bExists = File.Exists (sPathName);
            }
            catch(Exception){
                return bExists;
            }
            }
            return bExists;
        }
    }
}
