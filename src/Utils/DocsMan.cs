/*
 * Maintains the recent-documents list in the main menu window, one menu item per file path, with
 * the newest at the top. The constructor rebuilds the items from a comma-separated setting.
 * AddDocument moves or inserts a path at the top and trims the list to its maximum.
 * SaveConfigurations writes the titles back as the same comma-separated text. While the program
 * runs, the menu items are the only store of the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Qios.DevSuite.Components;
using System.Drawing;
using System.ComponentModel;

namespace WinTailMulti.Utils
{
    public class DocsMan
    {
        #region Members
        private QrmwMainMenuWindow m_mainMenuWindow = null;
        /// <summary>
        /// Set by the constructor only when saved recent files exist; otherwise Instance keeps its
        /// previous value, which may be null.
        /// </summary>
        static DocsMan m_instance = null;
        public static DocsMan Instance
        {
            get
            {
                return m_instance;
            }
            set
            {
                m_instance = value;
            }
        }
        /// <summary>
        /// The constructor lowers this to RecentDocumentsNumber when that is smaller: with 10 and
        /// 5, the limit becomes 5.
        /// </summary>
        private int m_maxRecentDocs = Properties.Settings.Default.MaxRecentDocumentsNumber;
        #endregion

        #region Constructor(s)
        public DocsMan(QrmwMainMenuWindow mainMenuWindow)
        {
            if (Properties.Settings.Default.RecentDocumentsNumber < m_maxRecentDocs)
            {
                m_maxRecentDocs = Properties.Settings.Default.RecentDocumentsNumber;
            }
            m_mainMenuWindow = mainMenuWindow;
            m_mainMenuWindow.DocumentItems.Clear();
            string buffer = Properties.Settings.Default.RecentFileNames;
            if (buffer.Length > 0)
            {
                List<string> files = RestoreConfigurations();
                ComponentResourceManager resources = new ComponentResourceManager(typeof(QrmwMainMenuWindow));
                // The restored list is reversed and each item is inserted at index 0, which brings
                // back the saved order: "a,b,c" yields c, b, a, and inserting each at the top
                // leaves a, b, c.
                for (int i = 0; i < files.Count; i++)
                {
                    QCompositeItem item = new QCompositeItem();
                    QCompositeText text = new QCompositeText();
                    text.Configuration.DrawTextOptions = QDrawTextOptions.EndEllipsis;
                    text.Title = files[i];
                    text.Configuration.ShrinkHorizontal = true;
                    text.Configuration.StretchHorizontal = true;
                    QCompositeImage image = new QCompositeImage();
                    image.Image = ((System.Drawing.Image)(resources.GetObject("qcimDocument01.Image")));

                    item.Configuration.ShrinkHorizontal = true;
                    item.Configuration.StretchHorizontal = true;
                    item.Items.Add(text);
                    item.Items.Add(image);
                    item.ItemName = files[i];
                    m_mainMenuWindow.DocumentItems.Insert(0, item);
                }
                Instance = this;
            }
        }

        #endregion

        #region Externally exposed methods
        public void ClearDocsList()
        {
            m_mainMenuWindow.DocumentItems.Clear();
        }
        public void AddDocument(string fullFileName)
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(QrmwMainMenuWindow));
            QCompositeItem item = new QCompositeItem();
            QCompositeText text = new QCompositeText();
            text.Configuration.DrawTextOptions = QDrawTextOptions.EndEllipsis;
            text.Title = fullFileName;
            text.Configuration.ShrinkHorizontal = true;
            text.Configuration.StretchHorizontal = true;
            QCompositeImage image = new QCompositeImage();
            image.Image = ((System.Drawing.Image)(resources.GetObject("qcimDocument01.Image")));

            item.Configuration.ShrinkHorizontal = true;
            item.Configuration.StretchHorizontal = true;
            // The text must be added before the image, because DocumentExistsAlready and
            // SaveConfigurations read the title from Items[0].
            item.Items.Add(text);
            item.Items.Add(image);
            item.ItemName = fullFileName;

            // Delete document if it already exists
            int index = DocumentExistsAlready(fullFileName);
            // A path that is already listed is removed first, so adding it again moves it to the
            // top instead of duplicating it.
            if (index >= 0)
            {
                m_mainMenuWindow.DocumentItems.RemoveAt(index);
            }

            // Add the document at the top of the list
            m_mainMenuWindow.DocumentItems.Insert(0, item);
            // Only one item is removed per call, the one just past the limit: with a limit of 3,
            // the fourth item at index 3 goes.
            if (m_mainMenuWindow.DocumentItems.Count > m_maxRecentDocs)
            {
                m_mainMenuWindow.DocumentItems.RemoveAt(m_maxRecentDocs);
            }

        }
        #endregion

        #region Internal methods
        private int DocumentExistsAlready(string docName)
        {
            for (int i = 0; i < m_mainMenuWindow.DocumentItems.Count; i++)
            {
                QCompositeItem item = (QCompositeItem)m_mainMenuWindow.DocumentItems[i];
                // Matching is an exact, case-sensitive comparison of the full path; -1 means not
                // found.
                string itemTitle = ((QCompositeText)item.Items[0]).Title;
                if (itemTitle == docName)
                {
                    return i;
                }
            }
            return -1;
        }

        public void Dispose()
        {
            SaveConfigurations();
        }

        public void SaveConfigurations()
        {
            StringBuilder documentsSb = new StringBuilder();
            string fileName = string.Empty;
            // Titles are written top to bottom with a comma between each pair and none after the
            // last, so the newest file comes first.
            for (int i = 0; i < m_mainMenuWindow.DocumentItems.Count; i++)
            {
                QCompositeItem item = (QCompositeItem)m_mainMenuWindow.DocumentItems[i];
                fileName = ((QCompositeText)item.Items[0]).Title;
                documentsSb.Append(fileName);
                if (i < m_mainMenuWindow.DocumentItems.Count - 1)
                {
                    documentsSb.Append(",");
                }
            }
            Properties.Settings.Default.RecentFileNames = documentsSb.ToString();

        }

        private List<string> RestoreConfigurations()
        {
            try
            {
                string filenames = Properties.Settings.Default.RecentFileNames;
                if (filenames.Length > 0)
                {
                    // An empty setting returns an empty list, and a failure is logged and also
                    // yields an empty list.
                    string[] reversed = filenames.Split(',');
                    return new List<string>(reversed.Reverse());
                }
            }
            catch (Exception e)
            {
                Logger.Instance.Error("FilterMan RestoreConfigurations failed. Reason: " + e.Message);
                return new List<string>();
            }
            return new List<string>();
        }
        #endregion
    }
}
