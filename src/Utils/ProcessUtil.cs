/*
 * Opens a file or link with the desktop's default handler. On failure it logs the error and shows
 * a warning box instead of throwing. The most recently started process is kept in a static field,
 * which the two stop methods act on. The existence helpers return false for null or empty paths.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using WinTailMulti.Utils;
using System.IO;

namespace WinTailMulti.Utils
{
    public class ProcessUtil
    {
        /// <summary>
        /// Holds whatever Process.Start returned on the latest successful call. The stop methods
        /// use it without a null check, so a startProc that returned a process must come first.
        /// </summary>
        private static Process m_myProc;

        public static void startProc(String fileToHandle)
        {
            try
            {
                // Mono hands no document or link to the desktop by itself, so there xdg-open opens
                // it; a missing file still fails here, as Process.Start fails for it elsewhere.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    Uri link;
                    // On Unix, an absolute path such as "/var/log/syslog" parses as a file URI, so
                    // IsFile is true and File.Exists is checked. A URI with a web scheme skips the
                    // check.
                    bool isLink = Uri.TryCreate(fileToHandle, UriKind.Absolute, out link) && !link.IsFile;
                    if (!isLink && !File.Exists(fileToHandle))
                    {
                        throw new FileNotFoundException("The file doesn't exist.", fileToHandle);
                    }
                    // Backslashes become forward slashes, and the argument is wrapped in double
                    // quotes so a path containing spaces reaches xdg-open as one argument.
                    m_myProc = Process.Start("xdg-open", "\"" + fileToHandle.Replace('\\', '/') + "\"");
                }
                else
                {
                    m_myProc = Process.Start(fileToHandle);
                }
            }
            catch (Exception e)
            {
                Logger.Instance.Error("Could not handle the request: Exception: "+e.ToString());
                MessageBox.Show("Could not handle the request:" + e.Message, "Win Tail Multi", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public static void stopProcWin()
        {
            // CloseMainWindow only asks the main window to close and does not kill the process. It
            // returns false when the process has no main window.
            m_myProc.CloseMainWindow();
        }

        public static void stopProcConsole()
        {
            // Same call as stopProcWin.
            m_myProc.CloseMainWindow();
        }

        /// <summary>
        /// The File.Exists result is overwritten, so the answer is Directory.Exists alone: a file
        /// path gives false.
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
        /// The Directory.Exists result is overwritten, so only File.Exists counts: a directory path
        /// gives false.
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
