/*
 * Keeps a list of named FTP server configurations, stores it in the application settings as one
 * serialized string, and uploads files with one of them. FTPMan is created only through its static
 * members. Its constructor restores the list from settings and Dispose writes it back.
 * Configurations are keyed by alias: adding or editing removes any entry with the same alias and
 * appends the new one. SendToFTP looks up a configuration by alias, copies it onto a shared GoFTP
 * client, connects, changes to the remote directory and uploads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinTailMulti.Utils;
using System.Windows.Forms;


namespace WinTailMulti.ListManagers
{
    /// <summary>
    /// One server entry held as public fields; port and timeout are kept as strings and parsed to
    /// numbers only when a file is sent.
    /// </summary>
    [Serializable]
    public class FTPConfig
    {
        public string m_textBoxFTPServerName;
        public string m_textBoxFTPServerAlias;
        public string m_FTPPortNumber;
        public bool m_PASV;
        public string m_FTPTYpe;
        public string m_textBoxFTPRemoteDir;
        public string m_textBoxUserName;
        public string m_textBoxPassword;
        public string m_textBoxTimeout;
        public FTPConfig(string textBoxFTPServerName, 
            string textBoxFTPServerAlias, string FTPPortNumber, bool PASV, 
            string FTPTYpe, string textBoxFTPRemoteDir, string textBoxUserName, 
            string textBoxPassword, string textBoxTimeout)
        {
            m_textBoxFTPServerName = textBoxFTPServerName;
            m_textBoxFTPServerAlias = textBoxFTPServerAlias;
            m_FTPPortNumber = FTPPortNumber;
            m_PASV = PASV;
            m_FTPTYpe = FTPTYpe;
            m_textBoxFTPRemoteDir = textBoxFTPRemoteDir;
            m_textBoxUserName = textBoxUserName;
            m_textBoxPassword = textBoxPassword;
            m_textBoxTimeout = textBoxTimeout;
        }

        /// <summary>
        /// GetConfig also returns an instance built by this constructor, with every field at its
        /// default, when no alias matches.
        /// </summary>
        public FTPConfig()
        {/*DON'T DELETE THIS!!!*/ }
    }

    public class FTPMan : IDisposable
    {
        public static FTPMan m_FTPMan = new FTPMan();
        /// <summary>
        /// One client is shared by every upload, and SendToFTP overwrites its connection settings
        /// on each call.
        /// </summary>
        public static GoFTP ftplib = new GoFTP();

        #region Members

        private List<FTPConfig> m_FTPAddresses;
        public List<FTPConfig> FTPAddresses
        {
            get
            {
                return m_FTPAddresses;
            }
            set
            {
                m_FTPAddresses = value;
            }
        }

        #endregion

        #region static declarations and methods for this class
        static FTPMan m_instance = null;
        /// <summary>
        /// The instance is created on first access and reused afterwards.
        /// </summary>
        public static FTPMan Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new FTPMan();
                return m_instance;
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// The list starts empty and is then replaced by the restored one; if restoring throws, the
        /// empty list stays and the error is logged.
        /// </summary>
        private FTPMan()
        {
            m_FTPAddresses = new List<FTPConfig>();
            RestoreConfigurations();
        }
        #endregion

        #region Externally exposed methods
        /// <summary>
        /// Serializes the m_FTPAddresses object to the application configurations file
        /// </summary>
        public void SaveConfigurations()
        {
            string buffer = string.Empty;
            try
            {
                // If serialization throws, the error is logged and the setting keeps its previous
                // value, because the assignment below is skipped.
                buffer = Helpers.SerializeToString(m_FTPAddresses);
            }
            catch (Exception e)
            {
                Logger.Instance.Error("FTPMan SaveConfigurations failed. Reason: " + e.Message);
                return;
            }
            Properties.Settings.Default.FTPConfigurations = buffer;
        }
        /// <summary>
        /// Deserializes the m_FTPAddresses object from the application configurations file
        /// </summary>
        /// <returns>True if succesful false if unsuccesful</returns>
        private bool RestoreConfigurations()
        {
            try
            {
                // The whole list is replaced by the deserialized one; a failure leaves the current
                // list as it was and returns false.
                m_FTPAddresses = Helpers.SerializeFromString<List<FTPConfig>>(Properties.Settings.Default.FTPConfigurations);
            }
            catch (Exception e)
            {
                Logger.Instance.Error("FTPMan RestoreConfigurations failed. Reason: " + e.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Adds an FTP configuration to the list. If one exists already (with same
        /// alias) it overwrites it.
        /// </summary>
        /// <param name="newFTPConfig">The new FTP config to insert</param>
        /// <returns>Error string if any</returns>
        public string AddNewFTPConfig(FTPConfig newFTPConfig)
        {
            try
            {
                // Replacing by alias keeps aliases unique in the list; the new entry is appended,
                // so an updated configuration moves to the end.
                if (FTPConfigExists(newFTPConfig.m_textBoxFTPServerAlias))
                {
                    RemoveFTPConfig(newFTPConfig.m_textBoxFTPServerAlias);
                }
                m_FTPAddresses.Add(newFTPConfig);
            }
            catch (Exception e)
            {
                // Failures are reported through the returned string; an empty string means
                // success.
                return e.Message;
            }
            return string.Empty;
        }
        /// <summary>
        /// Removes the specified FTP configuration
        /// </summary>
        /// <param name="mailConfigAlias">The FTP config alias</param>
        /// <returns>Error string if any</returns>
        public string RemoveFTPConfig(string mailConfigAlias)
        {
            try
            {
                foreach (FTPConfig ftpMan in m_FTPAddresses)
                {
                    if (ftpMan.m_textBoxFTPServerAlias == mailConfigAlias)
                    {
                        // The method returns right after removing, so the foreach never advances
                        // over the changed list and only the first match is removed.
                        m_FTPAddresses.Remove(ftpMan);
                        return string.Empty;
                    }
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }
            return string.Empty;
        }

        public bool FTPConfigExists(string ftpConfigAlias)
        {
            try
            {
                foreach (FTPConfig ftpMan in m_FTPAddresses)
                {
                    // Aliases are compared with ==, an ordinal, case-sensitive match, so "Prod"
                    // and "prod" are different entries.
                    if (ftpMan.m_textBoxFTPServerAlias == ftpConfigAlias)
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Instance.Error("FTPConfigExists Throws Exception: " + e.ToString());
            }
            return false;
        }

        public string EditFTPConfig(FTPConfig newFTPConfig)
        {
            // This has the same effect as AddNewFTPConfig; the lookup and removal run outside the
            // try, but both catch their own exceptions.
            if (FTPConfigExists(newFTPConfig.m_textBoxFTPServerAlias))
            {
                RemoveFTPConfig(newFTPConfig.m_textBoxFTPServerAlias);
            }

            try
            {
                m_FTPAddresses.Add(newFTPConfig);
            }
            catch (Exception e)
            {
                return e.Message;
            }
            return string.Empty;
        }
        public FTPConfig GetConfig(string alias)
        {
            FTPConfig selectedFTPConfig = new FTPConfig();

            try
            {
                // The loop does not stop at a match, so if several entries shared an alias, the
                // last one would be returned.
                foreach (FTPConfig config in m_FTPAddresses)
                {
                    if (config.m_textBoxFTPServerAlias == alias)
                    {
                        selectedFTPConfig = config;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Instance.Error("Couldn't get requested FTP Config: " + alias + ". Error: " + e.Message);
                return selectedFTPConfig;
            }
            return selectedFTPConfig;
        }

        /// <summary>
        /// Aliases come back in list order, which after edits is the order in which configurations
        /// were last added.
        /// </summary>
        public List<string> GetConfigKeys()
        {
            List<string> keys = new List<string>();
            foreach (FTPConfig config in m_FTPAddresses)
            {
                keys.Add(config.m_textBoxFTPServerAlias);
            }
            return keys;
        }

        public string SendToFTP(string filename, string alias)
        {
            string sendResult = string.Empty;
            FTPConfig ftpConfig = GetConfig(alias);
            ftplib.user     = ftpConfig.m_textBoxUserName;
            ftplib.pass     = ftpConfig.m_textBoxPassword;
            // Port and timeout are parsed from their stored strings; a non-numeric value makes
            // int.Parse throw a FormatException.
            ftplib.port     = int.Parse(ftpConfig.m_FTPPortNumber);
            ftplib.PassiveMode = ftpConfig.m_PASV;
            ftplib.server = ftpConfig.m_textBoxFTPServerName;
            ftplib.timeout  = int.Parse(ftpConfig.m_textBoxTimeout);

            try
            {
                ftplib.Connect();
                
                // If Connect returns without a connection, an error message is returned instead of
                // uploading; the finally block still calls Disconnect.
                if (ftplib.IsConnected)
                {
                    ftplib.ChangeDir(ftpConfig.m_textBoxFTPRemoteDir);
                    ftplib.OpenUpload(filename, false);
                }
                else
                {
                    sendResult = string.Format("Error connecting to FTP server {0}", ftpConfig.m_textBoxFTPServerName);
                    return sendResult;
                }
            }
            catch (Exception e)
            {
                Logger.Instance.Error(string.Format("Error sending file {0} trough FTP {1}. Exception: {2}", filename, ftpConfig.m_textBoxFTPServerName, e.ToString()));
                // The exception's message becomes the return value, while the full exception text
                // goes to the log.
                sendResult = e.Message;
            }
            finally
            {
                ftplib.Disconnect();
            }
            // An empty string means the upload calls finished without an exception.
            return sendResult;
        }

        public void Dispose()
        {
            // Disposing copies the current list into the settings.
            SaveConfigurations();
        }
        #endregion

    }
}
