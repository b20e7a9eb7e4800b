/*
 * Watches one file for renames, deletions and size changes and turns each event into a
 * FileProcessor action queued on the main form's processor. The constructor creates and wires the
 * watcher. StartWatching then points it at a single file and turns events on, and StopWatching
 * turns them off. The watcher is a static field, so every instance shares the one created last.
 */
using System.IO;
using WinTailMulti.Utils;

namespace WinTailMulti
{
    class FilesWatcher
    {
        #region Member fields and properties
        private MainFormTail m_mainForm;
        private static FileSystemWatcher watcher = null;
        #endregion

        #region Constructors
        public FilesWatcher(MainFormTail mainForm)
        {
            m_mainForm = mainForm;
            InitializeWatcher();
        }
        #endregion

        #region Externally exposed methods
        public void InitializeWatcher()
        {
            watcher = new FileSystemWatcher();
            // FileName covers renames and deletions of the watched name; Size makes any write that
            // changes the file's length raise Changed.
            watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.Size;

            watcher.Renamed += new RenamedEventHandler(watcher_Renamed);
            watcher.Deleted += new FileSystemEventHandler(watcher_Deleted);
            watcher.Changed += new FileSystemEventHandler(watcher_Changed);
        }
        public void StartWatching(string fullFilename)
        {
            // For "C:\logs\app.log" this gives "app.log" as the filter and "C:\logs" as the
            // directory, so only that one file raises events.
            string filename = Path.GetFileName(fullFilename);
            string path = Path.GetDirectoryName(fullFilename);
            // A running watcher raises no more events once its filter changes, so it is stopped
            // while the new target is set.
            watcher.EnableRaisingEvents = false;
            watcher.Path = path;
            watcher.Filter = filename;
            watcher.EnableRaisingEvents = true;
        }
        public void StopWatching()
        {
            watcher.EnableRaisingEvents = false;
        }
        /// <summary>
        /// A rename is queued as FileDeleted, the same action a deletion produces.
        /// </summary>
        public void watcher_Renamed(object sender, FileSystemEventArgs e)
        {
            m_mainForm.Processor.QueueInput(FileProcessor.FileAction.FileDeleted);
        }

        public void watcher_Changed(object sender, FileSystemEventArgs e)
        {
            m_mainForm.Processor.QueueInput(FileProcessor.FileAction.FileChanged);
        }
        public void watcher_Deleted(object sender, FileSystemEventArgs e)
        {
            m_mainForm.Processor.QueueInput(FileProcessor.FileAction.FileDeleted);
        }
        #endregion

    }
}
