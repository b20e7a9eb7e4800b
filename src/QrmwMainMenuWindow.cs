/*
 * The application menu window, built once for the main form. It creates the fixed items, hands
 * itself to DocsMan for the recent documents, and builds the FTP and mail Send To submenus from
 * the managers' alias keys. Activations of the fixed items and recent documents reach one handler,
 * which forwards them to MainFormTail by ItemName. Each alias item gets its own send handler,
 * which checks for an active file and reports a non-empty result. Dispose releases DocsMan.
 */
using System;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using WinTailMulti.ConfigItems;
using WinTailMulti.ListManagers;
using WinTailMulti.Utils;

namespace WinTailMulti
{
    /// <summary>
    /// The application menu behind the ribbon's application button: open, save as, print, send to,
    /// settings and close commands on the left, the recent documents on the right.
    /// </summary>
    public class QrmwMainMenuWindow : QRibbonMenuWindow
    {
        /// <summary>
        /// The target of every command in this menu.
        /// </summary>
        private MainFormTail m_mainForm;
        private DocsMan m_docsMan;

        private QCompositeMenuItem m_qcmiOpen;
        private QCompositeMenuItem m_qcmiSaveAs;
        private QCompositeMenuItem m_qcmiSaveAsDefault;
        private QCompositeSeparator m_qcsSaveAs;
        private QCompositeMenuItem m_qcmiSaveAsText;
        private QCompositeMenuItem m_qcmiSaveAsLog;
        private QCompositeMenuItem m_qcmiSaveAsRTF;
        private QCompositeMenuItem m_qcmiPrint;
        private QCompositeMenuItem m_qcmiPrintPreview;
        private QCompositeMenuItem m_qcmiPrintSetup;
        private QCompositeMenuItem m_qcmiQuickPrint;
        private QCompositeMenuItem m_qcmiSendTo;
        private QCompositeMenuItem m_qcmiSendToMyDocuments;
        private QCompositeMenuItem m_qcmiSendToDesktop;
        private QCompositeMenuItem m_qcmiSendToFTP;
        private QCompositeMenuItem m_qcmiSendToMail;
        private QCompositeSeparator m_qcsSettings;
        private QCompositeMenuItem m_qcmiSettings;
        private QCompositeMenuItem m_qcmiFTPTargets;
        private QCompositeMenuItem m_qcmiMailTargets;
        private QCompositeSeparator m_qcsClose;
        private QCompositeMenuItem m_qcmiClose;
        private QCompositeMenuItem m_qcmiCloseAll;
        private QCompositeMenuItem m_qcmiExit;

        public QrmwMainMenuWindow(MainFormTail mainForm)
        {
            m_mainForm = mainForm;
            InitializeComponent();
            // Created after InitializeComponent and released in Dispose.
            m_docsMan = new DocsMan(this);
            // These two methods are public so they can be called again after targets change; each
            // call rebuilds its submenu from scratch.
            AddDynamicFTP();
            AddDynamicMail();
        }

        private void InitializeComponent()
        {
            this.m_qcmiOpen = new QCompositeMenuItem();
            this.m_qcmiSaveAs = new QCompositeMenuItem();
            this.m_qcmiSaveAsDefault = new QCompositeMenuItem();
            this.m_qcsSaveAs = new QCompositeSeparator();
            this.m_qcmiSaveAsText = new QCompositeMenuItem();
            this.m_qcmiSaveAsLog = new QCompositeMenuItem();
            this.m_qcmiSaveAsRTF = new QCompositeMenuItem();
            this.m_qcmiPrint = new QCompositeMenuItem();
            this.m_qcmiPrintPreview = new QCompositeMenuItem();
            this.m_qcmiPrintSetup = new QCompositeMenuItem();
            this.m_qcmiQuickPrint = new QCompositeMenuItem();
            this.m_qcmiSendTo = new QCompositeMenuItem();
            this.m_qcmiSendToMyDocuments = new QCompositeMenuItem();
            this.m_qcmiSendToDesktop = new QCompositeMenuItem();
            this.m_qcmiSendToFTP = new QCompositeMenuItem();
            this.m_qcmiSendToMail = new QCompositeMenuItem();
            this.m_qcsSettings = new QCompositeSeparator();
            this.m_qcmiSettings = new QCompositeMenuItem();
            this.m_qcmiFTPTargets = new QCompositeMenuItem();
            this.m_qcmiMailTargets = new QCompositeMenuItem();
            this.m_qcsClose = new QCompositeSeparator();
            this.m_qcmiClose = new QCompositeMenuItem();
            this.m_qcmiCloseAll = new QCompositeMenuItem();
            this.m_qcmiExit = new QCompositeMenuItem();
            this.SuspendLayout();
            // 
            // m_qcmiOpen
            // 
            this.m_qcmiOpen.ItemName = "Open";
            this.m_qcmiOpen.Title = "&Open";
            // 
            // m_qcmiSaveAs
            // 
            this.m_qcmiSaveAs.ChildItems.Add(this.m_qcmiSaveAsDefault);
            this.m_qcmiSaveAs.ChildItems.Add(this.m_qcsSaveAs);
            this.m_qcmiSaveAs.ChildItems.Add(this.m_qcmiSaveAsText);
            this.m_qcmiSaveAs.ChildItems.Add(this.m_qcmiSaveAsLog);
            this.m_qcmiSaveAs.ChildItems.Add(this.m_qcmiSaveAsRTF);
            this.m_qcmiSaveAs.ItemName = "SaveAsMenu";
            this.m_qcmiSaveAs.Title = "Save &As";
            this.m_qcmiSaveAsDefault.ItemName = "SaveAs";
            this.m_qcmiSaveAsDefault.Title = "Save As (default type)";
            this.m_qcmiSaveAsText.ItemName = "SaveAsText";
            this.m_qcmiSaveAsText.Title = "Text file";
            this.m_qcmiSaveAsLog.ItemName = "SaveAsLog";
            this.m_qcmiSaveAsLog.Title = "Log file";
            this.m_qcmiSaveAsRTF.ItemName = "SaveAsRTF";
            this.m_qcmiSaveAsRTF.Title = "RTF file";
            // 
            // m_qcmiPrint
            // 
            this.m_qcmiPrint.ChildItems.Add(this.m_qcmiPrintPreview);
            this.m_qcmiPrint.ChildItems.Add(this.m_qcmiPrintSetup);
            this.m_qcmiPrint.ChildItems.Add(this.m_qcmiQuickPrint);
            this.m_qcmiPrint.ItemName = "PrintMenu";
            this.m_qcmiPrint.Title = "&Print";
            this.m_qcmiPrintPreview.ItemName = "PrintPreview";
            this.m_qcmiPrintPreview.Title = "Print Preview";
            this.m_qcmiPrintSetup.ItemName = "PrintSetup";
            this.m_qcmiPrintSetup.Title = "Print Setup";
            this.m_qcmiQuickPrint.ItemName = "QuickPrint";
            this.m_qcmiQuickPrint.Title = "Quick Print";
            // 
            // m_qcmiSendTo
            // 
            this.m_qcmiSendTo.ChildItems.Add(this.m_qcmiSendToMyDocuments);
            this.m_qcmiSendTo.ChildItems.Add(this.m_qcmiSendToDesktop);
            this.m_qcmiSendTo.ChildItems.Add(this.m_qcmiSendToFTP);
            this.m_qcmiSendTo.ChildItems.Add(this.m_qcmiSendToMail);
            this.m_qcmiSendTo.ItemName = "SendToMenu";
            this.m_qcmiSendTo.Title = "Sen&d To";
            this.m_qcmiSendToMyDocuments.ItemName = "SendToMyDocuments";
            this.m_qcmiSendToMyDocuments.Title = "My Documents";
            this.m_qcmiSendToDesktop.ItemName = "SendToDesktop";
            this.m_qcmiSendToDesktop.Title = "Desktop";
            this.m_qcmiSendToFTP.ItemName = "SendToFTP";
            this.m_qcmiSendToFTP.Title = "FTP";
            this.m_qcmiSendToMail.ItemName = "SendToMail";
            this.m_qcmiSendToMail.Title = "Mail";
            // 
            // m_qcmiSettings, m_qcmiFTPTargets, m_qcmiMailTargets
            // 
            this.m_qcmiSettings.ItemName = "Settings";
            this.m_qcmiSettings.Title = "Se&ttings";
            this.m_qcmiFTPTargets.ItemName = "FTPTargets";
            this.m_qcmiFTPTargets.Title = "FTP Targets";
            this.m_qcmiMailTargets.ItemName = "MailTargets";
            this.m_qcmiMailTargets.Title = "Mail Targets";
            // 
            // m_qcmiClose, m_qcmiCloseAll, m_qcmiExit
            // 
            this.m_qcmiClose.ItemName = "Close";
            this.m_qcmiClose.Title = "&Close";
            this.m_qcmiCloseAll.ItemName = "CloseAll";
            this.m_qcmiCloseAll.Title = "Close A&ll";
            this.m_qcmiExit.ItemName = "Exit";
            this.m_qcmiExit.Title = "E&xit";
            // 
            // QrmwMainMenuWindow
            // 
            this.ClientSize = new System.Drawing.Size(480, 330);
            this.Items.Add(this.m_qcmiOpen);
            this.Items.Add(this.m_qcmiSaveAs);
            this.Items.Add(this.m_qcmiPrint);
            this.Items.Add(this.m_qcmiSendTo);
            this.Items.Add(this.m_qcsSettings);
            this.Items.Add(this.m_qcmiSettings);
            this.Items.Add(this.m_qcmiFTPTargets);
            this.Items.Add(this.m_qcmiMailTargets);
            this.Items.Add(this.m_qcsClose);
            this.Items.Add(this.m_qcmiClose);
            this.Items.Add(this.m_qcmiCloseAll);
            this.Items.Add(this.m_qcmiExit);
            this.Name = "QrmwMainMenuWindow";
            this.Text = "WinTailMulti";
            this.ItemActivated += new QCompositeEventHandler(this.QrmwMainMenuWindow_ItemActivated);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Rebuilds the Send To - Mail entries, one per mail alias.
        /// </summary>
        public void AddDynamicMail()
        {
            AddAliasItems(m_qcmiSendToMail, MailMan.Instance.GetConfigKeys(), this.sendToMail_ItemActivated);
        }

        /// <summary>
        /// Rebuilds the Send To - FTP entries, one per FTP alias.
        /// </summary>
        public void AddDynamicFTP()
        {
            AddAliasItems(m_qcmiSendToFTP, FTPMan.Instance.GetConfigKeys(), this.sendToFTP_ItemActivated);
        }

        private void AddAliasItems(QCompositeMenuItem parent, System.Collections.Generic.List<string> aliases, QCompositeEventHandler handler)
        {
            // Clearing first means repeated calls replace the entries rather than append
            // duplicates. An empty alias list leaves the submenu empty.
            parent.ChildItems.Clear();
            foreach (string alias in aliases)
            {
                QCompositeMenuItem item = new QCompositeMenuItem();
                // The alias itself is the ItemName, which the send handlers pass to the manager as
                // the target key. For example, an alias "backup" becomes SendToFTP(file,
                // "backup").
                item.ItemName = alias;
                item.Title = alias;
                item.ItemActivated += handler;
                parent.ChildItems.Add(item);
            }
        }

        private void QrmwMainMenuWindow_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // A recent document is opened again; its ItemName is the full file name.
            if (DocumentItems.Contains(e.Item))
            {
                m_mainForm.OpenOneFile(e.Item.ItemName, m_docsMan);
                return;
            }

            // Submenu parents such as "SaveAsMenu", "PrintMenu" and "SendToMenu" match no case, so
            // opening a submenu does nothing here.
            switch (e.Item.ItemName)
            {
                case "Open":
                    m_mainForm.OpenFile(m_docsMan);
                    break;
                case "SaveAs":
                    // The default type comes from the DefaultSaveAsType setting string; the other
                    // three entries pass a fixed type.
                    m_mainForm.SaveAsFile(new FileType(Properties.Settings.Default.DefaultSaveAsType));
                    break;
                case "SaveAsText":
                    m_mainForm.SaveAsFile(new FileType("TXT"));
                    break;
                case "SaveAsLog":
                    m_mainForm.SaveAsFile(new FileType("LOG"));
                    break;
                case "SaveAsRTF":
                    m_mainForm.SaveAsFile(new FileType("RTF"));
                    break;
                case "PrintPreview":
                case "PrintSetup":
                case "QuickPrint":
                    // The item's name is passed unchanged as the print action to perform.
                    m_mainForm.PrintFile(e.Item.ItemName);
                    break;
                case "SendToMyDocuments":
                case "SendToDesktop":
                    m_mainForm.SendTo(e.Item.ItemName);
                    break;
                case "Settings":
                case "FTPTargets":
                case "MailTargets":
                    // One settings dialog serves all three entries. FTPTargets and MailTargets
                    // open it on their own page before it is shown modally over the main form.
                    DialogConfig dialog = new DialogConfig(m_mainForm);
                    if (e.Item.ItemName == "FTPTargets") dialog.OpenFTPConfig();
                    if (e.Item.ItemName == "MailTargets") dialog.OpenMailConfig();
                    dialog.ShowDialog(m_mainForm);
                    break;
                case "Close":
                    m_mainForm.CloseFile();
                    break;
                case "CloseAll":
                    m_mainForm.CloseAllFiles();
                    break;
                case "Exit":
                    m_mainForm.Close();
                    break;
            }
        }

        private void sendToFTP_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (!HasActiveFile()) return;
            // Sends the active tab's file to the alias named by the activated item.
            ShowSendResult(FTPMan.Instance.SendToFTP(m_mainForm.ActiveOneFile.FullFileName, e.Item.ItemName), "FTP");
        }

        private void sendToMail_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (!HasActiveFile()) return;
            ShowSendResult(MailMan.Instance.SendToEmail(m_mainForm.ActiveOneFile.FullFileName, e.Item.ItemName), "mail");
        }

        /// <summary>
        /// Shows the error itself when no tab is active, so callers only need to return.
        /// </summary>
        private bool HasActiveFile()
        {
            if (m_mainForm.ActiveOneFile != null) return true;
            MessageBox.Show(m_mainForm, "No active file to send.  Open a file and the use the send function!", "Send file failed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// The managers return an empty string when the file was sent and the reason otherwise.
        /// </summary>
        private void ShowSendResult(string result, string target)
        {
            // An empty result means the file was sent, and nothing is shown.
            if (result.Length > 0)
            {
                MessageBox.Show(m_mainForm, string.Format("Fail to send file '{0}' by {1}. Reason: {2}", m_mainForm.ActiveOneFile.FullFileName, target, result), "Send file failed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The recent documents go back into the settings, which CloseAll saves next.
            if (disposing && m_docsMan != null)
            {
                m_docsMan.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
