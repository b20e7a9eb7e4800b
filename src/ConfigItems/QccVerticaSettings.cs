/*
 * A vertical bar with one large menu item for each of the seven settings pages. Handlers match the
 * ItemName strings ("ConfigApplication", "ConfigTailFile" and so on); the Title is only the
 * caption shown.
 */
using Qios.DevSuite.Components;

namespace WinTailMulti.ConfigItems
{
    /// <summary>
    /// The settings dialog's page bar: one large menu item per page, switched on by ItemName.
    /// </summary>
    public class QccVerticaSettings : QCompositeControl
    {
        private QCompositeLargeMenuItem m_qclmiApplication;
        private QCompositeLargeMenuItem m_qclmiTailFile;
        private QCompositeLargeMenuItem m_qclmiMisc;
        private QCompositeLargeMenuItem m_qclmiSendToFTP;
        private QCompositeLargeMenuItem m_qclmiWCF;
        private QCompositeLargeMenuItem m_qclmiSendToMail;
        private QCompositeLargeMenuItem m_qclmiAbout;

        public QccVerticaSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the Application item starts checked, so the bar marks the first page as selected
        /// before the user activates anything.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_qclmiApplication = new QCompositeLargeMenuItem();
            this.m_qclmiTailFile = new QCompositeLargeMenuItem();
            this.m_qclmiMisc = new QCompositeLargeMenuItem();
            this.m_qclmiSendToFTP = new QCompositeLargeMenuItem();
            this.m_qclmiWCF = new QCompositeLargeMenuItem();
            this.m_qclmiSendToMail = new QCompositeLargeMenuItem();
            this.m_qclmiAbout = new QCompositeLargeMenuItem();
            this.m_qclmiApplication.ItemName = "ConfigApplication";
            this.m_qclmiApplication.Title = "Application";
            this.m_qclmiApplication.Checked = true;
            this.m_qclmiTailFile.ItemName = "ConfigTailFile";
            this.m_qclmiTailFile.Title = "Tail File";
            this.m_qclmiMisc.ItemName = "ConfigMisc";
            this.m_qclmiMisc.Title = "Misc";
            this.m_qclmiSendToFTP.ItemName = "ConfigSendToFTP";
            this.m_qclmiSendToFTP.Title = "FTP";
            this.m_qclmiWCF.ItemName = "ConfigWCF";
            this.m_qclmiWCF.Title = "WCF";
            this.m_qclmiSendToMail.ItemName = "ConfigSendToMail";
            this.m_qclmiSendToMail.Title = "Mail";
            this.m_qclmiAbout.ItemName = "ConfigAbout";
            this.m_qclmiAbout.Title = "About";
            this.Configuration.Direction = QPartDirection.Vertical;
            this.Items.Add(this.m_qclmiApplication);
            this.Items.Add(this.m_qclmiTailFile);
            this.Items.Add(this.m_qclmiMisc);
            this.Items.Add(this.m_qclmiSendToFTP);
            this.Items.Add(this.m_qclmiWCF);
            this.Items.Add(this.m_qclmiSendToMail);
            this.Items.Add(this.m_qclmiAbout);
        }

        /// <summary>
        /// Unchecks every item, including the Application item's initial check, before the caller
        /// checks the page it shows.
        /// </summary>
        public void ClearAllChecked()
        {
            foreach (QCompositeItemBase item in Items)
            {
                item.Checked = false;
            }
        }
    }
}
