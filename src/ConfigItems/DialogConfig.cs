/*
 * Runs the global settings window, where a vertical bar on the left switches a tab control between
 * application, tail-file display, miscellaneous, WCF, FTP, mail and about pages. Plain settings
 * are copied from Settings.Default into the controls on Load and written back on FormClosing. Font
 * and colour choices are written to settings at once and also pushed to the parent MainFormTail so
 * open tabs change live. Named FTP and mail entries live in the FTPMan and MailMan singletons;
 * each page's horizontal bar drives a list, new, edit, save and remove cycle in which the alias
 * combo box and the detail panel take turns being enabled. Mouse handlers on the form and its two
 * title labels let the user drag the window.
 */
namespace WinTailMulti.ConfigItems
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Qios.DevSuite.Components;
    using Qios.DevSuite.Components.Ribbon;
    using WinTailMulti;
    using WinTailMulti.ListManagers;
    using WinTailMulti.Properties;
    using WinTailMulti.Utils;

    /// <summary>
    /// Keeps the parent main form for live font, colour and send-data updates, and the two
    /// singletons for the FTP and mail entries. Several handlers call m_parent without a null
    /// check, so the constructor needs a real parent.
    /// </summary>
    public class DialogConfig : QRibbonForm
    {
        #region --- Designer fields ---

        private IContainer components;
        private QCompositeGroup qcgCategory1Header;
        private QCompositeText qctCategory1Header;
        private QCompositeItem qciExpand1;
        private QCompositeImage qciExpand1Image;
        private QCompositeLargeMenuItem qcmiItem3;
        /// <summary>
        /// Left navigation bar. qccVerticalBar_ItemActivated selects a tab page from the ItemName
        /// of the activated item.
        /// </summary>
        private QccVerticaSettings qccVerticalBar;
        private QMarkupLabel qMarkupLabel;
        /// <summary>
        /// Holds one page per settings area. Pages are swapped by setting ActiveTabPage from code,
        /// not by the user clicking tabs.
        /// </summary>
        private QTabControl qTabControlConfig;
        private QTabPage qTabPage;
        private QTabPage qTabPageApplication;
        private QTabPage qTabPageTailFile;
        private QTabPage qTabPageMisc;
        private QTabPage qTabPageAbout;
        private QTabPage qTabPageWCF;
        private QTabPage qTabPageSendToFTP;
        private QTabPage qTabPageSendToMail;
        private Label labelName;
        private Label labelText;
        private Button buttonClose;
        private QMarkupLabel qMarkupLabel2;
        private QMarkupLabel qMarkupLabel1;
        private QMarkupLabel qMarkupLabel6;
        private QMarkupLabel qMarkupLabel5;
        private QMarkupLabel qMarkupLabel4;
        private QMarkupLabel qMarkupLabel3;
        private ComboBox comboBoxFTPServerAlias;
        /// <summary>
        /// Its Enabled flag doubles as the FTP edit-mode switch: true while a new or edited entry
        /// is being typed, false in list mode.
        /// </summary>
        private Panel ftpPanelConfig;
        private GroupBox groupBox3;
        private TextBox textBoxUserName;
        private MaskedTextBox textBoxPassword;
        private Label label6;
        private Label label7;
        private GroupBox groupBox4;
        private RadioButton radioButtonSFTP;
        private RadioButton radioButtonFTP;
        private TextBox textBoxFTPServerAlias;
        private Label label1;
        /// <summary>
        /// Passive-mode flag stored as the bool m_PASV. EmptyFTPData turns it on for a new entry.
        /// </summary>
        private CheckBox PASV;
        private TextBox textBoxFTPServerName;
        private TextBox textBoxFTPRemoteDir;
        /// <summary>
        /// The port is kept as text. Only emptiness is checked before saving. EmptyFTPData seeds it
        /// with "21".
        /// </summary>
        private TextBox FTPPortNumber;
        private Label label8;
        private Label label9;
        private Label label10;
        /// <summary>
        /// Same role as ftpPanelConfig, for mail: enabled only while a mail entry is being created
        /// or edited.
        /// </summary>
        private Panel emailPanelConfig;
        private GroupBox groupBox1;
        private TextBox mailTextBoxAddressToSendFrom;
        private Label label4;
        private Label label5;
        private GroupBox groupBox2;
        private TextBox mailTextBoxUserName;
        private MaskedTextBox mailTextBoxPassword;
        private Label label11;
        private Label label12;
        private ComboBox comboBoxEmailAlias;
        private TextBox mailTextBoxEmailAlias;
        private Label label2;
        /// <summary>
        /// Horizontal bar whose HList, HNew, HEdit, HSave and HRemove items are handled by
        /// qccHorizontalFTP_ItemActivated.
        /// </summary>
        private QccHorizonta qccHorizontalFTP;
        /// <summary>
        /// Mail counterpart of qccHorizontalFTP, handled by qccHorizontalMail_ItemActivated.
        /// </summary>
        private QccHorizonta qccHorizontalMail;
        private QMarkupLabel qMarkupLabel8;
        private QMarkupLabel qMarkupLabel7;
        private ComboBox comboBoxDuplicateWill;
        private ComboBox comboBoxMailServerName;
        private Button buttonOpenLogDialog;
        private TextBox textBoxLogFileANdPath;
        private SaveFileDialog saveFileDialog;
        private ComboBox comboBoxLogTo;
        private ComboBox comboBoxLogLevel;
        private Button buttonFontOpen;
        private FontDialog fontDialog;
        private TextBox textBoxFontStyle;
        private TextBox textBoxFontSize;
        private TextBox textBoxFontName;
        private QMarkupLabel qMarkupLabel12;
        private QMarkupLabel qMarkupLabel11;
        private QMarkupLabel qMarkupLabel10;
        private QMarkupLabel qMarkupLabel13;
        private QMarkupLabel qMarkupLabel9;
        private TextBox mailTextBoxAddressToSendTo;
        private Label label3;
        private TextBox textBoxMaxDuplicateNumber;
        private QMarkupLabel qMarkupLabel14;
        private PictureBox pictureBox1;
        private QMarkupLabel qMarkupLabel17;
        private QMarkupLabel qMarkupLabel16;
        private QMarkupLabel qMarkupLabel15;
        private ComboBox comboBoxDefaultSaveAs;
        private TextBox textBoxMaxRecentDocuments;
        private QMarkupLabel qMarkupLabel21;
        private QMarkupLabel qMarkupLabel20;
        private GroupBox groupBox5;
        private CheckBox checkBoxOpenAfterDuplicate;
        private QMarkupLabel qMarkupLabel19;
        private TextBox textBoxExample;
        private QMarkupLabel qMarkupLabel23;
        private ColorDialog colorDialog;
        private Button buttonColorOpen;
        private CheckBox checkBoxZipBeforeFTP;
        private CheckBox checkBoxZipBeforeMail;
        private QMarkupLabel qMarkupLabel22;
        private QMarkupLabel qMarkupLabel18;
        /// <summary>
        /// FTP timeout in seconds, per the "[s]" label beside it. It is stored as text and only
        /// checked for being non-empty.
        /// </summary>
        private TextBox textBoxTimeout;
        private Label label13;
        private QMarkupLabel qMarkupLabel24;
        private QMarkupLabel qMarkupLabel25;
        private TextBox printBoxFontStyle;
        private TextBox printBoxFontSize;
        private TextBox printBoxFontName;
        private Button buttonPrintFontOpen;

        #endregion

        /// <summary>
        /// Main window that receives font, colour and send-data updates from this dialog.
        /// </summary>
        private MainFormTail m_parent;
        /// <summary>
        /// Set to false just before the text font dialog opens and to true inside fontDialog_Apply.
        /// buttonFontOpen_Click reads it afterwards to see whether the Apply button already pushed
        /// the font.
        /// </summary>
        private bool fontApplied;
        /// <summary>
        /// True between a mouse-down and mouse-up on the form or title labels. While it is set,
        /// mouse moves reposition the window.
        /// </summary>
        private bool m_dragging;
        /// <summary>
        /// Cursor position at mouse-down, in the coordinates of the control that raised the event.
        /// Each later move subtracts it from the cursor's screen point.
        /// </summary>
        private Point m_offset;

        /// <summary>
        /// Shared instance. Configurations added or removed here are the same ones other users of
        /// MailMan.Instance see.
        /// </summary>
        private MailMan m_mailMan = MailMan.Instance;
        /// <summary>
        /// Shared FTP configuration store, used the same way as m_mailMan.
        /// </summary>
        private FTPMan m_FTPMan = FTPMan.Instance;

        /// <summary>
        /// Builds the controls, moves the navigation bar and tab control to their final spots, then
        /// loads the saved text appearance into the preview box. InitializeComponent must run first
        /// because it creates every control touched afterwards.
        /// </summary>
        public DialogConfig(MainFormTail parent)
            : base()
        {
            m_parent = parent;
            InitializeComponent();

            // Configure vertical bar location
            qccVerticalBar.Location = new Point(8, 23);

            // Configure tab control location
            qTabControlConfig.Location = new Point(92, 23);

            // adding text font
            this.textBoxExample.Font = Settings.Default.TextFont;
            // The preview box starts with the stored foreground and background, so it matches what
            // the parent shows before any change.
            this.textBoxExample.ForeColor = Settings.Default.TextForeground;
            this.textBoxExample.BackColor = Settings.Default.TextBackground;
        }

        /// <summary>
        /// Disposes the designer container when one exists, then lets the base form release the
        /// controls and their handles.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region --- Designer generated code ---

        /// <summary>
        /// Creates and lays out every control and wires the event handlers used below. The
        /// Application page starts active, both detail panels start disabled, the FTP radio starts
        /// checked, and the form's minimum and maximum sizes are close to each other, so the window
        /// barely resizes. The ButtonOrder values decide the order of the page buttons: Application
        /// 0, TailFile 1, Misc 2, Mail 3, FTP 4, WCF 5, About 6.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DialogConfig));
            this.qcgCategory1Header = new QCompositeGroup();
            this.qctCategory1Header = new QCompositeText();
            this.qciExpand1 = new QCompositeItem();
            this.qciExpand1Image = new QCompositeImage();
            this.qcmiItem3 = new QCompositeLargeMenuItem();
            this.qTabControlConfig = new QTabControl();
            this.qTabPageApplication = new QTabPage();
            this.checkBoxZipBeforeFTP = new CheckBox();
            this.checkBoxZipBeforeMail = new CheckBox();
            this.qMarkupLabel22 = new QMarkupLabel();
            this.qMarkupLabel18 = new QMarkupLabel();
            this.comboBoxDefaultSaveAs = new ComboBox();
            this.textBoxMaxRecentDocuments = new TextBox();
            this.qMarkupLabel21 = new QMarkupLabel();
            this.qMarkupLabel20 = new QMarkupLabel();
            this.groupBox5 = new GroupBox();
            this.checkBoxOpenAfterDuplicate = new CheckBox();
            this.qMarkupLabel19 = new QMarkupLabel();
            this.comboBoxDuplicateWill = new ComboBox();
            this.qMarkupLabel9 = new QMarkupLabel();
            this.qMarkupLabel14 = new QMarkupLabel();
            this.textBoxMaxDuplicateNumber = new TextBox();
            this.comboBoxLogTo = new ComboBox();
            this.qMarkupLabel12 = new QMarkupLabel();
            this.qMarkupLabel11 = new QMarkupLabel();
            this.qMarkupLabel10 = new QMarkupLabel();
            this.comboBoxLogLevel = new ComboBox();
            this.buttonOpenLogDialog = new Button();
            this.textBoxLogFileANdPath = new TextBox();
            this.qMarkupLabel = new QMarkupLabel();
            this.qTabPageTailFile = new QTabPage();
            this.buttonColorOpen = new Button();
            this.textBoxExample = new TextBox();
            this.qMarkupLabel23 = new QMarkupLabel();
            this.qMarkupLabel13 = new QMarkupLabel();
            this.textBoxFontStyle = new TextBox();
            this.textBoxFontSize = new TextBox();
            this.textBoxFontName = new TextBox();
            this.buttonFontOpen = new Button();
            this.qMarkupLabel2 = new QMarkupLabel();
            this.qTabPageMisc = new QTabPage();
            this.qMarkupLabel1 = new QMarkupLabel();
            this.qTabPageAbout = new QTabPage();
            this.pictureBox1 = new PictureBox();
            this.qMarkupLabel17 = new QMarkupLabel();
            this.qMarkupLabel16 = new QMarkupLabel();
            this.qMarkupLabel15 = new QMarkupLabel();
            this.qMarkupLabel6 = new QMarkupLabel();
            this.qTabPageWCF = new QTabPage();
            this.qMarkupLabel5 = new QMarkupLabel();
            this.qTabPageSendToFTP = new QTabPage();
            this.qMarkupLabel8 = new QMarkupLabel();
            this.comboBoxFTPServerAlias = new ComboBox();
            this.ftpPanelConfig = new Panel();
            this.groupBox3 = new GroupBox();
            this.textBoxUserName = new TextBox();
            this.textBoxPassword = new MaskedTextBox();
            this.label6 = new Label();
            this.label7 = new Label();
            this.groupBox4 = new GroupBox();
            this.textBoxTimeout = new TextBox();
            this.label13 = new Label();
            this.qMarkupLabel24 = new QMarkupLabel();
            this.radioButtonSFTP = new RadioButton();
            this.radioButtonFTP = new RadioButton();
            this.textBoxFTPServerAlias = new TextBox();
            this.label1 = new Label();
            this.PASV = new CheckBox();
            this.textBoxFTPServerName = new TextBox();
            this.textBoxFTPRemoteDir = new TextBox();
            this.FTPPortNumber = new TextBox();
            this.label8 = new Label();
            this.label9 = new Label();
            this.label10 = new Label();
            this.qMarkupLabel4 = new QMarkupLabel();
            this.qccHorizontalFTP = new QccHorizonta();
            this.qTabPageSendToMail = new QTabPage();
            this.qMarkupLabel7 = new QMarkupLabel();
            this.qccHorizontalMail = new QccHorizonta();
            this.comboBoxEmailAlias = new ComboBox();
            this.emailPanelConfig = new Panel();
            this.groupBox1 = new GroupBox();
            this.mailTextBoxAddressToSendTo = new TextBox();
            this.label3 = new Label();
            this.comboBoxMailServerName = new ComboBox();
            this.mailTextBoxEmailAlias = new TextBox();
            this.label2 = new Label();
            this.label4 = new Label();
            this.groupBox2 = new GroupBox();
            this.mailTextBoxUserName = new TextBox();
            this.mailTextBoxPassword = new MaskedTextBox();
            this.mailTextBoxAddressToSendFrom = new TextBox();
            this.label5 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.qMarkupLabel3 = new QMarkupLabel();
            this.qccVerticalBar = new QccVerticaSettings();
            this.qTabPage = new QTabPage();
            this.labelName = new Label();
            this.labelText = new Label();
            this.buttonClose = new Button();
            this.saveFileDialog = new SaveFileDialog();
            this.fontDialog = new FontDialog();
            this.colorDialog = new ColorDialog();
            this.qMarkupLabel25 = new QMarkupLabel();
            this.printBoxFontStyle = new TextBox();
            this.printBoxFontSize = new TextBox();
            this.printBoxFontName = new TextBox();
            this.buttonPrintFontOpen = new Button();
            ((ISupportInitialize)(this.qTabControlConfig)).BeginInit();
            this.qTabControlConfig.SuspendLayout();
            this.qTabPageApplication.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.qTabPageTailFile.SuspendLayout();
            this.qTabPageMisc.SuspendLayout();
            this.qTabPageAbout.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.qTabPageWCF.SuspendLayout();
            this.qTabPageSendToFTP.SuspendLayout();
            this.ftpPanelConfig.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((ISupportInitialize)(this.qccHorizontalFTP)).BeginInit();
            this.qTabPageSendToMail.SuspendLayout();
            ((ISupportInitialize)(this.qccHorizontalMail)).BeginInit();
            this.emailPanelConfig.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.qccVerticalBar)).BeginInit();
            this.SuspendLayout();
            // 
            // qctCategory1Header
            // 
            this.qctCategory1Header.Configuration.AlignmentVertical = QPartAlignment.Centered;
            this.qctCategory1Header.Title = "Category 1";
            // 
            // qciExpand1
            // 
            this.qciExpand1.Configuration.AlignmentHorizontal = QPartAlignment.Far;
            this.qciExpand1.Configuration.AlignmentVertical = QPartAlignment.Centered;
            this.qciExpand1.ItemName = "CollapseToggleItem";
            this.qciExpand1.Items.Add(this.qciExpand1Image);
            // 
            // qciExpand1Image
            // 
            this.qciExpand1Image.Image = ((Image)(resources.GetObject("qciExpand1Image.Image")));
            // 
            // qcmiItem3
            // 
            this.qcmiItem3.Description = "This is the description for item 3";
            this.qcmiItem3.HotkeyText = "3";
            this.qcmiItem3.Icon = ((Icon)(resources.GetObject("qcmiItem3.Icon")));
            this.qcmiItem3.Title = "Item &3";
            // 
            // qTabControlConfig
            // 
            this.qTabControlConfig.ActiveTabPage = this.qTabPageApplication;
            this.qTabControlConfig.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.qTabControlConfig.ColorScheme.TabControlBackground1.SetColor("LunaBlue", Color.DarkGray, false);
            this.qTabControlConfig.Configuration.ContentAppearance.Shape = new QShape(QBaseShapeType.SquareTab);
            this.qTabControlConfig.Controls.Add(this.qTabPageTailFile);
            this.qTabControlConfig.Controls.Add(this.qTabPageMisc);
            this.qTabControlConfig.Controls.Add(this.qTabPageAbout);
            this.qTabControlConfig.Controls.Add(this.qTabPageWCF);
            this.qTabControlConfig.Controls.Add(this.qTabPageSendToFTP);
            this.qTabControlConfig.Controls.Add(this.qTabPageSendToMail);
            this.qTabControlConfig.Controls.Add(this.qTabPageApplication);
            this.qTabControlConfig.Cursor = Cursors.Default;
            this.qTabControlConfig.Location = new Point(92, 23);
            this.qTabControlConfig.Name = "qTabControlConfig";
            this.qTabControlConfig.PersistGuid = new Guid("00b58384-0864-4dd5-9731-33c57d6b621b");
            this.qTabControlConfig.Size = new Size(440, 395);
            this.qTabControlConfig.TabIndex = 0;
            this.qTabControlConfig.TabPageCloseBehavior = QTabPageCloseBehavior.MakeInvisible;
            this.qTabControlConfig.TabStripLeftConfiguration.Appearance.Shape = new QShape(QBaseShapeType.RoundedTabStrip);
            this.qTabControlConfig.TabStripLeftConfiguration.ButtonConfiguration.IconSize = new Size(0, 0);
            this.qTabControlConfig.TabStripLeftConfiguration.ButtonConfiguration.Orientation = QContentOrientation.VerticalUp;
            // 
            // qTabPageApplication
            // 
            this.qTabPageApplication.ButtonConfiguration.Orientation = QContentOrientation.Horizontal;
            this.qTabPageApplication.ButtonDockStyle = QTabButtonDockStyle.Left;
            this.qTabPageApplication.ButtonOrder = 0;
            this.qTabPageApplication.Controls.Add(this.checkBoxZipBeforeFTP);
            this.qTabPageApplication.Controls.Add(this.checkBoxZipBeforeMail);
            this.qTabPageApplication.Controls.Add(this.qMarkupLabel22);
            this.qTabPageApplication.Controls.Add(this.qMarkupLabel18);
            this.qTabPageApplication.Controls.Add(this.comboBoxDefaultSaveAs);
            this.qTabPageApplication.Controls.Add(this.textBoxMaxRecentDocuments);
            this.qTabPageApplication.Controls.Add(this.qMarkupLabel21);
            this.qTabPageApplication.Controls.Add(this.qMarkupLabel20);
            this.qTabPageApplication.Controls.Add(this.groupBox5);
            this.qTabPageApplication.Controls.Add(this.comboBoxLogTo);
            this.qTabPageApplication.Controls.Add(this.qMarkupLabel12);
            this.qTabPageApplication.Controls.Add(this.qMarkupLabel11);
            this.qTabPageApplication.Controls.Add(this.qMarkupLabel10);
            this.qTabPageApplication.Controls.Add(this.comboBoxLogLevel);
            this.qTabPageApplication.Controls.Add(this.buttonOpenLogDialog);
            this.qTabPageApplication.Controls.Add(this.textBoxLogFileANdPath);
            this.qTabPageApplication.Controls.Add(this.qMarkupLabel);
            this.qTabPageApplication.Location = new Point(87, 2);
            this.qTabPageApplication.Name = "qTabPageApplication";
            this.qTabPageApplication.PersistGuid = new Guid("abeb6161-026f-4ccb-a2cd-dfb59829cf5f");
            this.qTabPageApplication.Size = new Size(349, 389);
            this.qTabPageApplication.Text = "qTabPage1";
            // 
            // checkBoxZipBeforeFTP
            // 
            this.checkBoxZipBeforeFTP.AutoSize = true;
            this.checkBoxZipBeforeFTP.Location = new Point(172, 151);
            this.checkBoxZipBeforeFTP.Name = "checkBoxZipBeforeFTP";
            this.checkBoxZipBeforeFTP.Size = new Size(15, 14);
            this.checkBoxZipBeforeFTP.TabIndex = 29;
            this.checkBoxZipBeforeFTP.UseVisualStyleBackColor = true;
            // 
            // checkBoxZipBeforeMail
            // 
            this.checkBoxZipBeforeMail.AutoSize = true;
            this.checkBoxZipBeforeMail.Location = new Point(172, 132);
            this.checkBoxZipBeforeMail.Name = "checkBoxZipBeforeMail";
            this.checkBoxZipBeforeMail.Size = new Size(15, 14);
            this.checkBoxZipBeforeMail.TabIndex = 28;
            this.checkBoxZipBeforeMail.UseVisualStyleBackColor = true;
            // 
            // qMarkupLabel22
            // 
            this.qMarkupLabel22.Location = new Point(16, 151);
            this.qMarkupLabel22.MarkupText = "ZIP before sending to FTP";
            this.qMarkupLabel22.Name = "qMarkupLabel22";
            this.qMarkupLabel22.Size = new Size(137, 15);
            this.qMarkupLabel22.TabIndex = 27;
            // 
            // qMarkupLabel18
            // 
            this.qMarkupLabel18.Location = new Point(16, 132);
            this.qMarkupLabel18.MarkupText = "ZIP before attaching to mail";
            this.qMarkupLabel18.Name = "qMarkupLabel18";
            this.qMarkupLabel18.Size = new Size(150, 15);
            this.qMarkupLabel18.TabIndex = 26;
            // 
            // comboBoxDefaultSaveAs
            // 
            this.comboBoxDefaultSaveAs.FormattingEnabled = true;
            this.comboBoxDefaultSaveAs.Items.AddRange(new object[] {
            "TXT",
            "RTF"});
            this.comboBoxDefaultSaveAs.Location = new Point(172, 211);
            this.comboBoxDefaultSaveAs.Name = "comboBoxDefaultSaveAs";
            this.comboBoxDefaultSaveAs.Size = new Size(174, 23);
            this.comboBoxDefaultSaveAs.TabIndex = 22;
            // 
            // textBoxMaxRecentDocuments
            // 
            this.textBoxMaxRecentDocuments.Location = new Point(172, 238);
            this.textBoxMaxRecentDocuments.Name = "textBoxMaxRecentDocuments";
            this.textBoxMaxRecentDocuments.Size = new Size(174, 23);
            this.textBoxMaxRecentDocuments.TabIndex = 21;
            // 
            // qMarkupLabel21
            // 
            this.qMarkupLabel21.Location = new Point(16, 238);
            this.qMarkupLabel21.MarkupText = "Max nb of recent docs";
            this.qMarkupLabel21.Name = "qMarkupLabel21";
            this.qMarkupLabel21.Size = new Size(119, 15);
            this.qMarkupLabel21.TabIndex = 20;
            // 
            // qMarkupLabel20
            // 
            this.qMarkupLabel20.Location = new Point(16, 211);
            this.qMarkupLabel20.MarkupText = "Default save as";
            this.qMarkupLabel20.Name = "qMarkupLabel20";
            this.qMarkupLabel20.Size = new Size(87, 15);
            this.qMarkupLabel20.TabIndex = 19;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.checkBoxOpenAfterDuplicate);
            this.groupBox5.Controls.Add(this.qMarkupLabel19);
            this.groupBox5.Controls.Add(this.comboBoxDuplicateWill);
            this.groupBox5.Controls.Add(this.qMarkupLabel9);
            this.groupBox5.Controls.Add(this.qMarkupLabel14);
            this.groupBox5.Controls.Add(this.textBoxMaxDuplicateNumber);
            this.groupBox5.Location = new Point(16, 281);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(330, 101);
            this.groupBox5.TabIndex = 18;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Duplicate file";
            // 
            // checkBoxOpenAfterDuplicate
            // 
            this.checkBoxOpenAfterDuplicate.AutoSize = true;
            this.checkBoxOpenAfterDuplicate.Location = new Point(300, 70);
            this.checkBoxOpenAfterDuplicate.Name = "checkBoxOpenAfterDuplicate";
            this.checkBoxOpenAfterDuplicate.RightToLeft = RightToLeft.Yes;
            this.checkBoxOpenAfterDuplicate.Size = new Size(15, 14);
            this.checkBoxOpenAfterDuplicate.TabIndex = 17;
            this.checkBoxOpenAfterDuplicate.UseVisualStyleBackColor = true;
            // 
            // qMarkupLabel19
            // 
            this.qMarkupLabel19.Location = new Point(170, 71);
            this.qMarkupLabel19.MarkupText = "Open after duplicate";
            this.qMarkupLabel19.Name = "qMarkupLabel19";
            this.qMarkupLabel19.Size = new Size(124, 15);
            this.qMarkupLabel19.TabIndex = 16;
            // 
            // comboBoxDuplicateWill
            // 
            this.comboBoxDuplicateWill.FormattingEnabled = true;
            this.comboBoxDuplicateWill.Items.AddRange(new object[] {
            "Add extension to original",
            "Suffix with running index",
            "Prefix with running index"});
            this.comboBoxDuplicateWill.Location = new Point(122, 24);
            this.comboBoxDuplicateWill.Name = "comboBoxDuplicateWill";
            this.comboBoxDuplicateWill.Size = new Size(193, 23);
            this.comboBoxDuplicateWill.TabIndex = 2;
            // 
            // qMarkupLabel9
            // 
            this.qMarkupLabel9.Location = new Point(6, 28);
            this.qMarkupLabel9.MarkupText = "Duplicate file will";
            this.qMarkupLabel9.Name = "qMarkupLabel9";
            this.qMarkupLabel9.Size = new Size(96, 15);
            this.qMarkupLabel9.TabIndex = 13;
            // 
            // qMarkupLabel14
            // 
            this.qMarkupLabel14.Location = new Point(6, 71);
            this.qMarkupLabel14.MarkupText = "Max nb of duplicates";
            this.qMarkupLabel14.Name = "qMarkupLabel14";
            this.qMarkupLabel14.Size = new Size(113, 15);
            this.qMarkupLabel14.TabIndex = 14;
            // 
            // textBoxMaxDuplicateNumber
            // 
            this.textBoxMaxDuplicateNumber.Location = new Point(122, 67);
            this.textBoxMaxDuplicateNumber.Name = "textBoxMaxDuplicateNumber";
            this.textBoxMaxDuplicateNumber.Size = new Size(42, 23);
            this.textBoxMaxDuplicateNumber.TabIndex = 15;
            // 
            // comboBoxLogTo
            // 
            this.comboBoxLogTo.FormattingEnabled = true;
            this.comboBoxLogTo.Items.AddRange(new object[] {
            "File",
            "Console"});
            this.comboBoxLogTo.Location = new Point(244, 69);
            this.comboBoxLogTo.Name = "comboBoxLogTo";
            this.comboBoxLogTo.Size = new Size(102, 23);
            this.comboBoxLogTo.TabIndex = 8;
            // 
            // qMarkupLabel12
            // 
            this.qMarkupLabel12.Location = new Point(16, 46);
            this.qMarkupLabel12.MarkupText = "Log File";
            this.qMarkupLabel12.Name = "qMarkupLabel12";
            this.qMarkupLabel12.Size = new Size(56, 15);
            this.qMarkupLabel12.TabIndex = 12;
            // 
            // qMarkupLabel11
            // 
            this.qMarkupLabel11.Location = new Point(16, 73);
            this.qMarkupLabel11.MarkupText = "Log Level";
            this.qMarkupLabel11.Name = "qMarkupLabel11";
            this.qMarkupLabel11.Size = new Size(56, 15);
            this.qMarkupLabel11.TabIndex = 11;
            // 
            // qMarkupLabel10
            // 
            this.qMarkupLabel10.Location = new Point(204, 73);
            this.qMarkupLabel10.MarkupText = "Log To";
            this.qMarkupLabel10.Name = "qMarkupLabel10";
            this.qMarkupLabel10.Size = new Size(43, 15);
            this.qMarkupLabel10.TabIndex = 10;
            // 
            // comboBoxLogLevel
            // 
            this.comboBoxLogLevel.FormattingEnabled = true;
            this.comboBoxLogLevel.Items.AddRange(new object[] {
            "Error",
            "Warning",
            "Info",
            "Debug"});
            this.comboBoxLogLevel.Location = new Point(76, 69);
            this.comboBoxLogLevel.Name = "comboBoxLogLevel";
            this.comboBoxLogLevel.Size = new Size(102, 23);
            this.comboBoxLogLevel.TabIndex = 6;
            // 
            // buttonOpenLogDialog
            // 
            this.buttonOpenLogDialog.BackColor = SystemColors.GradientInactiveCaption;
            this.buttonOpenLogDialog.FlatAppearance.BorderSize = 0;
            this.buttonOpenLogDialog.FlatStyle = FlatStyle.Flat;
            this.buttonOpenLogDialog.Location = new Point(317, 42);
            this.buttonOpenLogDialog.Name = "buttonOpenLogDialog";
            this.buttonOpenLogDialog.Size = new Size(29, 21);
            this.buttonOpenLogDialog.TabIndex = 4;
            this.buttonOpenLogDialog.Text = "...";
            this.buttonOpenLogDialog.UseVisualStyleBackColor = false;
            this.buttonOpenLogDialog.Click += new EventHandler(this.buttonOpenLogDialog_Click);
            // 
            // textBoxLogFileANdPath
            // 
            this.textBoxLogFileANdPath.Location = new Point(76, 42);
            this.textBoxLogFileANdPath.Name = "textBoxLogFileANdPath";
            this.textBoxLogFileANdPath.Size = new Size(235, 23);
            this.textBoxLogFileANdPath.TabIndex = 3;
            // 
            // qMarkupLabel
            // 
            this.qMarkupLabel.Location = new Point(14, 3);
            this.qMarkupLabel.MarkupText = "<big><b>Application Configuration </b></big>";
            this.qMarkupLabel.Name = "qMarkupLabel";
            this.qMarkupLabel.Size = new Size(334, 20);
            this.qMarkupLabel.TabIndex = 0;
            // 
            // qTabPageTailFile
            // 
            this.qTabPageTailFile.ButtonDockStyle = QTabButtonDockStyle.Left;
            this.qTabPageTailFile.ButtonOrder = 1;
            this.qTabPageTailFile.Controls.Add(this.qMarkupLabel25);
            this.qTabPageTailFile.Controls.Add(this.printBoxFontStyle);
            this.qTabPageTailFile.Controls.Add(this.printBoxFontSize);
            this.qTabPageTailFile.Controls.Add(this.printBoxFontName);
            this.qTabPageTailFile.Controls.Add(this.buttonPrintFontOpen);
            this.qTabPageTailFile.Controls.Add(this.buttonColorOpen);
            this.qTabPageTailFile.Controls.Add(this.textBoxExample);
            this.qTabPageTailFile.Controls.Add(this.qMarkupLabel23);
            this.qTabPageTailFile.Controls.Add(this.qMarkupLabel13);
            this.qTabPageTailFile.Controls.Add(this.textBoxFontStyle);
            this.qTabPageTailFile.Controls.Add(this.textBoxFontSize);
            this.qTabPageTailFile.Controls.Add(this.textBoxFontName);
            this.qTabPageTailFile.Controls.Add(this.buttonFontOpen);
            this.qTabPageTailFile.Controls.Add(this.qMarkupLabel2);
            this.qTabPageTailFile.Location = new Point(87, 2);
            this.qTabPageTailFile.Name = "qTabPageTailFile";
            this.qTabPageTailFile.PersistGuid = new Guid("493ff5db-4a5b-4ce5-9cc5-9b4b70737008");
            this.qTabPageTailFile.Size = new Size(349, 389);
            this.qTabPageTailFile.Text = "qTabPage2";
            // 
            // buttonColorOpen
            // 
            this.buttonColorOpen.BackColor = SystemColors.GradientInactiveCaption;
            this.buttonColorOpen.FlatAppearance.BorderSize = 0;
            this.buttonColorOpen.FlatStyle = FlatStyle.Flat;
            this.buttonColorOpen.Image = Properties.Resources.color_management;
            this.buttonColorOpen.Location = new Point(306, 217);
            this.buttonColorOpen.Name = "buttonColorOpen";
            this.buttonColorOpen.Size = new Size(23, 25);
            this.buttonColorOpen.TabIndex = 19;
            this.buttonColorOpen.Text = "...";
            this.buttonColorOpen.UseVisualStyleBackColor = false;
            this.buttonColorOpen.Click += new EventHandler(this.buttonColorOpen_Click);
            // 
            // textBoxExample
            // 
            this.textBoxExample.Location = new Point(8, 217);
            this.textBoxExample.Multiline = true;
            this.textBoxExample.Name = "textBoxExample";
            this.textBoxExample.Size = new Size(292, 71);
            this.textBoxExample.TabIndex = 18;
            this.textBoxExample.Text = "CLICK TO CHANGE BACKGROUND. Write something here to get a feeling of how it all looks like. Or just have a look at this written text.  Does it look good?";
            // 
            // qMarkupLabel23
            // 
            this.qMarkupLabel23.Location = new Point(8, 198);
            this.qMarkupLabel23.MarkupText = "Text Background Color - click button to change";
            this.qMarkupLabel23.Name = "qMarkupLabel23";
            this.qMarkupLabel23.Size = new Size(292, 15);
            this.qMarkupLabel23.TabIndex = 14;
            // 
            // qMarkupLabel13
            // 
            this.qMarkupLabel13.Location = new Point(8, 36);
            this.qMarkupLabel13.MarkupText = "<b>TEXT</b> Font type face and size - click button to change";
            this.qMarkupLabel13.Name = "qMarkupLabel13";
            this.qMarkupLabel13.Size = new Size(292, 15);
            this.qMarkupLabel13.TabIndex = 12;
            // 
            // textBoxFontStyle
            // 
            this.textBoxFontStyle.Location = new Point(169, 55);
            this.textBoxFontStyle.Name = "textBoxFontStyle";
            this.textBoxFontStyle.ReadOnly = true;
            this.textBoxFontStyle.Size = new Size(64, 23);
            this.textBoxFontStyle.TabIndex = 8;
            // 
            // textBoxFontSize
            // 
            this.textBoxFontSize.Location = new Point(237, 55);
            this.textBoxFontSize.Name = "textBoxFontSize";
            this.textBoxFontSize.ReadOnly = true;
            this.textBoxFontSize.Size = new Size(63, 23);
            this.textBoxFontSize.TabIndex = 7;
            // 
            // textBoxFontName
            // 
            this.textBoxFontName.Location = new Point(8, 55);
            this.textBoxFontName.Name = "textBoxFontName";
            this.textBoxFontName.ReadOnly = true;
            this.textBoxFontName.Size = new Size(155, 23);
            this.textBoxFontName.TabIndex = 6;
            // 
            // buttonFontOpen
            // 
            this.buttonFontOpen.BackColor = SystemColors.ButtonHighlight;
            this.buttonFontOpen.FlatAppearance.BorderSize = 0;
            this.buttonFontOpen.FlatStyle = FlatStyle.Flat;
            this.buttonFontOpen.Image = ((Image)(resources.GetObject("buttonFontOpen.Image")));
            this.buttonFontOpen.Location = new Point(304, 55);
            this.buttonFontOpen.Name = "buttonFontOpen";
            this.buttonFontOpen.Size = new Size(23, 25);
            this.buttonFontOpen.TabIndex = 5;
            this.buttonFontOpen.UseVisualStyleBackColor = false;
            this.buttonFontOpen.Click += new EventHandler(this.buttonFontOpen_Click);
            // 
            // qMarkupLabel2
            // 
            this.qMarkupLabel2.Location = new Point(8, 3);
            this.qMarkupLabel2.MarkupText = "<big><b>Tail and Tabs configuration </b></big>";
            this.qMarkupLabel2.Name = "qMarkupLabel2";
            this.qMarkupLabel2.Size = new Size(340, 20);
            this.qMarkupLabel2.TabIndex = 2;
            // 
            // qTabPageMisc
            // 
            this.qTabPageMisc.ButtonDockStyle = QTabButtonDockStyle.Left;
            this.qTabPageMisc.ButtonOrder = 2;
            this.qTabPageMisc.Controls.Add(this.qMarkupLabel1);
            this.qTabPageMisc.Location = new Point(87, 2);
            this.qTabPageMisc.Name = "qTabPageMisc";
            this.qTabPageMisc.PersistGuid = new Guid("543c5ea4-6fa8-4082-9380-0fd94e04f6bf");
            this.qTabPageMisc.Size = new Size(351, 391);
            this.qTabPageMisc.Text = "qTabPage3";
            // 
            // qMarkupLabel1
            // 
            this.qMarkupLabel1.Location = new Point(8, 3);
            this.qMarkupLabel1.MarkupText = "<big><b>Miscelaneus Configuration Items </b></big>";
            this.qMarkupLabel1.Name = "qMarkupLabel1";
            this.qMarkupLabel1.Size = new Size(340, 20);
            this.qMarkupLabel1.TabIndex = 3;
            // 
            // qTabPageAbout
            // 
            this.qTabPageAbout.ButtonDockStyle = QTabButtonDockStyle.Left;
            this.qTabPageAbout.ButtonOrder = 6;
            this.qTabPageAbout.Controls.Add(this.pictureBox1);
            this.qTabPageAbout.Controls.Add(this.qMarkupLabel17);
            this.qTabPageAbout.Controls.Add(this.qMarkupLabel16);
            this.qTabPageAbout.Controls.Add(this.qMarkupLabel15);
            this.qTabPageAbout.Controls.Add(this.qMarkupLabel6);
            this.qTabPageAbout.Location = new Point(87, 2);
            this.qTabPageAbout.Name = "qTabPageAbout";
            this.qTabPageAbout.PersistGuid = new Guid("70b2ec1b-a7a3-4e4f-9b06-7b00d98bd3c0");
            this.qTabPageAbout.Size = new Size(351, 391);
            this.qTabPageAbout.Text = "qTabPage4";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = SystemColors.Control;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(51, 35);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(237, 131);
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.WaitOnLoad = true;
            // 
            // qMarkupLabel17
            // 
            this.qMarkupLabel17.Location = new Point(3, 355);
            this.qMarkupLabel17.MarkupText = "<b>Go to WinTailMulti wiki for info on how to use this application. </b>";
            this.qMarkupLabel17.Name = "qMarkupLabel17";
            this.qMarkupLabel17.Size = new Size(349, 15);
            this.qMarkupLabel17.TabIndex = 10;
            // 
            // qMarkupLabel16
            // 
            this.qMarkupLabel16.Location = new Point(14, 295);
            this.qMarkupLabel16.MarkupText = "<b>Go to Northwind Software web site to check for updates </b>";
            this.qMarkupLabel16.Name = "qMarkupLabel16";
            this.qMarkupLabel16.Size = new Size(340, 15);
            this.qMarkupLabel16.TabIndex = 9;
            // 
            // qMarkupLabel15
            // 
            this.qMarkupLabel15.Location = new Point(8, 323);
            this.qMarkupLabel15.MarkupText = "<b>Go to WinTailMulti forum for discutions, bugs, requested features and more. </b>";
            this.qMarkupLabel15.Name = "qMarkupLabel15";
            this.qMarkupLabel15.Size = new Size(340, 30);
            this.qMarkupLabel15.TabIndex = 8;
            // 
            // qMarkupLabel6
            // 
            this.qMarkupLabel6.Location = new Point(8, 3);
            this.qMarkupLabel6.MarkupText = "<big><b>About and Upadate </b></big>";
            this.qMarkupLabel6.Name = "qMarkupLabel6";
            this.qMarkupLabel6.Size = new Size(340, 20);
            this.qMarkupLabel6.TabIndex = 4;
            // 
            // qTabPageWCF
            // 
            this.qTabPageWCF.ButtonDockStyle = QTabButtonDockStyle.Left;
            this.qTabPageWCF.ButtonOrder = 5;
            this.qTabPageWCF.Controls.Add(this.qMarkupLabel5);
            this.qTabPageWCF.Location = new Point(87, 2);
            this.qTabPageWCF.Name = "qTabPageWCF";
            this.qTabPageWCF.PersistGuid = new Guid("8ccc7039-f6e9-47bf-8c04-b95bea1633a8");
            this.qTabPageWCF.Size = new Size(351, 391);
            this.qTabPageWCF.Text = "qTabPage5";
            // 
            // qMarkupLabel5
            // 
            this.qMarkupLabel5.Location = new Point(8, 3);
            this.qMarkupLabel5.MarkupText = "<big><b>WCF client and server configuration </b></big>";
            this.qMarkupLabel5.Name = "qMarkupLabel5";
            this.qMarkupLabel5.Size = new Size(340, 20);
            this.qMarkupLabel5.TabIndex = 4;
            // 
            // qTabPageSendToFTP
            // 
            this.qTabPageSendToFTP.ButtonDockStyle = QTabButtonDockStyle.Left;
            this.qTabPageSendToFTP.ButtonOrder = 4;
            this.qTabPageSendToFTP.Controls.Add(this.qMarkupLabel8);
            this.qTabPageSendToFTP.Controls.Add(this.comboBoxFTPServerAlias);
            this.qTabPageSendToFTP.Controls.Add(this.ftpPanelConfig);
            this.qTabPageSendToFTP.Controls.Add(this.qMarkupLabel4);
            this.qTabPageSendToFTP.Controls.Add(this.qccHorizontalFTP);
            this.qTabPageSendToFTP.Location = new Point(87, 2);
            this.qTabPageSendToFTP.Name = "qTabPageSendToFTP";
            this.qTabPageSendToFTP.PersistGuid = new Guid("69e4839b-e9cb-4092-b989-75b2acefce2d");
            this.qTabPageSendToFTP.Size = new Size(351, 391);
            this.qTabPageSendToFTP.Text = "qTabPage6";
            // 
            // qMarkupLabel8
            // 
            this.qMarkupLabel8.Location = new Point(15, 75);
            this.qMarkupLabel8.MarkupText = "Selected FTP configuration";
            this.qMarkupLabel8.Name = "qMarkupLabel8";
            this.qMarkupLabel8.Size = new Size(145, 15);
            this.qMarkupLabel8.TabIndex = 24;
            // 
            // comboBoxFTPServerAlias
            // 
            this.comboBoxFTPServerAlias.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxFTPServerAlias.FormattingEnabled = true;
            this.comboBoxFTPServerAlias.Location = new Point(166, 71);
            this.comboBoxFTPServerAlias.Name = "comboBoxFTPServerAlias";
            this.comboBoxFTPServerAlias.Size = new Size(172, 23);
            this.comboBoxFTPServerAlias.TabIndex = 20;
            this.comboBoxFTPServerAlias.SelectedIndexChanged += new EventHandler(this.comboBoxFTPAlias_SelectedIndexChanged);
            // 
            // ftpPanelConfig
            // 
            this.ftpPanelConfig.Controls.Add(this.groupBox3);
            this.ftpPanelConfig.Controls.Add(this.groupBox4);
            this.ftpPanelConfig.Enabled = false;
            this.ftpPanelConfig.Location = new Point(10, 104);
            this.ftpPanelConfig.Name = "ftpPanelConfig";
            this.ftpPanelConfig.Size = new Size(328, 272);
            this.ftpPanelConfig.TabIndex = 19;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.textBoxUserName);
            this.groupBox3.Controls.Add(this.textBoxPassword);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Location = new Point(3, 187);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(311, 76);
            this.groupBox3.TabIndex = 22;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "User access";
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.Location = new Point(75, 20);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new Size(220, 23);
            this.textBoxUserName.TabIndex = 25;
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new Point(75, 46);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new Size(220, 23);
            this.textBoxPassword.TabIndex = 20;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(8, 53);
            this.label6.Name = "label6";
            this.label6.Size = new Size(57, 15);
            this.label6.TabIndex = 12;
            this.label6.Text = "Password";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(8, 25);
            this.label7.Name = "label7";
            this.label7.Size = new Size(63, 15);
            this.label7.TabIndex = 11;
            this.label7.Text = "User name";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.textBoxTimeout);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.qMarkupLabel24);
            this.groupBox4.Controls.Add(this.radioButtonSFTP);
            this.groupBox4.Controls.Add(this.radioButtonFTP);
            this.groupBox4.Controls.Add(this.textBoxFTPServerAlias);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.PASV);
            this.groupBox4.Controls.Add(this.textBoxFTPServerName);
            this.groupBox4.Controls.Add(this.textBoxFTPRemoteDir);
            this.groupBox4.Controls.Add(this.FTPPortNumber);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Location = new Point(8, 5);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(306, 170);
            this.groupBox4.TabIndex = 21;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "FTP server";
            // 
            // textBoxTimeout
            // 
            this.textBoxTimeout.Location = new Point(172, 101);
            this.textBoxTimeout.Name = "textBoxTimeout";
            this.textBoxTimeout.Size = new Size(44, 23);
            this.textBoxTimeout.TabIndex = 29;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(213, 105);
            this.label13.Name = "label13";
            this.label13.Size = new Size(20, 15);
            this.label13.TabIndex = 31;
            this.label13.Text = "[s]";
            // 
            // qMarkupLabel24
            // 
            this.qMarkupLabel24.Location = new Point(123, 105);
            this.qMarkupLabel24.MarkupText = "Timeout";
            this.qMarkupLabel24.Name = "qMarkupLabel24";
            this.qMarkupLabel24.Size = new Size(53, 15);
            this.qMarkupLabel24.TabIndex = 30;
            // 
            // radioButtonSFTP
            // 
            this.radioButtonSFTP.AutoSize = true;
            this.radioButtonSFTP.Location = new Point(239, 103);
            this.radioButtonSFTP.Name = "radioButtonSFTP";
            this.radioButtonSFTP.RightToLeft = RightToLeft.Yes;
            this.radioButtonSFTP.Size = new Size(51, 19);
            this.radioButtonSFTP.TabIndex = 28;
            this.radioButtonSFTP.Text = "SFTP";
            this.radioButtonSFTP.UseVisualStyleBackColor = true;
            // 
            // radioButtonFTP
            // 
            this.radioButtonFTP.AutoSize = true;
            this.radioButtonFTP.Checked = true;
            this.radioButtonFTP.Location = new Point(242, 121);
            this.radioButtonFTP.Name = "radioButtonFTP";
            this.radioButtonFTP.RightToLeft = RightToLeft.Yes;
            this.radioButtonFTP.Size = new Size(48, 19);
            this.radioButtonFTP.TabIndex = 27;
            this.radioButtonFTP.TabStop = true;
            this.radioButtonFTP.Text = " FTP";
            this.radioButtonFTP.UseVisualStyleBackColor = true;
            // 
            // textBoxFTPServerAlias
            // 
            this.textBoxFTPServerAlias.Location = new Point(75, 63);
            this.textBoxFTPServerAlias.Name = "textBoxFTPServerAlias";
            this.textBoxFTPServerAlias.Size = new Size(215, 23);
            this.textBoxFTPServerAlias.TabIndex = 26;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 67);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 15);
            this.label1.TabIndex = 25;
            this.label1.Text = "Server alias";
            // 
            // PASV
            // 
            this.PASV.AutoSize = true;
            this.PASV.FlatAppearance.BorderSize = 0;
            this.PASV.FlatStyle = FlatStyle.Flat;
            this.PASV.Location = new Point(239, 87);
            this.PASV.Name = "PASV";
            this.PASV.RightToLeft = RightToLeft.Yes;
            this.PASV.Size = new Size(51, 19);
            this.PASV.TabIndex = 24;
            this.PASV.Text = "PASV";
            this.PASV.UseVisualStyleBackColor = true;
            // 
            // textBoxFTPServerName
            // 
            this.textBoxFTPServerName.Location = new Point(75, 25);
            this.textBoxFTPServerName.Name = "textBoxFTPServerName";
            this.textBoxFTPServerName.Size = new Size(215, 23);
            this.textBoxFTPServerName.TabIndex = 24;
            // 
            // textBoxFTPRemoteDir
            // 
            this.textBoxFTPRemoteDir.Location = new Point(75, 139);
            this.textBoxFTPRemoteDir.Name = "textBoxFTPRemoteDir";
            this.textBoxFTPRemoteDir.Size = new Size(215, 23);
            this.textBoxFTPRemoteDir.TabIndex = 22;
            // 
            // FTPPortNumber
            // 
            this.FTPPortNumber.Location = new Point(75, 101);
            this.FTPPortNumber.Name = "FTPPortNumber";
            this.FTPPortNumber.Size = new Size(45, 23);
            this.FTPPortNumber.TabIndex = 23;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(6, 29);
            this.label8.Name = "label8";
            this.label8.Size = new Size(72, 15);
            this.label8.TabIndex = 10;
            this.label8.Text = "Server name";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(8, 105);
            this.label9.Name = "label9";
            this.label9.Size = new Size(48, 15);
            this.label9.TabIndex = 13;
            this.label9.Text = "Port Nb";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(8, 143);
            this.label10.Name = "label10";
            this.label10.Size = new Size(66, 15);
            this.label10.TabIndex = 14;
            this.label10.Text = "Remote Dir";
            // 
            // qMarkupLabel4
            // 
            this.qMarkupLabel4.Location = new Point(13, 3);
            this.qMarkupLabel4.MarkupText = "<big><b>FTP Servers Configuration Items </b></big>";
            this.qMarkupLabel4.Name = "qMarkupLabel4";
            this.qMarkupLabel4.Size = new Size(328, 20);
            this.qMarkupLabel4.TabIndex = 4;
            // 
            // qccHorizontalFTP
            // 
            this.qccHorizontalFTP.Location = new Point(10, 26);
            this.qccHorizontalFTP.Name = "qccHorizontalFTP";
            this.qccHorizontalFTP.Size = new Size(331, 39);
            this.qccHorizontalFTP.TabIndex = 6;
            this.qccHorizontalFTP.ItemActivated += new QCompositeEventHandler(this.qccHorizontalFTP_ItemActivated);
            // 
            // qTabPageSendToMail
            // 
            this.qTabPageSendToMail.ButtonDockStyle = QTabButtonDockStyle.Left;
            this.qTabPageSendToMail.ButtonOrder = 3;
            this.qTabPageSendToMail.Controls.Add(this.qMarkupLabel7);
            this.qTabPageSendToMail.Controls.Add(this.qccHorizontalMail);
            this.qTabPageSendToMail.Controls.Add(this.comboBoxEmailAlias);
            this.qTabPageSendToMail.Controls.Add(this.emailPanelConfig);
            this.qTabPageSendToMail.Controls.Add(this.qMarkupLabel3);
            this.qTabPageSendToMail.Location = new Point(87, 2);
            this.qTabPageSendToMail.Name = "qTabPageSendToMail";
            this.qTabPageSendToMail.PersistGuid = new Guid("88fbc482-0d63-4f56-be01-ccc0a7bef139");
            this.qTabPageSendToMail.Size = new Size(351, 391);
            this.qTabPageSendToMail.Text = "qTabPage7";
            // 
            // qMarkupLabel7
            // 
            this.qMarkupLabel7.Location = new Point(16, 76);
            this.qMarkupLabel7.MarkupText = "Selected MAIL configuration";
            this.qMarkupLabel7.Name = "qMarkupLabel7";
            this.qMarkupLabel7.Size = new Size(157, 15);
            this.qMarkupLabel7.TabIndex = 23;
            // 
            // qccHorizontalMail
            // 
            this.qccHorizontalMail.Location = new Point(13, 26);
            this.qccHorizontalMail.Name = "qccHorizontalMail";
            this.qccHorizontalMail.Size = new Size(328, 40);
            this.qccHorizontalMail.TabIndex = 22;
            this.qccHorizontalMail.ItemActivated += new QCompositeEventHandler(this.qccHorizontalMail_ItemActivated);
            // 
            // comboBoxEmailAlias
            // 
            this.comboBoxEmailAlias.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEmailAlias.FormattingEnabled = true;
            this.comboBoxEmailAlias.Location = new Point(179, 72);
            this.comboBoxEmailAlias.Name = "comboBoxEmailAlias";
            this.comboBoxEmailAlias.Size = new Size(158, 23);
            this.comboBoxEmailAlias.TabIndex = 20;
            this.comboBoxEmailAlias.SelectedIndexChanged += new EventHandler(this.comboBoxEmailAlias_SelectedIndexChanged);
            // 
            // emailPanelConfig
            // 
            this.emailPanelConfig.Controls.Add(this.groupBox1);
            this.emailPanelConfig.Controls.Add(this.groupBox2);
            this.emailPanelConfig.Enabled = false;
            this.emailPanelConfig.Location = new Point(13, 108);
            this.emailPanelConfig.Name = "emailPanelConfig";
            this.emailPanelConfig.Size = new Size(324, 263);
            this.emailPanelConfig.TabIndex = 19;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mailTextBoxAddressToSendTo);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.comboBoxMailServerName);
            this.groupBox1.Controls.Add(this.mailTextBoxEmailAlias);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new Point(3, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(304, 118);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Send to information";
            // 
            // mailTextBoxAddressToSendTo
            // 
            this.mailTextBoxAddressToSendTo.Location = new Point(88, 89);
            this.mailTextBoxAddressToSendTo.Name = "mailTextBoxAddressToSendTo";
            this.mailTextBoxAddressToSendTo.Size = new Size(194, 23);
            this.mailTextBoxAddressToSendTo.TabIndex = 24;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 93);
            this.label3.Name = "label3";
            this.label3.Size = new Size(66, 15);
            this.label3.TabIndex = 23;
            this.label3.Text = "To Address";
            // 
            // comboBoxMailServerName
            // 
            this.comboBoxMailServerName.FormattingEnabled = true;
            this.comboBoxMailServerName.Items.AddRange(new object[] {
            "",
            "Outlook",
            "Gmail",
            "Yahoo",
            "Hotmail",
            "AOL"});
            this.comboBoxMailServerName.Location = new Point(88, 56);
            this.comboBoxMailServerName.Name = "comboBoxMailServerName";
            this.comboBoxMailServerName.Size = new Size(194, 23);
            this.comboBoxMailServerName.TabIndex = 26;
            // 
            // mailTextBoxEmailAlias
            // 
            this.mailTextBoxEmailAlias.Location = new Point(88, 23);
            this.mailTextBoxEmailAlias.Name = "mailTextBoxEmailAlias";
            this.mailTextBoxEmailAlias.Size = new Size(194, 23);
            this.mailTextBoxEmailAlias.TabIndex = 25;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(9, 27);
            this.label2.Name = "label2";
            this.label2.Size = new Size(32, 15);
            this.label2.TabIndex = 24;
            this.label2.Text = "Alias";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(9, 60);
            this.label4.Name = "label4";
            this.label4.Size = new Size(64, 15);
            this.label4.TabIndex = 10;
            this.label4.Text = "Mail server";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.mailTextBoxUserName);
            this.groupBox2.Controls.Add(this.mailTextBoxPassword);
            this.groupBox2.Controls.Add(this.mailTextBoxAddressToSendFrom);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Location = new Point(3, 138);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(304, 122);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Send from information";
            // 
            // mailTextBoxUserName
            // 
            this.mailTextBoxUserName.Location = new Point(88, 57);
            this.mailTextBoxUserName.Name = "mailTextBoxUserName";
            this.mailTextBoxUserName.Size = new Size(194, 23);
            this.mailTextBoxUserName.TabIndex = 25;
            // 
            // mailTextBoxPassword
            // 
            this.mailTextBoxPassword.Location = new Point(88, 92);
            this.mailTextBoxPassword.Name = "mailTextBoxPassword";
            this.mailTextBoxPassword.PasswordChar = '*';
            this.mailTextBoxPassword.Size = new Size(194, 23);
            this.mailTextBoxPassword.TabIndex = 20;
            // 
            // mailTextBoxAddressToSendFrom
            // 
            this.mailTextBoxAddressToSendFrom.Location = new Point(88, 20);
            this.mailTextBoxAddressToSendFrom.Name = "mailTextBoxAddressToSendFrom";
            this.mailTextBoxAddressToSendFrom.Size = new Size(194, 23);
            this.mailTextBoxAddressToSendFrom.TabIndex = 22;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(13, 24);
            this.label5.Name = "label5";
            this.label5.Size = new Size(80, 15);
            this.label5.TabIndex = 14;
            this.label5.Text = "From Address";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(13, 96);
            this.label11.Name = "label11";
            this.label11.Size = new Size(57, 15);
            this.label11.TabIndex = 12;
            this.label11.Text = "Password";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(13, 61);
            this.label12.Name = "label12";
            this.label12.Size = new Size(63, 15);
            this.label12.TabIndex = 11;
            this.label12.Text = "User name";
            // 
            // qMarkupLabel3
            // 
            this.qMarkupLabel3.Location = new Point(8, 3);
            this.qMarkupLabel3.MarkupText = "<big><b>MAIL Configuration</b></big>";
            this.qMarkupLabel3.Name = "qMarkupLabel3";
            this.qMarkupLabel3.Size = new Size(329, 20);
            this.qMarkupLabel3.TabIndex = 4;
            // 
            // qccVerticalBar
            // 
            this.qccVerticalBar.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)));
            this.qccVerticalBar.Location = new Point(-22, 19);
            this.qccVerticalBar.MinimumSize = new Size(170, 392);
            this.qccVerticalBar.Name = "qccVerticalBar";
            this.qccVerticalBar.PaintTransparentBackground = true;
            this.qccVerticalBar.Size = new Size(170, 395);
            this.qccVerticalBar.TabIndex = 0;
            this.qccVerticalBar.Text = "VerticalToolBar";
            this.qccVerticalBar.ItemActivated += new QCompositeEventHandler(this.qccVerticalBar_ItemActivated);
            // 
            // qTabPage
            // 
            this.qTabPage.Location = new Point(0, 0);
            this.qTabPage.Name = "qTabPage";
            this.qTabPage.PersistGuid = new Guid("178678f0-fc53-43e6-a1a0-981c9e07b349");
            this.qTabPage.Size = new Size(0, 0);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelName.ForeColor = SystemColors.ControlDarkDark;
            this.labelName.Location = new Point(5, 2);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(116, 18);
            this.labelName.TabIndex = 2;
            this.labelName.Text = "WinTailMulti - ";
            this.labelName.MouseDown += new MouseEventHandler(this.labelName_MouseDown);
            this.labelName.MouseMove += new MouseEventHandler(this.labelName_MouseMove);
            this.labelName.MouseUp += new MouseEventHandler(this.labelName_MouseUp);
            // 
            // labelText
            // 
            this.labelText.AutoSize = true;
            this.labelText.ForeColor = SystemColors.ControlDarkDark;
            this.labelText.Location = new Point(116, 5);
            this.labelText.Name = "labelText";
            this.labelText.Size = new Size(134, 13);
            this.labelText.TabIndex = 3;
            this.labelText.Text = "Global Configuration pages";
            this.labelText.MouseDown += new MouseEventHandler(this.labelText_MouseDown);
            this.labelText.MouseMove += new MouseEventHandler(this.labelText_MouseMove);
            this.labelText.MouseUp += new MouseEventHandler(this.labelText_MouseUp);
            // 
            // buttonClose
            // 
            this.buttonClose.FlatAppearance.BorderSize = 0;
            this.buttonClose.FlatAppearance.MouseDownBackColor = SystemColors.ButtonShadow;
            this.buttonClose.FlatAppearance.MouseOverBackColor = SystemColors.ActiveBorder;
            this.buttonClose.FlatStyle = FlatStyle.Flat;
            this.buttonClose.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.ForeColor = SystemColors.ControlDarkDark;
            this.buttonClose.Location = new Point(517, 0);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(18, 21);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "X";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // 
            // fontDialog
            // 
            this.fontDialog.ShowColor = true;
            this.fontDialog.Apply += new EventHandler(this.fontDialog_Apply);
            // 
            // colorDialog
            // 
            this.colorDialog.FullOpen = true;
            // 
            // qMarkupLabel25
            // 
            this.qMarkupLabel25.Location = new Point(8, 102);
            this.qMarkupLabel25.MarkupText = "<b>PRINT</b> Font type face and size - click button to change";
            this.qMarkupLabel25.Name = "qMarkupLabel25";
            this.qMarkupLabel25.Size = new Size(292, 15);
            this.qMarkupLabel25.TabIndex = 24;
            // 
            // printBoxFontStyle
            // 
            this.printBoxFontStyle.Location = new Point(169, 121);
            this.printBoxFontStyle.Name = "printBoxFontStyle";
            this.printBoxFontStyle.ReadOnly = true;
            this.printBoxFontStyle.Size = new Size(64, 23);
            this.printBoxFontStyle.TabIndex = 23;
            // 
            // printBoxFontSize
            // 
            this.printBoxFontSize.Location = new Point(237, 121);
            this.printBoxFontSize.Name = "printBoxFontSize";
            this.printBoxFontSize.ReadOnly = true;
            this.printBoxFontSize.Size = new Size(63, 23);
            this.printBoxFontSize.TabIndex = 22;
            // 
            // printBoxFontName
            // 
            this.printBoxFontName.Location = new Point(8, 121);
            this.printBoxFontName.Name = "printBoxFontName";
            this.printBoxFontName.ReadOnly = true;
            this.printBoxFontName.Size = new Size(155, 23);
            this.printBoxFontName.TabIndex = 21;
            // 
            // buttonPrintFontOpen
            // 
            this.buttonPrintFontOpen.BackColor = SystemColors.ButtonHighlight;
            this.buttonPrintFontOpen.FlatAppearance.BorderSize = 0;
            this.buttonPrintFontOpen.FlatStyle = FlatStyle.Flat;
            this.buttonPrintFontOpen.Image = ((Image)(resources.GetObject("buttonPrintFontOpen.Image")));
            this.buttonPrintFontOpen.Location = new Point(304, 121);
            this.buttonPrintFontOpen.Name = "buttonPrintFontOpen";
            this.buttonPrintFontOpen.Size = new Size(23, 25);
            this.buttonPrintFontOpen.TabIndex = 20;
            this.buttonPrintFontOpen.UseVisualStyleBackColor = false;
            this.buttonPrintFontOpen.Click += new EventHandler(this.buttonPrintFontOpen_Click);
            // 
            // DialogConfig
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(544, 429);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.qccVerticalBar);
            this.Controls.Add(this.qTabControlConfig);
            this.Controls.Add(this.qTabPage);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new Size(550, 435);
            this.MinimumSize = new Size(550, 432);
            this.Name = "DialogConfig";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "WinTailMulti - Global Configuration";
            this.FormClosing += new FormClosingEventHandler(this.FormConfig_FormClosing);
            this.Load += new EventHandler(this.FormConfig_Load);
            this.MouseDown += new MouseEventHandler(this.FormConfig_MouseDown);
            this.MouseMove += new MouseEventHandler(this.FormConfig_MouseMove);
            this.MouseUp += new MouseEventHandler(this.FormConfig_MouseUp);
            ((ISupportInitialize)(this.qTabControlConfig)).EndInit();
            this.qTabControlConfig.ResumeLayout(false);
            this.qTabPageApplication.ResumeLayout(false);
            this.qTabPageApplication.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.qTabPageTailFile.ResumeLayout(false);
            this.qTabPageTailFile.PerformLayout();
            this.qTabPageMisc.ResumeLayout(false);
            this.qTabPageAbout.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.qTabPageWCF.ResumeLayout(false);
            this.qTabPageSendToFTP.ResumeLayout(false);
            this.ftpPanelConfig.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((ISupportInitialize)(this.qccHorizontalFTP)).EndInit();
            this.qTabPageSendToMail.ResumeLayout(false);
            ((ISupportInitialize)(this.qccHorizontalMail)).EndInit();
            this.emailPanelConfig.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)(this.qccVerticalBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region OPEN DIALOGS

        /// <summary>
        /// Entry point for callers that want the mail page open in list mode. It rebinds the alias
        /// list first, so the combo box reflects MailMan's current keys.
        /// </summary>
        public void OpenMailConfig()
        {
            qTabControlConfig.ActiveTabPage = this.qTabPageSendToMail;
            // Binding a DataSource on a WinForms ComboBox normally selects the first item. That
            // raises comboBoxEmailAlias_SelectedIndexChanged, which fills the detail fields from
            // that alias.
            ReloadMailConfig();

            // List mode: an alias can be picked, and the detail panel stays disabled so its fields
            // only show the selected entry.
            this.qccHorizontalMail.HList.Checked = true;
            comboBoxEmailAlias.Enabled = true;
            emailPanelConfig.Enabled = false;
        }

        /// <summary>
        /// FTP counterpart of OpenMailConfig. It opens the FTP page in list mode after rebinding
        /// the alias list from FTPMan.
        /// </summary>
        public void OpenFTPConfig()
        {
            qTabControlConfig.ActiveTabPage = this.qTabPageSendToFTP;
            ReloadFTPConfig();

            this.qccHorizontalFTP.HList.Checked = true;
            comboBoxFTPServerAlias.Enabled = true;
            ftpPanelConfig.Enabled = false;

        }
        #endregion

        #region CONFIGS PAGE EVENTS

        /// <summary>
        /// Handles clicks on the navigation bar. It clears every checked item and then checks the
        /// clicked one, so exactly one item looks selected. The switch maps ItemName to a page; an
        /// unknown name checks the item but leaves the page unchanged. The cast to
        /// QCompositeLargeMenuItem throws for other item types, and the catch block logs that.
        /// </summary>
        private void qccVerticalBar_ItemActivated(object sender, QCompositeEventArgs e)
        {
            try
            {
                qccVerticalBar.ClearAllChecked();
                string item = e.Item.ItemName;
                ((QCompositeLargeMenuItem)e.Item).Checked = true;

                switch (item)
                {
                    case "ConfigApplication":
                        {
                            qTabControlConfig.ActiveTabPage = this.qTabPageApplication;
                        }
                        break;

                    case "ConfigTailFile":
                        {
                            qTabControlConfig.ActiveTabPage = this.qTabPageTailFile;
                        }
                        break;

                    case "ConfigMisc":
                        {
                            qTabControlConfig.ActiveTabPage = this.qTabPageMisc;
                        }
                        break;

                    // Opens the FTP page with the bar reset to its list item. The enabled states
                    // of the FTP combo box and panel are not touched here.
                    case "ConfigSendToFTP":
                        {
                            qTabControlConfig.ActiveTabPage = this.qTabPageSendToFTP;
                            qccHorizontalFTP.ClearAllChecked();
                            this.qccHorizontalFTP.HList.Checked = true;
                        }
                        break;

                    case "ConfigWCF":
                        {
                            qTabControlConfig.ActiveTabPage = this.qTabPageWCF;
                        }
                        break;

                    // Reloads the mail aliases on every visit. It then picks the first one when
                    // any exist, so the panel shows a real entry. With no aliases, the fields keep
                    // whatever they held.
                    case "ConfigSendToMail":
                        {
                            qTabControlConfig.ActiveTabPage = this.qTabPageSendToMail;
                            ReloadMailConfig();

                            qccHorizontalMail.ClearAllChecked();
                            this.qccHorizontalMail.HList.Checked = true;

                            if (comboBoxEmailAlias.Items.Count > 0)
                                comboBoxEmailAlias.SelectedIndex = 0;

                        }
                        break;

                    case "ConfigAbout":
                        {
                            qTabControlConfig.ActiveTabPage = this.qTabPageAbout;
                        }
                        break;
                }
            }
            catch (Exception exc)
            {
                Logger.Instance.Error("qccVerticalBar_ItemActivated throws exception: " + exc.Message);
            }
        }

        // MAIL control bar
        private void qccHorizontalMail_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // Each branch first clears the bar, then checks the one item matching the new mode and
            // toggles the combo box and panel. Any exception is caught and discarded, which leaves
            // the bar with nothing checked and shows no message.
            try
            {
                qccHorizontalMail.ClearAllChecked();
                string item = e.Item.ItemName;

                switch (item)
                {
                    case "HList":
                        {
                            qccHorizontalMail.HList.Checked = true;
                            comboBoxEmailAlias.Enabled = true;
                            emailPanelConfig.Enabled = false;
                        }
                        break;

                    // New entry: locks the alias list, unlocks the panel and blanks every field so
                    // nothing from the previously shown entry is carried over.
                    case "HNew":
                        {
                            qccHorizontalMail.HNew.Checked = true;
                            comboBoxEmailAlias.Enabled = false;
                            emailPanelConfig.Enabled = true;
                            EmptyMailData(); // empty the panel to enable new entry
                        }
                        break;

                    // Removes the entry named by the combo box's current text. A non-empty string
                    // returned by RemoveMailConfig is treated as the failure reason. On failure
                    // the mode controls stay as they were, apart from the cleared bar.
                    case "HRemove":
                        {
                            string alias = comboBoxEmailAlias.Text;
                            string res = m_mailMan.RemoveMailConfig(alias);
                            if (res.Length > 0)
                            {
                                MessageBox.Show(this, string.Format("Failed to remove configuration: {0}!. Reason - {1}", alias, res),
                                    "Delete Mail Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                // refresh
                                ReloadMailConfig();

                                // After a successful removal, the page returns to list mode over
                                // the rebound aliases.
                                qccHorizontalMail.HList.Checked = true;
                                comboBoxEmailAlias.Enabled = true;
                                emailPanelConfig.Enabled = false;
                            }
                        }
                        break;

                    // Edit keeps the loaded values and only unlocks the panel. The edited values
                    // are stored through the same HSave path used for new entries.
                    case "HEdit":
                        {
                            qccHorizontalMail.HEdit.Checked = true;
                            comboBoxEmailAlias.Enabled = false;
                            emailPanelConfig.Enabled = true;
                        }
                        break;

                    // Validates the fields first and builds the MailConfig only if they pass. A
                    // validation failure or a non-empty result from AddNewMailConfig puts the page
                    // back in edit mode so the user can correct the input.
                    case "HSave":
                        {
                            string msg = VerifyNewMailConfiguration();

                            if (msg.Length <= 0)
                            {
                                MailConfig config = new MailConfig();
                                config.m_mailTextBoxMailAddressToSendFrom = mailTextBoxAddressToSendFrom.Text;
                                config.m_comboBoxMailServerName = comboBoxMailServerName.Text;
                                config.m_mailTextBoxMailServerAlias = mailTextBoxEmailAlias.Text;
                                config.m_mailTextBoxMailAddressToSendTo = mailTextBoxAddressToSendTo.Text;
                                config.m_mailTextBoxUserName = mailTextBoxUserName.Text;
                                config.m_mailTextBoxPassword = mailTextBoxPassword.Text;

                                // An empty string from AddNewMailConfig means the entry was
                                // stored. Any other text is shown to the user as the reason it
                                // failed.
                                string res = m_mailMan.AddNewMailConfig(config);

                                if (res.Length > 0)
                                {
                                    MessageBox.Show(this, "The Mail Data entered couldn't be saved\n: " + res,
                                        "Mail Add Config Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    qccHorizontalMail.HEdit.Checked = true;
                                    comboBoxEmailAlias.Enabled = false;
                                    emailPanelConfig.Enabled = true;
                                }
                                else
                                {
                                    // empty the panel to enable new entry
                                    EmptyMailData();

                                    // The alias in the message comes from config because the text
                                    // boxes were already cleared. The ReloadMailConfig that
                                    // follows may refill them from the first alias.
                                    MessageBox.Show(this, string.Format("The Mail Data for '{0}' saved succeseully! ", config.m_mailTextBoxMailServerAlias),
                                        "Add Add Config", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    // refresh
                                    ReloadMailConfig();
                                }
                            }
                            else // entered data not valid
                            {
                                MessageBox.Show(this, "The Mail Dayta entered is not Valid:\n " + msg,
                                    "Mail Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                qccHorizontalMail.HEdit.Checked = true;
                                comboBoxEmailAlias.Enabled = false;
                                emailPanelConfig.Enabled = true;
                            }
                        }
                        break;
                }
            }
            catch (Exception /*exc*/)
            {
            }
        }

        /// <summary>
        /// Replacing the DataSource replaces the whole item list with MailMan's current keys, so
        /// removed and added aliases show up at once.
        /// </summary>
        private void ReloadMailConfig()
        {
            comboBoxEmailAlias.DataSource = m_mailMan.GetConfigKeys();
        }

        /// <summary>
        /// Blanks all six mail fields, including the editable server-name combo box text, ready for
        /// a new entry.
        /// </summary>
        private void EmptyMailData()
        {
            comboBoxMailServerName.Text = "";
            mailTextBoxEmailAlias.Text = "";
            mailTextBoxAddressToSendFrom.Text = "";

            mailTextBoxUserName.Text = "";
            mailTextBoxPassword.Text = "";
            mailTextBoxAddressToSendTo.Text = "";
        }

        //  - it may be that not all entered data are enumerated, I hope the entireset shows up.
        private string VerifyNewMailConfiguration()
        {
            // Collects every problem rather than stopping at the first, one line per problem. An
            // empty result means the input is valid. Example: an empty From address adds both
            // "Email address is undefined" and "not valid", because ValidateEmail("") fails.
            // Adding an empty alias gives three lines in total.
            string msg = string.Empty;

            if (comboBoxMailServerName.Text.Length <= 0)
            {
                msg += "MailServerName is undefined. \n";
            }

            if (mailTextBoxEmailAlias.Text.Length <= 0)
            {
                msg += "MailServerAlias is undefined. \n";
            }

            if (mailTextBoxAddressToSendFrom.Text.Length <= 0)
            {
                msg += "Email address is undefined. \n";
            }

            if (!ValidateEmail(mailTextBoxAddressToSendFrom.Text))
            {
                msg += "Mail Adress to send from is not valid. \n";
            }

            if (!ValidateEmail(mailTextBoxAddressToSendTo.Text))
            {
                msg += "Mail Adress to send to is not valid. \n";
            }

            if (mailTextBoxUserName.Text.Length <= 0)
            {
                msg += "User Namee is undefined. \n";
            }

            if (mailTextBoxPassword.Text.Length <= 0)
            {
                msg += "User Password is undefined. \n";
            }

            return msg;
        }

        // - 'Mail send to' data verirification
        public static bool ValidateEmail(string sEmail)
        {
            Regex myRegex = new Regex(@"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");
            Match myMatch = myRegex.Match(sEmail);
            if (myMatch.Success && myMatch.Value.Equals(sEmail))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Looks up the entry by the alias now shown and copies every field into the panel. This
        /// runs on user selection and also when rebinding the DataSource changes the selection.
        /// </summary>
        private void comboBoxEmailAlias_SelectedIndexChanged(object sender, EventArgs e)
        {
            MailConfig config = m_mailMan.GetConfig(comboBoxEmailAlias.Text);

            comboBoxMailServerName.Text = config.m_comboBoxMailServerName;
            mailTextBoxEmailAlias.Text = config.m_mailTextBoxMailServerAlias;
            mailTextBoxAddressToSendFrom.Text = config.m_mailTextBoxMailAddressToSendFrom;
            mailTextBoxUserName.Text = config.m_mailTextBoxUserName;
            mailTextBoxPassword.Text = config.m_mailTextBoxPassword;
            mailTextBoxAddressToSendTo.Text = config.m_mailTextBoxMailAddressToSendTo;
        }

        // FTP control Bar
        private void qccHorizontalFTP_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // Same mode cycle as the mail bar. Any exception is caught and discarded without a
            // message.
            try
            {
                // to isolate the change in control events for the selection, add, edit and save events I am using
                // panel.Enabled controled by the buttons therefore, the assignment check in ITEM activated event.

                qccHorizontalFTP.ClearAllChecked();
                string item = e.Item.ItemName;

                switch (item)
                {
                    case "HList":
                        {
                            qccHorizontalFTP.HList.Checked = true;
                            comboBoxFTPServerAlias.Enabled = true;
                            ftpPanelConfig.Enabled = false;
                        }
                        break;

                    // New FTP entry: blanks the fields with defaults filled in and unlocks the
                    // panel.
                    case "HNew":
                        {
                            qccHorizontalFTP.HNew.Checked = true;
                            comboBoxFTPServerAlias.Enabled = false;
                            ftpPanelConfig.Enabled = true;
                            EmptyFTPData(); // empty the panel to enable new entry
                        }
                        break;

                    case "HRemove":
                        {
                            // Removal is keyed by the combo box text. A non-empty result from
                            // RemoveFTPConfig is shown as the failure reason.
                            string alias = comboBoxFTPServerAlias.Text;
                            string res = m_FTPMan.RemoveFTPConfig(alias);
                            if (res.Length > 0)
                            {
                                MessageBox.Show(this, string.Format("Failed to remove configuration: {0}!. Reason - {1}", alias, res),
                                    "Delete FTP Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                // refresh
                                ReloadFTPConfig();

                                qccHorizontalFTP.HList.Checked = true;
                                comboBoxFTPServerAlias.Enabled = true;
                                ftpPanelConfig.Enabled = false;
                            }
                        }
                        break;

                    case "HEdit":
                        {
                            qccHorizontalFTP.HEdit.Checked = true;
                            comboBoxFTPServerAlias.Enabled = false;
                            ftpPanelConfig.Enabled = true;
                        }
                        break;

                    case "HSave":
                        {
                            // Unlike the mail branch, the FTPConfig is filled before validation.
                            // It is only passed on when VerifyNewFTPConfiguration returns an empty
                            // string.
                            FTPConfig configuration = new FTPConfig();
                            configuration.m_textBoxFTPServerName = textBoxFTPServerName.Text;
                            configuration.m_textBoxFTPServerAlias = textBoxFTPServerAlias.Text;
                            configuration.m_PASV = PASV.Checked;
                            configuration.m_FTPPortNumber = FTPPortNumber.Text;
                            // Stored as "FTP" when the FTP radio is checked and "SFTP" otherwise.
                            // Validation separately rejects a checked SFTP radio.
                            configuration.m_FTPTYpe = (radioButtonFTP.Checked) ? "FTP" : "SFTP";
                            configuration.m_textBoxFTPRemoteDir = textBoxFTPRemoteDir.Text;
                            configuration.m_textBoxUserName = textBoxUserName.Text;
                            configuration.m_textBoxPassword = textBoxPassword.Text;
                            configuration.m_textBoxTimeout = textBoxTimeout.Text;

                            string msg = VerifyNewFTPConfiguration();

                            if (msg.Length > 0) // entered data not valid
                            {
                                MessageBox.Show(this, "The FTP Dayta entered is not Valid:\n " + msg,
                                        "FTP Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                qccHorizontalFTP.HEdit.Checked = true;
                                comboBoxFTPServerAlias.Enabled = false;
                                ftpPanelConfig.Enabled = true;
                            }
                            else // all required data present
                            {
                                // An empty result means the entry was stored. Otherwise the text
                                // is shown and the panel stays editable.
                                string res = m_FTPMan.AddNewFTPConfig(configuration);

                                if (res.Length > 0)
                                {
                                    MessageBox.Show(this, "The FTP Data entered couldn't be saved\n: " + res,
                                        "FTP Add Config Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    qccHorizontalFTP.HEdit.Checked = true;
                                    comboBoxFTPServerAlias.Enabled = false;
                                    ftpPanelConfig.Enabled = true;
                                }
                                else
                                {
                                    // Fields are cleared before the success message, so the alias
                                    // shown comes from configuration.
                                    EmptyFTPData(); // empty the panel to enable new entry

                                    MessageBox.Show(this, string.Format("The FTP Data for '{0}' saved succeseully! ", configuration.m_textBoxFTPServerAlias),
                                        "Add Add Config", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    ReloadFTPConfig(); // refresh
                                    comboBoxFTPServerAlias.SelectedIndex = comboBoxFTPServerAlias.SelectedIndex;
                                }
                            }
                        }
                        break;
                }

            }
            catch (Exception /* exc */)
            {
            }

        }

        /// <summary>
        /// Rebinds the FTP alias list to FTPMan's current keys, replacing all items.
        /// </summary>
        private void ReloadFTPConfig()
        {
            comboBoxFTPServerAlias.DataSource = m_FTPMan.GetConfigKeys();
        }

        /// <summary>
        /// Resets the fields for a new FTP entry: blank text, port "21", PASV on and FTP type.
        /// textBoxTimeout keeps its previous value.
        /// </summary>
        private void EmptyFTPData()
        {
            comboBoxFTPServerAlias.Text = string.Empty;
            textBoxFTPServerName.Text = string.Empty;
            textBoxFTPServerAlias.Text = string.Empty;
            FTPPortNumber.Text = "21";
            PASV.Checked = true;
            radioButtonFTP.Checked = true;
            textBoxFTPRemoteDir.Text = string.Empty;
            textBoxUserName.Text = string.Empty;
            textBoxPassword.Text = string.Empty;
        }

        //  - it may be that not all entered data are enumerated, I hope the entireset shows up.
        private string VerifyNewFTPConfiguration()
        {
            // Every field must be non-empty, but port and timeout are not parsed as numbers. A
            // checked SFTP radio always adds a message. Example: right after EmptyFTPData with an
            // empty timeout, server name, alias, remote dir, user name, password and timeout give
            // six lines, while port "21" passes.
            string msg = string.Empty;

            if (textBoxFTPServerName.Text.Length <= 0)
            {
                msg += "FTPServerName is undefined. \n";
            }

            if (textBoxFTPServerAlias.Text.Length <= 0)
            {
                msg += "FTPServerAlias is undefined. \n";
            }

            if (textBoxFTPRemoteDir.Text.Length <= 0)
            {
                msg += "FTPRemoteDir is undefined. \n";
            }

            if (textBoxUserName.Text.Length <= 0)
            {
                msg += "UserName is undefined. \n";
            }

            if (textBoxPassword.Text.Length <= 0)
            {
                msg += "Password is undefined. \n";
            }

            if (textBoxTimeout.Text.Length <= 0)
            {
                msg += "Timeout value is undefined. \n";
            }

            if (FTPPortNumber.Text.Length <= 0)
            {
                msg += "FTP PortNumber is undefined. \n";
            }

            // Blocks saving an entry that has SFTP selected.
            if (radioButtonSFTP.Checked)
            {
                msg += "Sorry SFTP is not YET supported. Please select FTP. \n";
            }

            return msg;
        }

        /// <summary>
        /// Fills the panel from the entry matching the displayed alias and writes that entry's
        /// alias back as the combo box text. The FTP radio is checked only when the stored type is
        /// exactly "FTP".
        /// </summary>
        private void comboBoxFTPAlias_SelectedIndexChanged(object sender, EventArgs e)
        {
            FTPConfig config = m_FTPMan.GetConfig(comboBoxFTPServerAlias.Text);

            comboBoxFTPServerAlias.Text = config.m_textBoxFTPServerAlias;
            textBoxFTPServerName.Text = config.m_textBoxFTPServerName;
            textBoxFTPServerAlias.Text = config.m_textBoxFTPServerAlias;
            FTPPortNumber.Text = config.m_FTPPortNumber;
            PASV.Checked = (config.m_PASV) ? true : false;
            radioButtonFTP.Checked = (config.m_FTPTYpe == "FTP") ? true : false;
            textBoxFTPRemoteDir.Text = config.m_textBoxFTPRemoteDir;
            textBoxUserName.Text = config.m_textBoxUserName;
            textBoxPassword.Text = config.m_textBoxPassword;
            textBoxTimeout.Text = config.m_textBoxTimeout;
      
        }

        // aplication page
        private void buttonOpenLogDialog_Click(object sender, EventArgs e)
        {
            // Lets the user pick the log file. Only OK writes the new path to both the setting and
            // the text box. FormClosing later copies the text box back into LogFileAndPath, so
            // typed edits also take effect.
            saveFileDialog.Filter = "Log Files (*.log)|*.log|All files (*.*)|*.*";
            saveFileDialog.Title = "Select file to log to:";
            saveFileDialog.FileName = "";

            // The stored value seeds the dialog's starting location only when one has been set.
            if (Settings.Default.LogFileAndPath.Length > 0)
                saveFileDialog.InitialDirectory = Settings.Default.LogFileAndPath;

            // Cancel leaves both the setting and the text box unchanged.
            if (DialogResult.OK == saveFileDialog.ShowDialog())
            {
                Settings.Default.LogFileAndPath = saveFileDialog.FileName;
                textBoxLogFileANdPath.Text = Settings.Default.LogFileAndPath;
            }
        }

        // tail file page
        private void buttonFontOpen_Click(object sender, EventArgs e)
        {
            // Seeds the shared font dialog with the stored text font and foreground, and the
            // colour dialog with the stored background, so an Apply keeps the current background.
            // The ShowDialog result is ignored: after OK or Cancel the boxes and TextFont take
            // whatever font the dialog holds. If Apply was never pressed, fontDialog_Apply runs
            // once here so the parent and preview still update.
            fontApplied = false;
            fontDialog.FontMustExist = true;
            fontDialog.ShowColor = true;
            fontDialog.ShowApply = true;
            fontDialog.Font = Settings.Default.TextFont;
            fontDialog.Color = Settings.Default.TextForeground;
            colorDialog.Color = Settings.Default.TextBackground;

            fontDialog.ShowDialog(this);            

            textBoxFontName.Text = fontDialog.Font.Name;
            textBoxFontStyle.Text = fontDialog.Font.Style.ToString();
            textBoxFontSize.Text = fontDialog.Font.Size.ToString();

            Settings.Default.TextFont = fontDialog.Font;

            // fontApplied is true only if the user pressed Apply while the dialog was open.
            if (!fontApplied)
                fontDialog_Apply(null, null);
        }

        /// <summary>
        /// Edits the print font with the same dialog instance, seeded from PrintFont. The result is
        /// ignored, so the dialog's current font is always stored. Because the dialog is shared,
        /// pressing Apply here raises fontDialog_Apply as well.
        /// </summary>
        private void buttonPrintFontOpen_Click(object sender, EventArgs e)
        {
            fontDialog.FontMustExist = true;
            fontDialog.ShowApply = true;
            fontDialog.Font = Settings.Default.PrintFont;
            fontDialog.ShowDialog(this);

            printBoxFontName.Text = fontDialog.Font.Name;
            printBoxFontStyle.Text = fontDialog.Font.Style.ToString();
            printBoxFontSize.Text = fontDialog.Font.Size.ToString();

            Settings.Default.PrintFont = fontDialog.Font;
        }

        /// <summary>
        /// Pushes the dialog's font and colour to every text view through the parent. It then
        /// updates the read-only boxes and the preview, and stores font, foreground and the colour
        /// dialog's background. It is also called with null arguments from buttonFontOpen_Click, so
        /// it must not use sender or e.
        /// </summary>
        private void fontDialog_Apply(object sender, EventArgs e)
        {
            m_parent.ChangeAllTextFont(fontDialog.Font, fontDialog.Color);

            textBoxFontName.Text = fontDialog.Font.Name;
            textBoxFontStyle.Text = fontDialog.Font.Style.ToString();
            textBoxFontSize.Text = fontDialog.Font.Size.ToString();

            this.textBoxExample.Font = fontDialog.Font;
            this.textBoxExample.ForeColor = fontDialog.Color;
            this.textBoxExample.BackColor = colorDialog.Color;

            Settings.Default.TextFont = fontDialog.Font;
            Settings.Default.TextForeground = fontDialog.Color;
            Settings.Default.TextBackground = colorDialog.Color;

            fontApplied = true;
        }

        /// <summary>
        /// The dialog result is ignored. After Cancel, colorDialog.Color keeps its last value,
        /// which is then stored, shown and sent to the parent again.
        /// </summary>
        private void buttonColorOpen_Click(object sender, EventArgs e)
        {
            this.colorDialog.ShowDialog();

            Settings.Default.TextBackground = colorDialog.Color;
            this.textBoxExample.BackColor = colorDialog.Color;

            m_parent.ChangeAllTextColor(colorDialog.Color);
        }

        #endregion

        #region --- Form events ---

        /// <summary>
        /// Copies the stored application and tail-file settings into the controls. The mail and FTP
        /// alias lists are not loaded here; they are bound when those pages are opened.
        /// </summary>
        private void FormConfig_Load(object sender, EventArgs e)
        {
            // Application config
            textBoxLogFileANdPath.Text = Settings.Default.LogFileAndPath;
            comboBoxLogTo.Text = Properties.Settings.Default.LogTo;
            comboBoxLogLevel.Text = Properties.Settings.Default.LogLevel;

            // text file
            Font font = Properties.Settings.Default.TextFont;
            // Only name, style and size are shown. The boxes are read-only and change only through
            // the font dialogs.
            textBoxFontName.Text = font.Name;
            textBoxFontStyle.Text = font.Style.ToString();
            textBoxFontSize.Text = font.Size.ToString();

            Font pFont = Properties.Settings.Default.PrintFont;
            printBoxFontName.Text = pFont.Name;
            printBoxFontStyle.Text = pFont.Style.ToString();
            printBoxFontSize.Text = pFont.Size.ToString();

            textBoxMaxDuplicateNumber.Text = Settings.Default.MaximumNumberOfDuplicates.ToString();
            comboBoxDuplicateWill.Text = Settings.Default.DuplicateWill;
            comboBoxDefaultSaveAs.Text = Settings.Default.DefaultSaveAsType;
            checkBoxOpenAfterDuplicate.Checked = Settings.Default.OpenAfterDuplicate;
            textBoxMaxRecentDocuments.Text = Settings.Default.RecentDocumentsNumber.ToString();
            textBoxMaxDuplicateNumber.Text = Properties.Settings.Default.MaximumNumberOfDuplicates.ToString();
        }

        private void FormConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The parent refreshes its send data before anything else, then MailMan is asked to
            // persist the mail entries.
            m_parent.UpdateDynamicSendData();

            // save the mail configurations
            m_mailMan.SaveConfigurations();

            #region Save configuration data

            // application
            Properties.Settings.Default.LogTo = comboBoxLogTo.Text;
            Properties.Settings.Default.LogLevel = comboBoxLogLevel.Text;
            Properties.Settings.Default.LogFileAndPath = textBoxLogFileANdPath.Text;
            // The logger is reconfigured at once, so the new level and path apply without a
            // restart.
            Logger.Instance.SetLogLevel(comboBoxLogLevel.Text);
            Logger.Instance.SetFilePath(textBoxLogFileANdPath.Text);

            // text file
            int value;
            int yalue = 0;
            // A value that does not parse leaves the stored setting unchanged. For example, "abc"
            // or "" keeps the previous maximum, while "-3" is accepted as -3.
            if (Int32.TryParse(textBoxMaxDuplicateNumber.Text, out value))
            {
                Properties.Settings.Default.MaximumNumberOfDuplicates = value;
            }

            Properties.Settings.Default.DuplicateWill = comboBoxDuplicateWill.Text;
            Properties.Settings.Default.DefaultSaveAsType = comboBoxDefaultSaveAs.Text;
            Properties.Settings.Default.OpenAfterDuplicate = checkBoxOpenAfterDuplicate.Checked;

            // Same rule for the recent-documents count: the setting changes only when the text
            // parses as an int.
            if (Int32.TryParse(textBoxMaxRecentDocuments.Text, out yalue))
            {
                Properties.Settings.Default.RecentDocumentsNumber = yalue;
            }

            if (Int32.TryParse(textBoxMaxDuplicateNumber.Text, out value))
            {
                Properties.Settings.Default.MaximumNumberOfDuplicates = value;
            }

            #endregion
        }

        /// <summary>
        /// Close raises FormClosing, which writes the settings back. Dispose then releases the form
        /// and its controls.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }

        // Dragable Form (from CodePlex:  DragableForm)
        private void FormConfig_MouseDown(object sender, MouseEventArgs e)
        {
            // Starts a drag and records where the cursor is inside the control that was pressed.
            m_dragging = true;
            m_offset = new Point(e.X, e.Y);
        }

        private void FormConfig_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_dragging)
            {
                Point temp = this.PointToScreen(e.Location);
                // The new Location is the cursor's screen point minus the press offset. Example:
                // offset (40,10) and a screen point of (500,300) give Location (460,290).
                this.Location = new Point(temp.X - m_offset.X, temp.Y - m_offset.Y);
            }
        }

        /// <summary>
        /// Ends the drag, so later mouse moves no longer move the window.
        /// </summary>
        private void FormConfig_MouseUp(object sender, MouseEventArgs e)
        {
            m_dragging = false;
        }

        /// <summary>
        /// The title labels forward their mouse events so they act as drag handles. Press and move
        /// positions are both label-relative, which keeps the subtraction consistent.
        /// </summary>
        private void labelName_MouseDown(object sender, MouseEventArgs e)
        {
            this.FormConfig_MouseDown(sender, e);
        }

        private void labelName_MouseMove(object sender, MouseEventArgs e)
        {
            this.FormConfig_MouseMove(sender, e);
        }

        private void labelName_MouseUp(object sender, MouseEventArgs e)
        {
            this.FormConfig_MouseUp(sender, e);
        }

        /// <summary>
        /// Same forwarding for the second title label, so a drag can start on either label or on
        /// the form.
        /// </summary>
        private void labelText_MouseDown(object sender, MouseEventArgs e)
        {
            this.FormConfig_MouseDown(sender, e);
        }

        private void labelText_MouseMove(object sender, MouseEventArgs e)
        {
            this.FormConfig_MouseMove(sender, e);
        }

        private void labelText_MouseUp(object sender, MouseEventArgs e)
        {
            this.FormConfig_MouseUp(sender, e);
        }

        private void trackBarOpacity_Scroll(object sender, EventArgs e)
        {
        }

        #endregion

    }
}
