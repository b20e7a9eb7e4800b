/*
 * Hosts one tab per opened file, each tab page's Tag holding a OneFile that pairs the file with
 * its RichTextBox, and routes ribbon, context-menu, keyboard and drag-drop commands to the file
 * held in m_activeOneFile. Files arrive through the open dialog, dropped file lists or the
 * duplicate command; each is loaded, given a new tab, registered with a DocsMan when one is
 * passed, and handed to the FilesWatcher. UpdateRead appends newly read text through UpdateText
 * and UpdateRemoved drops the file's tab; both reach the controls on the UI thread through Invoke.
 * Removing a tab does not raise Selecting, so the closing paths call SelectShownTab to make the
 * shown tab active again or to stop watching when none is left. The status bar panels and the
 * ribbon's font boxes and Tail toggle are refreshed from the active file when it changes.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Reflection;
using System.Resources;
using System.IO;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using WinTailMulti.Dialogs.Print;
using WinTailMulti.Utils;
using WinTailMulti.Dialogs;
using WinTailMulti.ConfigItems;
using WinTailMulti.ListManagers;

namespace WinTailMulti
{
	/// <summary>
	/// Description of MainFormTail.
	/// </summary>
	public class MainFormTail : QRibbonForm
	{
		/// <summary>
		/// Signature that UpdateText wraps itself in, so that Invoke can run it again on the thread
		/// that owns the text box.
		/// </summary>
		private delegate void SetTextCallback(string text);
		
        /// <summary>
        /// Owns the two context menus created with it; Dispose(bool) releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        // Other clipboard
        private Qios.DevSuite.Components.Ribbon.QRibbonItemGroup qrgClipboardOther;
        private Qios.DevSuite.Components.Ribbon.QRibbonItem qriCut;
        private Qios.DevSuite.Components.Ribbon.QRibbonItem qriCopy;
        private Qios.DevSuite.Components.Ribbon.QRibbonItem qriFormatPainter;
        #region Collection of useful members

        /// <summary>
        /// Set to multi-select in InitializeComponent, so OpenFile reads FileNames; OpenFile and
        /// OpenOneFile copy its InitialDirectory into the LastFolderPath setting.
        /// </summary>
        private OpenFileDialog openFileDialog;
        /// <summary>
        /// Each tab page carries its OneFile in Tag and the full file path as Name and Text; the
        /// loops that close tabs cast every Tag to OneFile.
        /// </summary>
        private TabControl tabControlFiles;
        /// <summary>
        /// Shared by every file's text box; InitialiseNewTextBox points each new box at it.
        /// </summary>
        private ContextMenuStrip contextMenuText;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem redoToolStripMenuItem;
        private QCompositeMenuItem qCompositeMenuItem20;
        private QCompositeMenuItem qCompositeMenuItem21;
        private SaveFileDialog saveFileDialog;
        private ToolStripMenuItem bookmarkToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ContextMenuStrip contextMenuStripTab;
        private ToolStripMenuItem toolStripTabClose;
        private ToolStripMenuItem toolStripTabDuplicate;
        private ToolStripMenuItem toolStripTabCopyAll;
        private ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Its drop-down is cleared and rebuilt by AddDynamicFilters, one entry per filter config
        /// followed by Manage and Clear.
        /// </summary>
        private ToolStripMenuItem toolStripFilter;
        private ToolStripMenuItem toolStripTabSearch;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem thisFileToolStripMenuItem;
        private ToolStripMenuItem filesAtRightToolStripMenuItem;
        private ToolStripMenuItem filesAtLeftToolStripMenuItem;
        private ToolStripMenuItem allButThisToolStripMenuItem;
        private ToolStripMenuItem infoToolStripMenuItem;
        private ToolStripMenuItem addFilterToolStripMenuItem;
        private QRibbonLaunchBar qRibbonLaunchBar;
        private QRibbonItem qRibbonItem25;
        private QRibbonItem qRibbonItem26;
        private QRibbonItem qRibbonItem27;
        private QRibbonItem qRibbonItem28;
        private QRibbonItem qRibbonItem29;
        private QRibbonItem qRibbonItem30;
        private QCompositeMenuItem qCompositeMenuItem140;
        private QCompositeMenuItem qCompositeMenuItem141;
        private QCompositeMenuItem qCompositeMenuItem142;
        private QRibbonItem qRibbonItem31;
        private QRibbonCaption qRibbonCaption2;
        private QRibbonApplicationButton qRibbonApplicationButton;
        private QRibbon qMainRibbon;
        private QRibbonPage qrpHome;
        private QRibbonPanel qrpClipboard;
        private QRibbonItem qRibbonPaste;
        private QCompositeMenuItem qcmiPaste;
        private QCompositeMenuItem qcmiPasteSpecial;
        private QCompositeSeparator qcsPaste01;
        private QCompositeMenuItem qcmiPasteCustom;
        private QCompositeMenuItem qcmiPasteCustom01;
        private QCompositeMenuItem qcmiPasteCustom02;
        private QCompositeMenuItem qCompositeMenuItem1;
        private QCompositeMenuItem qCompositeMenuItem2;
        private QCompositeMenuItem qCompositeMenuItem15;
        private QCompositeMenuItem qCompositeMenuItem16;
        private QCompositeMenuItem qCompositeMenuItem17;
        private QCompositeMenuItem qCompositeMenuItem18;
        private QCompositeMenuItem qCompositeMenuItem19;
        private QCompositeMenuItem qCompositeMenuItem3;
        private QCompositeMenuItem qCompositeMenuItem5;
        private QCompositeMenuItem qCompositeMenuItem4;
        private QCompositeMenuItem qCompositeMenuItem6;
        private QCompositeMenuItem qCompositeMenuItem7;
        private QCompositeMenuItem qCompositeMenuItem10;
        private QCompositeMenuItem qCompositeMenuItem8;
        private QCompositeMenuItem qCompositeMenuItem9;
        private QCompositeMenuItem qCompositeMenuItem11;
        private QCompositeMenuItem qCompositeMenuItem14;
        private QCompositeMenuItem qCompositeMenuItem12;
        private QCompositeMenuItem qCompositeMenuItem13;
        private QRibbonItemGroup qRibbonItemGroup1;
        private QRibbonItem qRibbonCut;
        private QRibbonItem qRibbonCopy;
        private QRibbonPanel qrpFont;
        private QRibbonItemGroup qrigFont1;
        /// <summary>
        /// Drop-down of installed families filled by LoadFontList, set to the active file's family
        /// whenever a tab is opened or selected.
        /// </summary>
        private QRibbonInputBoxItem qriibFontFamily;
        /// <summary>
        /// Drop-down of whole sizes 8 to 15 from LoadFontList; the change handlers parse its text
        /// as an integer.
        /// </summary>
        private QRibbonInputBoxItem qriibFontSize;
        private QRibbonItemBar qribFontSizes;
        private QRibbonItem qriFontIncrease;
        private QRibbonItem qriFontDecrease;
        private QRibbonItemGroup qrigFont2;
        private QRibbonItemBar qribFontStyle;
        private QRibbonItem qriBold;
        private QRibbonItem qriItalic;
        private QRibbonItem qriUnderline;
        private QRibbonItem qriSubscript;
        private QRibbonItem qriSuperscript;
        private QRibbonItem qriChangeCase;
        private QRibbonItemBar qribFontColor;
        private QRibbonItem qriTextHighlightColor;
        private QCompositeMenuItem qcmiHighLight1;
        private QRibbonItem qriTextColor;
        private QCompositeMenuItem qcmiTextColor1;
        private QRibbonPanel qrpEditing;
        private QRibbonItem qriFind;
        private QRibbonItemGroup qrgEditing;
        private QRibbonItem qriReplace;
        private QRibbonItem qriGoTo;
        /// <summary>
        /// Checked mirrors the active file's ScrollToTheEnd; it is copied from the file on open and
        /// on tab selection, and back to the file when toggled.
        /// </summary>
        private QRibbonItem qriTail;
        private QRibbonPage qrpFilters;
        private QRibbonPage qrpFTPTargets;
        private QRibbonPage qrpMailTargets;
        private QRibbonPage qrpMailings;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// Holds the name, size, line and date panels, written by the PanelSet methods.
        /// </summary>
        private QStatusBar qsbStatusBar;
        private QStatusBarPanelControlContainer qspFileName;
        private QStatusBarPanel qspFileSize;
        private QStatusBarPanel qspDate;
        private QStatusBarPanel qspCurrentLine;
        private ToolStripMenuItem clearFilterToolStripMenuItem;
        private QRibbonItem qRibClearFormatting;
        #endregion
        
        /// <summary>
        /// True from a mouse press on the form's own surface until release; MouseMove moves the
        /// window only while it is set.
        /// </summary>
        private bool m_dragging = false;
        /// <summary>
        /// Press point in client coordinates, kept so the grabbed spot stays under the cursor while
        /// the window moves.
        /// </summary>
        private System.Drawing.Point m_offset;
        
        private InstalledFontCollection m_fonts; // List of fonts installed in this pc
        
        /// <summary>
        /// The file the commands act on; null before any file opens and after the tab holding it is
        /// closed, set when a file opens and by the Selecting handler.
        /// </summary>
        private OneFile m_activeOneFile;
        /// <summary>
        /// Created with this form; each opened path is passed to StartWatching, and StopWatching
        /// runs once the last tab is gone.
        /// </summary>
        private FilesWatcher m_watcher;
        /// <summary>
        /// Created with this form in the constructor and exposed through Processor.
        /// </summary>
        private FileProcessor m_processor;

		/// <summary>
		/// With disposing true, the component container and the context menus it owns are released
		/// before the base form disposes itself.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
		}
        
        /// <summary>
        /// Builds the ribbon pages, panels and items, the tab control, both context menus and the
        /// status bar, and wires their events; BeginInit and SuspendLayout at the start and EndInit
        /// and ResumeLayout at the end let the controls lay out once. The constructor calls it
        /// before touching any of these fields.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFormTail));
			this.qRibbonLaunchBar = new Qios.DevSuite.Components.Ribbon.QRibbonLaunchBar();
			this.qRibbonItem25 = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qRibbonItem26 = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qRibbonItem27 = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qRibbonItem28 = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qRibbonItem29 = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qRibbonItem30 = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qCompositeMenuItem140 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem141 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem142 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qRibbonItem31 = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qrgClipboardOther = new Qios.DevSuite.Components.Ribbon.QRibbonItemGroup();
			this.qriCut = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qriCopy = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qriFormatPainter = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.tabControlFiles = new System.Windows.Forms.TabControl();
			this.contextMenuStripTab = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripTabClose = new System.Windows.Forms.ToolStripMenuItem();
			this.thisFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.filesAtRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.filesAtLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.allButThisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripTabDuplicate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripTabCopyAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripTabSearch = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripFilter = new System.Windows.Forms.ToolStripMenuItem();
			this.addFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuText = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.bookmarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.qCompositeMenuItem20 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem21 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.qRibbonCaption2 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
			this.qRibbonApplicationButton = new Qios.DevSuite.Components.Ribbon.QRibbonApplicationButton();
			this.qMainRibbon = new Qios.DevSuite.Components.Ribbon.QRibbon();
			this.qrpHome = new Qios.DevSuite.Components.Ribbon.QRibbonPage();
			this.qrpClipboard = new Qios.DevSuite.Components.Ribbon.QRibbonPanel();
			this.qRibbonPaste = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qcmiPaste = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qcmiPasteSpecial = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qcsPaste01 = new Qios.DevSuite.Components.QCompositeSeparator();
			this.qcmiPasteCustom = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qcmiPasteCustom01 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qcmiPasteCustom02 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem1 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem2 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem15 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem16 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem17 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem18 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem19 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem3 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem5 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem4 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem6 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem7 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem10 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem8 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem9 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem11 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem14 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem12 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qCompositeMenuItem13 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qRibbonItemGroup1 = new Qios.DevSuite.Components.Ribbon.QRibbonItemGroup();
			this.qRibbonCut = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qRibbonCopy = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qrpFont = new Qios.DevSuite.Components.Ribbon.QRibbonPanel();
			this.qrigFont1 = new Qios.DevSuite.Components.Ribbon.QRibbonItemGroup();
			this.qriibFontFamily = new Qios.DevSuite.Components.Ribbon.QRibbonInputBoxItem();
			this.qriibFontSize = new Qios.DevSuite.Components.Ribbon.QRibbonInputBoxItem();
			this.qribFontSizes = new Qios.DevSuite.Components.Ribbon.QRibbonItemBar();
			this.qriFontIncrease = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qriFontDecrease = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qrigFont2 = new Qios.DevSuite.Components.Ribbon.QRibbonItemGroup();
			this.qribFontStyle = new Qios.DevSuite.Components.Ribbon.QRibbonItemBar();
			this.qriBold = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qriItalic = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qriUnderline = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qriSubscript = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qriSuperscript = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qriChangeCase = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qribFontColor = new Qios.DevSuite.Components.Ribbon.QRibbonItemBar();
			this.qriTextHighlightColor = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qcmiHighLight1 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qriTextColor = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qcmiTextColor1 = new Qios.DevSuite.Components.QCompositeMenuItem();
			this.qRibClearFormatting = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qrpEditing = new Qios.DevSuite.Components.Ribbon.QRibbonPanel();
			this.qriFind = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qrgEditing = new Qios.DevSuite.Components.Ribbon.QRibbonItemGroup();
			this.qriReplace = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qriGoTo = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qriTail = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
			this.qrpFilters = new Qios.DevSuite.Components.Ribbon.QRibbonPage();
			this.qrpFTPTargets = new Qios.DevSuite.Components.Ribbon.QRibbonPage();
			this.qrpMailTargets = new Qios.DevSuite.Components.Ribbon.QRibbonPage();
			this.qrpMailings = new Qios.DevSuite.Components.Ribbon.QRibbonPage();
			this.qsbStatusBar = new Qios.DevSuite.Components.QStatusBar();
			this.qspFileName = new Qios.DevSuite.Components.QStatusBarPanelControlContainer();
			this.qspFileSize = new Qios.DevSuite.Components.QStatusBarPanel();
			this.qspCurrentLine = new Qios.DevSuite.Components.QStatusBarPanel();
			this.qspDate = new Qios.DevSuite.Components.QStatusBarPanel();
			this.contextMenuStripTab.SuspendLayout();
			this.contextMenuText.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qMainRibbon)).BeginInit();
			this.qMainRibbon.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.qrpHome)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qrpFilters)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qrpFTPTargets)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qrpMailTargets)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qrpMailings)).BeginInit();
			this.SuspendLayout();
			// 
			// qRibbonLaunchBar
			// 
			this.qRibbonLaunchBar.ColorScheme.RibbonLaunchBarBackground1.SetColor("Default", System.Drawing.Color.Transparent, false);
			this.qRibbonLaunchBar.ColorScheme.RibbonLaunchBarBackground1.SetColor("LunaBlue", System.Drawing.Color.Transparent, false);
			this.qRibbonLaunchBar.ColorScheme.RibbonLaunchBarBackground1.SetColor("LunaOlive", System.Drawing.Color.Transparent, false);
			this.qRibbonLaunchBar.ColorScheme.RibbonLaunchBarBackground1.SetColor("LunaSilver", System.Drawing.Color.Transparent, false);
			this.qRibbonLaunchBar.Items.Add(this.qRibbonItem25);
			this.qRibbonLaunchBar.Items.Add(this.qRibbonItem26);
			this.qRibbonLaunchBar.Items.Add(this.qRibbonItem27);
			this.qRibbonLaunchBar.Items.Add(this.qRibbonItem28);
			this.qRibbonLaunchBar.Items.Add(this.qRibbonItem29);
			this.qRibbonLaunchBar.Items.Add(this.qRibbonItem30);
			this.qRibbonLaunchBar.Items.Add(this.qRibbonItem31);
			// 
			// qRibbonItem25
			// 
			this.qRibbonItem25.HotkeyText = "00";
			this.qRibbonItem25.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibbonItem25.Icon")));
			this.qRibbonItem25.Title = "";
			// 
			// qRibbonItem26
			// 
			this.qRibbonItem26.HotkeyText = "01";
			this.qRibbonItem26.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibbonItem26.Icon")));
			// 
			// qRibbonItem27
			// 
			this.qRibbonItem27.HotkeyText = "02";
			this.qRibbonItem27.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibbonItem27.Icon")));
			// 
			// qRibbonItem28
			// 
			this.qRibbonItem28.HotkeyText = "03";
			this.qRibbonItem28.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibbonItem28.Icon")));
			this.qRibbonItem28.Title = "";
			// 
			// qRibbonItem29
			// 
			this.qRibbonItem29.HotkeyText = "04";
			this.qRibbonItem29.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibbonItem29.Icon")));
			this.qRibbonItem29.Title = "";
			// 
			// qRibbonItem30
			// 
			this.qRibbonItem30.ChildItems.Add(this.qCompositeMenuItem140);
			this.qRibbonItem30.ChildItems.Add(this.qCompositeMenuItem141);
			this.qRibbonItem30.ChildItems.Add(this.qCompositeMenuItem142);
			this.qRibbonItem30.Configuration.DropDownSeparated = true;
			this.qRibbonItem30.HotkeyText = "05";
			this.qRibbonItem30.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibbonItem30.Icon")));
			// 
			// qCompositeMenuItem140
			// 
			this.qCompositeMenuItem140.HotkeyText = "P";
			this.qCompositeMenuItem140.Title = "&Paste1";
			// 
			// qCompositeMenuItem141
			// 
			this.qCompositeMenuItem141.HotkeyText = "A";
			this.qCompositeMenuItem141.Title = "P&aste2";
			// 
			// qCompositeMenuItem142
			// 
			this.qCompositeMenuItem142.HotkeyText = "3";
			this.qCompositeMenuItem142.Title = "Paste&3";
			// 
			// qRibbonItem31
			// 
			this.qRibbonItem31.HotkeyText = "06";
			this.qRibbonItem31.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibbonItem31.Icon")));
			// 
			// qrgClipboardOther
			// 
			this.qrgClipboardOther.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
			this.qrgClipboardOther.ItemName = "ClipboardOther";
			this.qrgClipboardOther.Items.Add(this.qriCut);
			this.qrgClipboardOther.Items.Add(this.qriCopy);
			this.qrgClipboardOther.Items.Add(this.qriFormatPainter);
			// 
			// qriCut
			// 
			this.qriCut.HotkeyText = "X";
			this.qriCut.Icon = ((System.Drawing.Icon)(resources.GetObject("qriCut.Icon")));
			this.qriCut.ItemName = "Cut";
			this.qriCut.Title = "Cut";
			// 
			// qriCopy
			// 
			this.qriCopy.HotkeyText = "C";
			this.qriCopy.Icon = ((System.Drawing.Icon)(resources.GetObject("qriCopy.Icon")));
			this.qriCopy.ItemName = "Copy";
			this.qriCopy.Title = "Copy";
			// 
			// qriFormatPainter
			// 
			this.qriFormatPainter.HotkeyText = "FP";
			this.qriFormatPainter.Icon = ((System.Drawing.Icon)(resources.GetObject("qriFormatPainter.Icon")));
			this.qriFormatPainter.ItemName = "FormatPainter";
			this.qriFormatPainter.Title = "Format Painter";
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = "openFileDialog";
			this.openFileDialog.Multiselect = true;
			this.openFileDialog.Title = "Open an existing file.";
			// 
			// tabControlFiles
			// 
			this.tabControlFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControlFiles.ContextMenuStrip = this.contextMenuStripTab;
			this.tabControlFiles.Location = new System.Drawing.Point(2, 170);
			this.tabControlFiles.Name = "tabControlFiles";
			this.tabControlFiles.SelectedIndex = 0;
			this.tabControlFiles.Size = new System.Drawing.Size(748, 319);
			this.tabControlFiles.TabIndex = 6;
			this.tabControlFiles.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControlFiles_Selecting);
			this.tabControlFiles.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tabControlFiles_MouseUp);
			// 
			// contextMenuStripTab
			// 
			this.contextMenuStripTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTabClose,
            this.toolStripTabDuplicate,
            this.toolStripTabCopyAll,
            this.toolStripSeparator3,
            this.toolStripTabSearch,
            this.toolStripFilter,
            this.toolStripSeparator4,
            this.infoToolStripMenuItem});
			this.contextMenuStripTab.Name = "contextMenuStripNew";
			this.contextMenuStripTab.Size = new System.Drawing.Size(145, 148);
			this.contextMenuStripTab.Text = "File Utils";
			// 
			// toolStripTabClose
			// 
			this.toolStripTabClose.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.thisFileToolStripMenuItem,
            this.filesAtRightToolStripMenuItem,
            this.filesAtLeftToolStripMenuItem,
            this.allButThisToolStripMenuItem});
			this.toolStripTabClose.Image = global::WinTailMulti.Properties.Resources.button_cancel;
			this.toolStripTabClose.Name = "toolStripTabClose";
			this.toolStripTabClose.Size = new System.Drawing.Size(144, 22);
			this.toolStripTabClose.Text = "Close";
			this.toolStripTabClose.Click += new System.EventHandler(this.toolStripTabClose_Click);
			// 
			// thisFileToolStripMenuItem
			// 
			this.thisFileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("thisFileToolStripMenuItem.Image")));
			this.thisFileToolStripMenuItem.Name = "thisFileToolStripMenuItem";
			this.thisFileToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.thisFileToolStripMenuItem.Text = "This file";
			this.thisFileToolStripMenuItem.Click += new System.EventHandler(this.thisFileToolStripMenuItem_Click);
			// 
			// filesAtRightToolStripMenuItem
			// 
			this.filesAtRightToolStripMenuItem.Image = global::WinTailMulti.Properties.Resources.LightGrey_Arrow1_Right;
			this.filesAtRightToolStripMenuItem.Name = "filesAtRightToolStripMenuItem";
			this.filesAtRightToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.filesAtRightToolStripMenuItem.Text = "Files at right";
			this.filesAtRightToolStripMenuItem.Click += new System.EventHandler(this.filesAtRightToolStripMenuItem_Click);
			// 
			// filesAtLeftToolStripMenuItem
			// 
			this.filesAtLeftToolStripMenuItem.Image = global::WinTailMulti.Properties.Resources.LightGrey_Arrow1_Left;
			this.filesAtLeftToolStripMenuItem.Name = "filesAtLeftToolStripMenuItem";
			this.filesAtLeftToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.filesAtLeftToolStripMenuItem.Text = "Files at left";
			this.filesAtLeftToolStripMenuItem.Click += new System.EventHandler(this.filesAtLeftToolStripMenuItem_Click);
			// 
			// allButThisToolStripMenuItem
			// 
			this.allButThisToolStripMenuItem.Image = global::WinTailMulti.Properties.Resources.LightGrey_Lock;
			this.allButThisToolStripMenuItem.Name = "allButThisToolStripMenuItem";
			this.allButThisToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.allButThisToolStripMenuItem.Text = "All but this";
			this.allButThisToolStripMenuItem.Click += new System.EventHandler(this.allButThisToolStripMenuItem_Click);
			// 
			// toolStripTabDuplicate
			// 
			this.toolStripTabDuplicate.Image = global::WinTailMulti.Properties.Resources.Copy16;
			this.toolStripTabDuplicate.Name = "toolStripTabDuplicate";
			this.toolStripTabDuplicate.Size = new System.Drawing.Size(144, 22);
			this.toolStripTabDuplicate.Text = "Duplicate";
			this.toolStripTabDuplicate.Click += new System.EventHandler(this.toolStripTabDuplicate_Click);
			// 
			// toolStripTabCopyAll
			// 
			this.toolStripTabCopyAll.Image = global::WinTailMulti.Properties.Resources.Paste16;
			this.toolStripTabCopyAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripTabCopyAll.Name = "toolStripTabCopyAll";
			this.toolStripTabCopyAll.Size = new System.Drawing.Size(144, 22);
			this.toolStripTabCopyAll.Text = "Copy All Text";
			this.toolStripTabCopyAll.Click += new System.EventHandler(this.toolStripTabCopyAll_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(141, 6);
			// 
			// toolStripTabSearch
			// 
			this.toolStripTabSearch.Image = ((System.Drawing.Image)(resources.GetObject("toolStripTabSearch.Image")));
			this.toolStripTabSearch.Name = "toolStripTabSearch";
			this.toolStripTabSearch.Size = new System.Drawing.Size(144, 22);
			this.toolStripTabSearch.Text = "Search";
			this.toolStripTabSearch.Click += new System.EventHandler(this.toolStripTabSearch_Click);
			// 
			// toolStripFilter
			// 
			this.toolStripFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFilterToolStripMenuItem,
            this.clearFilterToolStripMenuItem});
			this.toolStripFilter.Image = global::WinTailMulti.Properties.Resources.Button_OK;
			this.toolStripFilter.Name = "toolStripFilter";
			this.toolStripFilter.Size = new System.Drawing.Size(144, 22);
			this.toolStripFilter.Text = "Text Filters";
			// 
			// addFilterToolStripMenuItem
			// 
			this.addFilterToolStripMenuItem.Image = global::WinTailMulti.Properties.Resources.advancedsettings;
			this.addFilterToolStripMenuItem.Name = "addFilterToolStripMenuItem";
			this.addFilterToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
			this.addFilterToolStripMenuItem.Text = "Manage";
			this.addFilterToolStripMenuItem.Click += new System.EventHandler(this.manageFiltersToolStripMenuItem_Click);
			// 
			// clearFilterToolStripMenuItem
			// 
			this.clearFilterToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("clearFilterToolStripMenuItem.Image")));
			this.clearFilterToolStripMenuItem.Name = "clearFilterToolStripMenuItem";
			this.clearFilterToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
			this.clearFilterToolStripMenuItem.Text = "Clear ";
			this.clearFilterToolStripMenuItem.Click += new System.EventHandler(this.clearFilterToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(141, 6);
			// 
			// infoToolStripMenuItem
			// 
			this.infoToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("infoToolStripMenuItem.Image")));
			this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
			this.infoToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
			this.infoToolStripMenuItem.Text = "Info";
			this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
			// 
			// contextMenuText
			// 
			this.contextMenuText.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.toolStripSeparator1,
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.selectAllToolStripMenuItem,
            this.toolStripSeparator5,
            this.bookmarkToolStripMenuItem});
			this.contextMenuText.Name = "contextMenuStripNew";
			this.contextMenuText.Size = new System.Drawing.Size(129, 170);
			// 
			// cutToolStripMenuItem
			// 
			this.cutToolStripMenuItem.Image = global::WinTailMulti.Properties.Resources.Cut16;
			this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
			this.cutToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
			this.cutToolStripMenuItem.Text = "Cut";
			this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Image = global::WinTailMulti.Properties.Resources.Copy16;
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
			this.copyToolStripMenuItem.Text = "Copy";
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
			// 
			// pasteToolStripMenuItem
			// 
			this.pasteToolStripMenuItem.Image = global::WinTailMulti.Properties.Resources.Paste16;
			this.pasteToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
			this.pasteToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
			this.pasteToolStripMenuItem.Text = "Paste";
			this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(125, 6);
			// 
			// undoToolStripMenuItem
			// 
			this.undoToolStripMenuItem.Image = global::WinTailMulti.Properties.Resources.Action_Undo;
			this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
			this.undoToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
			this.undoToolStripMenuItem.Text = "Undo";
			this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
			// 
			// redoToolStripMenuItem
			// 
			this.redoToolStripMenuItem.Image = global::WinTailMulti.Properties.Resources.Action_Redo;
			this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
			this.redoToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
			this.redoToolStripMenuItem.Text = "Redo";
			this.redoToolStripMenuItem.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
			// 
			// selectAllToolStripMenuItem
			// 
			this.selectAllToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("selectAllToolStripMenuItem.Image")));
			this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
			this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
			this.selectAllToolStripMenuItem.Text = "Select All";
			this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(125, 6);
			// 
			// bookmarkToolStripMenuItem
			// 
			this.bookmarkToolStripMenuItem.Image = global::WinTailMulti.Properties.Resources.HelpBookPageOpen;
			this.bookmarkToolStripMenuItem.Name = "bookmarkToolStripMenuItem";
			this.bookmarkToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
			this.bookmarkToolStripMenuItem.Text = "Bookmark";
			// 
			// qCompositeMenuItem20
			// 
			this.qCompositeMenuItem20.HotkeyText = "P";
			this.qCompositeMenuItem20.Icon = ((System.Drawing.Icon)(resources.GetObject("qCompositeMenuItem20.Icon")));
			this.qCompositeMenuItem20.Title = "&Paste";
			// 
			// qCompositeMenuItem21
			// 
			this.qCompositeMenuItem21.HotkeyText = "S";
			this.qCompositeMenuItem21.Icon = ((System.Drawing.Icon)(resources.GetObject("qCompositeMenuItem21.Icon")));
			this.qCompositeMenuItem21.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftV;
			this.qCompositeMenuItem21.Title = "Paste &Special";
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.Tag = "";
			// 
			// qRibbonCaption2
			// 
			this.qRibbonCaption2.ApplicationButton = this.qRibbonApplicationButton;
			this.qRibbonCaption2.Configuration.ApplicationButtonAreaConfiguration.Margin = new Qios.DevSuite.Components.QMargin(0, 4, 0, -8);
			this.qRibbonCaption2.Configuration.IconConfiguration.Visible = Qios.DevSuite.Components.QTristateBool.False;
			this.qRibbonCaption2.Location = new System.Drawing.Point(0, 0);
			this.qRibbonCaption2.Name = "qRibbonCaption2";
			this.qRibbonCaption2.Size = new System.Drawing.Size(754, 28);
			this.qRibbonCaption2.TabIndex = 24;
			this.qRibbonCaption2.Text = "WinTailMulti ";
			// 
			// qRibbonApplicationButton
			// 
			this.qRibbonApplicationButton.ForegroundImage = global::WinTailMulti.Properties.Resources.PigTail;
			// 
			// qMainRibbon
			// 
			this.qMainRibbon.ActiveTabPage = this.qrpHome;
			this.qMainRibbon.Caption = this.qRibbonCaption2;
			this.qMainRibbon.Controls.Add(this.qrpHome);
			this.qMainRibbon.Controls.Add(this.qrpFilters);
			this.qMainRibbon.Controls.Add(this.qrpFTPTargets);
			this.qMainRibbon.Controls.Add(this.qrpMailTargets);
			this.qMainRibbon.Controls.Add(this.qrpMailings);
			this.qMainRibbon.Cursor = System.Windows.Forms.Cursors.Default;
			this.qMainRibbon.Dock = System.Windows.Forms.DockStyle.Top;
			this.qMainRibbon.Location = new System.Drawing.Point(0, 28);
			this.qMainRibbon.Name = "qMainRibbon";
			this.qMainRibbon.PersistGuid = new System.Guid("f549a281-ecb8-4c57-ab72-08ae6e49b352");
			this.qMainRibbon.Size = new System.Drawing.Size(754, 136);
			this.qMainRibbon.TabIndex = 25;
			this.qMainRibbon.TabStripConfiguration.ButtonAreaMargin = new Qios.DevSuite.Components.QMargin(35, 5, 0, 0);
			this.qMainRibbon.Text = "qRibbon1";
			this.qMainRibbon.HelpButtonActivated += new System.EventHandler(this.qMainRibbon_HelpButtonActivated);
			// 
			// qrpHome
			// 
			
			this.qrpHome.ButtonOrder = 0;
			this.qrpHome.HotkeyText = "H";
			this.qrpHome.Items.Add(this.qrpClipboard);
			this.qrpHome.Items.Add(this.qrpFont);
			this.qrpHome.Items.Add(this.qrpEditing);
			this.qrpHome.Location = new System.Drawing.Point(2, 31);
			this.qrpHome.Name = "qrpHome";
			this.qrpHome.PersistGuid = new System.Guid("2e2b0a94-9455-4cb8-b5f6-846d36c129de");
			this.qrpHome.Size = new System.Drawing.Size(748, 101);
			this.qrpHome.Text = "Home";
			this.qrpHome.ToolTipText = "Home page";
			// 
			// qrpClipboard
			// 
			this.qrpClipboard.HotkeyTextCollapsed = "CP";
			this.qrpClipboard.HotkeyTextShowDialog = "FO";
			this.qrpClipboard.Icon = ((System.Drawing.Icon)(resources.GetObject("qrpClipboard.Icon")));
			this.qrpClipboard.Items.Add(this.qRibbonPaste);
            this.qrpClipboard.Items.Add(this.qRibbonItemGroup1);
			this.qrpClipboard.Title = "Clipboard";
			// 
			// qRibbonPaste
			// 
			this.qRibbonPaste.ChildItems.Add(this.qcmiPaste);
			this.qRibbonPaste.ChildItems.Add(this.qcmiPasteSpecial);
			this.qRibbonPaste.ChildItems.Add(this.qcsPaste01);
			this.qRibbonPaste.ChildItems.Add(this.qcmiPasteCustom);
			this.qRibbonPaste.ChildItems.Add(this.qCompositeMenuItem1);
			this.qRibbonPaste.ChildItems.Add(this.qCompositeMenuItem3);
			this.qRibbonPaste.ChildItems.Add(this.qCompositeMenuItem4);
			this.qRibbonPaste.ChildItems.Add(this.qCompositeMenuItem7);
			this.qRibbonPaste.ChildItems.Add(this.qCompositeMenuItem8);
			this.qRibbonPaste.ChildItems.Add(this.qCompositeMenuItem11);
			this.qRibbonPaste.ChildItems.Add(this.qCompositeMenuItem12);
			this.qRibbonPaste.Configuration.ContentLayoutOrder = "Icon, DropDownSplit, Content, Shortcut, DropDownButton";
			this.qRibbonPaste.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
			this.qRibbonPaste.Configuration.DropDownSeparated = true;
			this.qRibbonPaste.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(32, 32);
			this.qRibbonPaste.HotkeyText = "V";
			this.qRibbonPaste.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibbonPaste.Icon")));
			this.qRibbonPaste.ItemName = "Paste";
			this.qRibbonPaste.Title = "Paste";
			this.qRibbonPaste.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qRibbonPaste_ItemActivated);
			// 
			// qcmiPaste
			// 
			this.qcmiPaste.HotkeyText = "P";
			this.qcmiPaste.Icon = ((System.Drawing.Icon)(resources.GetObject("qcmiPaste.Icon")));
			this.qcmiPaste.Title = "&Paste";
			// 
			// qcmiPasteSpecial
			// 
			this.qcmiPasteSpecial.HotkeyText = "S";
			this.qcmiPasteSpecial.Icon = ((System.Drawing.Icon)(resources.GetObject("qcmiPasteSpecial.Icon")));
			this.qcmiPasteSpecial.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftV;
			this.qcmiPasteSpecial.Title = "Paste &Special";
			// 
			// qcmiPasteCustom
			// 
			this.qcmiPasteCustom.ChildItems.Add(this.qcmiPasteCustom01);
			this.qcmiPasteCustom.ChildItems.Add(this.qcmiPasteCustom02);
			this.qcmiPasteCustom.HotkeyText = "C";
			this.qcmiPasteCustom.Shortcut = System.Windows.Forms.Shortcut.CtrlShift1;
			this.qcmiPasteCustom.Title = "Paste &Custom";
			// 
			// qcmiPasteCustom01
			// 
			this.qcmiPasteCustom01.HotkeyText = "C";
			this.qcmiPasteCustom01.Title = "Paste &Custom 01";
			// 
			// qcmiPasteCustom02
			// 
			this.qcmiPasteCustom02.HotkeyText = "C";
			this.qcmiPasteCustom02.Title = "Paste &Custom 02";
			// 
			// qCompositeMenuItem1
			// 
			this.qCompositeMenuItem1.ChildItems.Add(this.qCompositeMenuItem2);
			this.qCompositeMenuItem1.ChildItems.Add(this.qCompositeMenuItem15);
			this.qCompositeMenuItem1.ChildItems.Add(this.qCompositeMenuItem16);
			this.qCompositeMenuItem1.HotkeyText = "T";
			this.qCompositeMenuItem1.Title = "&Test With Much Child Items";
			// 
			// qCompositeMenuItem2
			// 
			this.qCompositeMenuItem2.Shortcut = System.Windows.Forms.Shortcut.F3;
			this.qCompositeMenuItem2.Title = "TestChild1";
			// 
			// qCompositeMenuItem15
			// 
			this.qCompositeMenuItem15.HotkeyText = "2";
			this.qCompositeMenuItem15.Shortcut = System.Windows.Forms.Shortcut.F4;
			this.qCompositeMenuItem15.Title = "TestChild&2";
			// 
			// qCompositeMenuItem16
			// 
			this.qCompositeMenuItem16.ChildItems.Add(this.qCompositeMenuItem17);
			this.qCompositeMenuItem16.ChildItems.Add(this.qCompositeMenuItem18);
			this.qCompositeMenuItem16.ChildItems.Add(this.qCompositeMenuItem19);
			this.qCompositeMenuItem16.HotkeyText = "3";
			this.qCompositeMenuItem16.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.qCompositeMenuItem16.Title = "TestChild&3";
			// 
			// qCompositeMenuItem17
			// 
			this.qCompositeMenuItem17.Title = "Test1";
			// 
			// qCompositeMenuItem18
			// 
			this.qCompositeMenuItem18.Title = "Test2";
			// 
			// qCompositeMenuItem19
			// 
			this.qCompositeMenuItem19.Title = "Test3";
			// 
			// qCompositeMenuItem3
			// 
			this.qCompositeMenuItem3.ChildItems.Add(this.qCompositeMenuItem5);
			this.qCompositeMenuItem3.HotkeyText = "H";
			this.qCompositeMenuItem3.Title = "&HotkeyTest1";
			// 
			// qCompositeMenuItem5
			// 
			this.qCompositeMenuItem5.HotkeyText = "T";
			this.qCompositeMenuItem5.Title = "&Test";
			// 
			// qCompositeMenuItem4
			// 
			this.qCompositeMenuItem4.ChildItems.Add(this.qCompositeMenuItem6);
			this.qCompositeMenuItem4.HotkeyText = "H";
			this.qCompositeMenuItem4.Title = "&HotkeyTest2";
			// 
			// qCompositeMenuItem6
			// 
			this.qCompositeMenuItem6.HotkeyText = "T";
			this.qCompositeMenuItem6.Title = "&Test";
			// 
			// qCompositeMenuItem7
			// 
			this.qCompositeMenuItem7.ChildItems.Add(this.qCompositeMenuItem10);
			this.qCompositeMenuItem7.HotkeyText = "KE";
			this.qCompositeMenuItem7.Title = "Hot&k&eyTest3";
			// 
			// qCompositeMenuItem10
			// 
			this.qCompositeMenuItem10.HotkeyText = "T";
			this.qCompositeMenuItem10.Title = "&Test";
			// 
			// qCompositeMenuItem8
			// 
			this.qCompositeMenuItem8.ChildItems.Add(this.qCompositeMenuItem9);
			this.qCompositeMenuItem8.HotkeyText = "KE";
			this.qCompositeMenuItem8.Title = "Hot&k&eyTest4";
			// 
			// qCompositeMenuItem9
			// 
			this.qCompositeMenuItem9.HotkeyText = "T";
			this.qCompositeMenuItem9.Title = "&Test";
			// 
			// qCompositeMenuItem11
			// 
			this.qCompositeMenuItem11.ChildItems.Add(this.qCompositeMenuItem14);
			this.qCompositeMenuItem11.HotkeyText = "ES";
			this.qCompositeMenuItem11.Title = "HotKeyT&e&st5";
			// 
			// qCompositeMenuItem14
			// 
			this.qCompositeMenuItem14.HotkeyText = "2";
			this.qCompositeMenuItem14.Title = "Test&2";
			// 
			// qCompositeMenuItem12
			// 
			this.qCompositeMenuItem12.ChildItems.Add(this.qCompositeMenuItem13);
			this.qCompositeMenuItem12.HotkeyText = "E6";
			this.qCompositeMenuItem12.Title = "HotkeyT&est&6";
			// 
			// qCompositeMenuItem13
			// 
			this.qCompositeMenuItem13.HotkeyText = "B";
			this.qCompositeMenuItem13.Title = "&Test";
			// 
			// qRibbonItemGroup1
			// 
			this.qRibbonItemGroup1.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
			this.qRibbonItemGroup1.ItemName = "ClipboardOther";
			this.qRibbonItemGroup1.Items.Add(this.qRibbonCut);
			this.qRibbonItemGroup1.Items.Add(this.qRibbonCopy);
			// 
			// qRibbonCut
			// 
			this.qRibbonCut.HotkeyText = "X";
			this.qRibbonCut.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibbonCut.Icon")));
			this.qRibbonCut.ItemName = "Cut";
			this.qRibbonCut.Title = "Cut";
			this.qRibbonCut.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qRibbonCut_ItemActivated);
			// 
			// qRibbonCopy
			// 
			this.qRibbonCopy.HotkeyText = "C";
			this.qRibbonCopy.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibbonCopy.Icon")));
			this.qRibbonCopy.ItemName = "Copy";
			this.qRibbonCopy.Title = "Copy";
			this.qRibbonCopy.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qRibbonCopy_ItemActivated);
			// 
			// qrpFont
			// 
			this.qrpFont.Configuration.ItemAreaConfiguration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
			this.qrpFont.HotkeyTextCollapsed = "ZP";
			this.qrpFont.HotkeyTextShowDialog = "FN";
			this.qrpFont.Icon = ((System.Drawing.Icon)(resources.GetObject("qrpFont.Icon")));
			this.qrpFont.Items.Add(this.qrigFont1);
			this.qrpFont.Items.Add(this.qrigFont2);
			this.qrpFont.Title = "Font";
			// 
			// qrigFont1
			// 
			this.qrigFont1.Configuration.Margin = new Qios.DevSuite.Components.QMargin(0, 8, 0, 0);
			this.qrigFont1.Configuration.StretchHorizontal = true;
			this.qrigFont1.Configuration.Visible = Qios.DevSuite.Components.QTristateBool.True;
			this.qrigFont1.Items.Add(this.qriibFontFamily);
			this.qrigFont1.Items.Add(this.qriibFontSize);
			this.qrigFont1.Items.Add(this.qribFontSizes);

            // 
            // qriibFontFamily
            // 
            this.qriibFontFamily.Configuration.ControlConfiguration.StretchHorizontal = true;
			this.qriibFontFamily.Configuration.HasHotState = Qios.DevSuite.Components.QTristateBool.False;
			this.qriibFontFamily.Configuration.HasPressedState = Qios.DevSuite.Components.QTristateBool.False;
			this.qriibFontFamily.Configuration.Margin = new Qios.DevSuite.Components.QMargin(1, 1, 0, 1);
			this.qriibFontFamily.Configuration.Padding = new Qios.DevSuite.Components.QPadding(0, 0, 0, 0);
			this.qriibFontFamily.Configuration.StretchHorizontal = true;
			this.qriibFontFamily.ControlSize = new System.Drawing.Size(147, 21);
			this.qriibFontFamily.HotkeyText = "FS";
			this.qriibFontFamily.InputBox.Configuration.InputBoxTextPadding = new Qios.DevSuite.Components.QPadding(2, 3, 3, 2);
			this.qriibFontFamily.InputBox.Configuration.InputStyle = Qios.DevSuite.Components.QInputBoxStyle.DropDown;
			this.qriibFontFamily.InputBox.Location = new System.Drawing.Point(118, 15);
			this.qriibFontFamily.InputBox.Name = "";
			this.qriibFontFamily.InputBox.Size = new System.Drawing.Size(147, 23);
			this.qriibFontFamily.InputBox.TabIndex = 1;
			this.qriibFontFamily.InputBox.Text = "Calibri (Body)";
			this.qriibFontFamily.InputBox.SelectedIndexChanged += new System.EventHandler(this.qriibFontFamily_InputBox_SelectedIndexChanged);
			// 
			// qriibFontSize
			// 
			this.qriibFontSize.Configuration.HasHotState = Qios.DevSuite.Components.QTristateBool.False;
			this.qriibFontSize.Configuration.HasPressedState = Qios.DevSuite.Components.QTristateBool.False;
			this.qriibFontSize.Configuration.Margin = new Qios.DevSuite.Components.QMargin(1, 1, 0, 1);
			this.qriibFontSize.Configuration.Padding = new Qios.DevSuite.Components.QPadding(0, 0, 0, 0);
			this.qriibFontSize.ControlSize = new System.Drawing.Size(42, 21);
			this.qriibFontSize.HotkeyText = "FF";
			this.qriibFontSize.InputBox.Configuration.InputBoxTextPadding = new Qios.DevSuite.Components.QPadding(2, 3, 3, 2);
			this.qriibFontSize.InputBox.Configuration.InputStyle = Qios.DevSuite.Components.QInputBoxStyle.DropDown;
			this.qriibFontSize.InputBox.Location = new System.Drawing.Point(269, 15);
			this.qriibFontSize.InputBox.Name = "";
			this.qriibFontSize.InputBox.Size = new System.Drawing.Size(42, 23);
			this.qriibFontSize.InputBox.TabIndex = 0;
			this.qriibFontSize.InputBox.Text = "9";
			this.qriibFontSize.InputBox.SelectedIndexChanged += new System.EventHandler(this.qriibFontSize_InputBox_SelectedIndexChanged);
            // 
            // qribFontSizes
            // 
            this.qribFontSizes.Items.Add(this.qriFontIncrease);
            this.qribFontSizes.Items.Add(this.qriFontDecrease);
	        // 
			// qriFontIncrease
			// 
			this.qriFontIncrease.HotkeyText = "FG";
			this.qriFontIncrease.Icon = ((System.Drawing.Icon)(resources.GetObject("qriFontIncrease.Icon")));
			this.qriFontIncrease.ToolTipText = "Zoom up";
			this.qriFontIncrease.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qriFontIncrease_ItemActivated);
			// 
			// qriFontDecrease
			// 
			this.qriFontDecrease.HotkeyText = "FK";
			this.qriFontDecrease.Icon = ((System.Drawing.Icon)(resources.GetObject("qriFontDecrease.Icon")));
			this.qriFontDecrease.ToolTipText = "Zoom down";
			this.qriFontDecrease.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qriFontDecrease_ItemActivated);
			// 
			// qrigFont2
			// 
			this.qrigFont2.Configuration.Margin = new Qios.DevSuite.Components.QMargin(0, 8, 0, 0);
			this.qrigFont2.Items.Add(this.qribFontStyle);
			this.qrigFont2.Items.Add(this.qribFontColor);
			this.qrigFont2.Items.Add(this.qRibClearFormatting);
			// 
			// qribFontStyle
			// 
			this.qribFontStyle.Items.Add(this.qriBold);
			this.qribFontStyle.Items.Add(this.qriItalic);
			this.qribFontStyle.Items.Add(this.qriUnderline);
			this.qribFontStyle.Items.Add(this.qriSubscript);
			this.qribFontStyle.Items.Add(this.qriSuperscript);
			this.qribFontStyle.Items.Add(this.qriChangeCase);
			// 
			// qriBold
			// 
			this.qriBold.HotkeyText = "1";
			this.qriBold.Icon = ((System.Drawing.Icon)(resources.GetObject("qriBold.Icon")));
			this.qriBold.ToolTipText = "Bold";
			this.qriBold.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qriBold_ItemActivated);
			// 
			// qriItalic
			// 
			this.qriItalic.HotkeyText = "2";
			this.qriItalic.Icon = ((System.Drawing.Icon)(resources.GetObject("qriItalic.Icon")));
			this.qriItalic.ToolTipText = "Italic";
			this.qriItalic.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qriItalic_ItemActivated);
			// 
			// qriUnderline
			// 
			this.qriUnderline.HotkeyText = "3";
			this.qriUnderline.Icon = ((System.Drawing.Icon)(resources.GetObject("qriUnderline.Icon")));
			this.qriUnderline.ToolTipText = "Underline";
			this.qriUnderline.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qriUnderline_ItemActivated);
			// 
			// qriSubscript
			// 
			this.qriSubscript.HotkeyText = "5";
			this.qriSubscript.Icon = ((System.Drawing.Icon)(resources.GetObject("qriSubscript.Icon")));
			this.qriSubscript.ToolTipText = "Underscript";
			this.qriSubscript.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qriSubscript_ItemActivated);
			// 
			// qriSuperscript
			// 
			this.qriSuperscript.HotkeyText = "6";
			this.qriSuperscript.Icon = ((System.Drawing.Icon)(resources.GetObject("qriSuperscript.Icon")));
			this.qriSuperscript.ToolTipText = "Subscript";
			this.qriSuperscript.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qriSuperscript_ItemActivated);
			// 
			// qriChangeCase
			// 
			this.qriChangeCase.HotkeyText = "7";
			this.qriChangeCase.Icon = ((System.Drawing.Icon)(resources.GetObject("qriChangeCase.Icon")));
			this.qriChangeCase.ToolTipText = "Change text case";
			this.qriChangeCase.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qriChangeCase_ItemActivated);
			// 
			// qribFontColor
			// 
			this.qribFontColor.Items.Add(this.qriTextHighlightColor);
			this.qribFontColor.Items.Add(this.qriTextColor);
			// 
			// qriTextHighlightColor
			// 
			this.qriTextHighlightColor.ChildItems.Add(this.qcmiHighLight1);
			this.qriTextHighlightColor.Configuration.DropDownSeparated = true;
			this.qriTextHighlightColor.HotkeyText = "H";
			this.qriTextHighlightColor.Icon = ((System.Drawing.Icon)(resources.GetObject("qriTextHighlightColor.Icon")));
			this.qriTextHighlightColor.ToolTipText = "Text background";
			this.qriTextHighlightColor.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qriTextHighlightColor_ItemActivated);
			// 
			// qcmiHighLight1
			// 
			this.qcmiHighLight1.Title = "HighLight1";
			// 
			// qriTextColor
			// 
			this.qriTextColor.ChildItems.Add(this.qcmiTextColor1);
			this.qriTextColor.Configuration.DropDownSeparated = true;
			this.qriTextColor.HotkeyText = "FC";
			this.qriTextColor.Icon = ((System.Drawing.Icon)(resources.GetObject("qriTextColor.Icon")));
			this.qriTextColor.ToolTipText = "Text colur";
			this.qriTextColor.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qriTextColor_ItemActivated);
			// 
			// qcmiTextColor1
			// 
			this.qcmiTextColor1.Title = "TextColor1";
			// 
			// qRibClearFormatting
			// 
			this.qRibClearFormatting.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibClearFormatting.Icon")));
			this.qRibClearFormatting.ToolTipText = "Clear all formatting";
			this.qRibClearFormatting.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qRibClearFormatting_ItemActivated);
			// 
			// qrpEditing
			// 
			this.qrpEditing.HotkeyTextCollapsed = "ZN";
			this.qrpEditing.HotkeyTextShowDialog = "ZE";
			this.qrpEditing.Icon = ((System.Drawing.Icon)(resources.GetObject("qrpEditing.Icon")));
			this.qrpEditing.Items.Add(this.qriFind);
			this.qrpEditing.Items.Add(this.qrgEditing);
			this.qrpEditing.Title = "Editing";
			// 
			// qriFind
			// 
			this.qriFind.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
			this.qriFind.Configuration.IconConfiguration.IconSize = new System.Drawing.Size(32, 32);
			this.qriFind.HotkeyText = "FD";
			this.qriFind.Icon = ((System.Drawing.Icon)(resources.GetObject("qriFind.Icon")));
			this.qriFind.Title = "Find";
			this.qriFind.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.toolStripTabSearch_Click);
			// 
			// qrgEditing
			// 
			this.qrgEditing.Configuration.Direction = Qios.DevSuite.Components.QPartDirection.Vertical;
			this.qrgEditing.Items.Add(this.qriReplace);
			this.qrgEditing.Items.Add(this.qriGoTo);
			this.qrgEditing.Items.Add(this.qriTail);
			// 
			// qriReplace
			// 
			this.qriReplace.HotkeyText = "R";
			this.qriReplace.Icon = ((System.Drawing.Icon)(resources.GetObject("qriReplace.Icon")));
			this.qriReplace.Title = "Replace";
			this.qriReplace.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.toolStripTabSearch_Click);
			// 
			// qriGoTo
			// 
			this.qriGoTo.HotkeyText = "G";
			this.qriGoTo.Icon = ((System.Drawing.Icon)(resources.GetObject("qriGoTo.Icon")));
			this.qriGoTo.Title = "Go To";
			this.qriGoTo.ToolTipText = "Go to line";
			// 
			// qriTail
			// 
			this.qriTail.Configuration.DropDownButtonConfiguration.Padding = new Qios.DevSuite.Components.QPadding(2, 2, 2, 2);
			this.qriTail.HotkeyText = "S";
			this.qriTail.Icon = ((System.Drawing.Icon)(resources.GetObject("qriTail.Icon")));
			this.qriTail.Title = "Tail";
			this.qriTail.ToolTipText = "Toggle page tail";
			this.qriTail.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qriTail_ItemActivated);
			// 
			// qrpFilters
			// 
			this.qrpFilters.ButtonOrder = 1;
			this.qrpFilters.HotkeyText = "N";
			this.qrpFilters.Location = new System.Drawing.Point(2, 31);
			this.qrpFilters.Name = "qrpFilters";
			this.qrpFilters.PersistGuid = new System.Guid("f98751ef-4f36-4e2c-bee1-d2b709dc848d");
			this.qrpFilters.Size = new System.Drawing.Size(748, 101);
			this.qrpFilters.Text = "Filters";
			this.qrpFilters.ToolTipText = "Manage text filters";
			// 
			// qrpFTPTargets
			// 
			this.qrpFTPTargets.ButtonOrder = 2;
			this.qrpFTPTargets.HotkeyText = "PA";
			this.qrpFTPTargets.Location = new System.Drawing.Point(2, 31);
			this.qrpFTPTargets.Name = "qrpFTPTargets";
			this.qrpFTPTargets.PersistGuid = new System.Guid("57e0aaea-cdaa-45d3-bfaf-ccc5d23e6e57");
			this.qrpFTPTargets.Size = new System.Drawing.Size(748, 101);
			this.qrpFTPTargets.Text = "FTP Targets";
			this.qrpFTPTargets.ToolTipText = "Manage FTP targets";
			// 
			// qrpMailTargets
			// 
			this.qrpMailTargets.ButtonOrder = 3;
			this.qrpMailTargets.HotkeyText = "PS";
			this.qrpMailTargets.Location = new System.Drawing.Point(2, 31);
			this.qrpMailTargets.Name = "qrpMailTargets";
			this.qrpMailTargets.PersistGuid = new System.Guid("47e23ec5-41d9-4e9f-9bd1-006b1bb0854d");
			this.qrpMailTargets.Size = new System.Drawing.Size(748, 101);
			this.qrpMailTargets.Text = "Mail Targets";
			this.qrpMailTargets.ToolTipText = "Manage mail targets";
			// 
			// qrpMailings
			// 
			this.qrpMailings.ButtonOrder = 4;
			this.qrpMailings.Enabled = false;
			this.qrpMailings.HotkeyText = "M";
			this.qrpMailings.Location = new System.Drawing.Point(2, 31);
			this.qrpMailings.Name = "qrpMailings";
			this.qrpMailings.PersistGuid = new System.Guid("6291f32b-b421-4798-8353-c78a6fd89684");
			this.qrpMailings.Size = new System.Drawing.Size(748, 101);
			this.qrpMailings.Text = "Mailings";
			// 
			// qsbStatusBar
			// 
			this.qsbStatusBar.Appearance.ShowBorders = false;
			this.qsbStatusBar.Location = new System.Drawing.Point(0, 489);
			this.qsbStatusBar.Name = "qsbStatusBar";
			this.qsbStatusBar.PanelAppearance.GradientAngle = 20;
			this.qsbStatusBar.PanelAppearance.GradientBlendPosition = 40;
			this.qsbStatusBar.PanelAppearance.ShowBorderBottom = false;
			this.qsbStatusBar.PanelAppearance.ShowBorderLeft = false;
			this.qsbStatusBar.PanelAppearance.ShowBorderTop = false;
			this.qsbStatusBar.PanelMarginBottom = 2;
			this.qsbStatusBar.PanelMarginTop = 3;
			this.qsbStatusBar.Panels.AddRange(new Qios.DevSuite.Components.QStatusBarPanel[] {
            this.qspFileName,
            this.qspFileSize,
            this.qspCurrentLine,
            this.qspDate});
			this.qsbStatusBar.Size = new System.Drawing.Size(754, 25);
			this.qsbStatusBar.TabIndex = 26;
			this.qsbStatusBar.TextVerticalMargin = 0;
			// 
			// qspFileName
			// 
			this.qspFileName.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.qspFileName.MinWidth = 120;
			this.qspFileName.Text = "Filename";
			this.qspFileName.ToolTipText = "";
			// 
			// qspFileSize
			// 
			this.qspFileSize.Alignment = System.Drawing.StringAlignment.Center;
			this.qspFileSize.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.qspFileSize.MinWidth = 60;
			this.qspFileSize.Padding = new Qios.DevSuite.Components.QPadding(1, 1, 1, 5);
			this.qspFileSize.Text = "FileSize";
			this.qspFileSize.ToolTipText = "";
			// 
			// qspCurrentLine
			// 
			this.qspCurrentLine.Alignment = System.Drawing.StringAlignment.Center;
			this.qspCurrentLine.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.qspCurrentLine.MinWidth = 30;
			this.qspCurrentLine.Text = "LineNumber";
			// 
			// qspDate
			// 
			this.qspDate.Alignment = System.Drawing.StringAlignment.Far;
			this.qspDate.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.qspDate.CustomAppearance.ShowBorders = false;
			this.qspDate.MinWidth = 50;
			this.qspDate.Padding = new Qios.DevSuite.Components.QPadding(1, 1, 1, 5);
			this.qspDate.Text = "Date";
			this.qspDate.ToolTipText = "";
			// 
			// MainFormTail
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(754, 514);
			this.Controls.Add(this.qsbStatusBar);
			this.Controls.Add(this.qMainRibbon);
			this.Controls.Add(this.qRibbonCaption2);
			this.Controls.Add(this.tabControlFiles);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.KeyPreview = true;
			this.Name = "MainFormTail";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "WinTailMulti ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormNoteMan_FormClosing);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainFormTail_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainFormTail_DragEnter);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.MainFormTail_DragOver);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainFormTail_KeyDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainFormTail_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainFormTail_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainFormTail_MouseUp);
			this.contextMenuStripTab.ResumeLayout(false);
			this.contextMenuText.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qMainRibbon)).EndInit();
			this.qMainRibbon.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.qrpHome)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qrpFilters)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qrpFTPTargets)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qrpMailTargets)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qrpMailings)).EndInit();
			this.ResumeLayout(false);

		}

        /// <summary>
        /// Sets the given font and foreground colour on the text box of every open tab, reading
        /// each tab's OneFile from its Tag; with no tabs it does nothing.
        /// </summary>
        public void ChangeAllTextFont(Font newFont, Color newColor) 
        {
            for (int i = 0; i < tabControlFiles.TabPages.Count; i++) 
            {
                ((OneFile) tabControlFiles.TabPages[i].Tag).TextBox.Font = newFont;
                ((OneFile) tabControlFiles.TabPages[i].Tag).TextBox.ForeColor = newColor;
            }
        }

        /// <summary>
        /// Sets the background colour of every open tab's text box to the given colour.
        /// </summary>
        public void ChangeAllTextColor(Color newColor) 
        {
            for (int i = 0; i < tabControlFiles.TabPages.Count; i++) 
            {
                ((OneFile)tabControlFiles.TabPages[i].Tag).TextBox.BackColor = newColor;
            }
        }
        
        /// <summary>
        /// Casts the application button's child window, which the constructor sets to a
        /// QrmwMainMenuWindow, and has it add its dynamic mail and FTP entries.
        /// </summary>
        public void UpdateDynamicSendData()
        {
            ((QrmwMainMenuWindow)(qRibbonApplicationButton.CustomChildWindow)).AddDynamicMail();
            ((QrmwMainMenuWindow)(qRibbonApplicationButton.CustomChildWindow)).AddDynamicFTP();
        }       
        
        
        /// <summary>
        /// Rebuilds the tab menu's filter drop-down from FilterMan: one item per config key, then a
        /// separator, Manage and Clear. Clearing first lets it run again after filters change
        /// without piling up entries. With keys "Errors" and "Warnings" the drop-down ends with
        /// five entries, Errors, Warnings, separator, Manage, Clear; with no keys it holds just the
        /// last three.
        /// </summary>
        public void AddDynamicFilters() 
        {
            // Config keys in the order FilterMan returns them; each becomes one item's Name and
            // Text.
            List<string> names = FilterMan.Instance.GetConfigKeys();
            
            // clear all dynamic items
            toolStripFilter.DropDownItems.Clear();
            
            foreach (string item in names) 
            {
                ToolStripMenuItem newItem = new System.Windows.Forms.ToolStripMenuItem();
                newItem.Image = global::WinTailMulti.Properties.Resources.filter;
                newItem.Name = item;
                newItem.Size = new System.Drawing.Size(152, 22);
                newItem.Text = item;
                // The click handler reads the item's Text back as the key to look up, so Text has
                // to stay the config key.
                newItem.Click += new EventHandler(this.filterToolStripMenuItem_Click);
        		toolStripFilter.DropDownItems.Add(newItem);
            }
            
            addFilterToolStripMenuItem.Image = global::WinTailMulti.Properties.Resources.advancedsettings;
            clearFilterToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("clearFilterToolStripMenuItem.Image")));

            // Add a separator
            var separator = new System.Windows.Forms.ToolStripSeparator();
            separator.Name = "separator";
            separator.Size = new System.Drawing.Size(149, 6);
            toolStripFilter.DropDownItems.Add(separator);
            
            
            // The designer's Manage and Clear items leave the drop-down at the Clear call above;
            // these new items take their names and handlers, while the fields still refer to the
            // designer objects.
            var addMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            addMenuItem.Image = global::WinTailMulti.Properties.Resources.advancedsettings;
            addMenuItem.Name = "addFilterToolStripMenuItem";
            addMenuItem.Size = new System.Drawing.Size(152, 22);
            addMenuItem.Text = "Manage";
            addMenuItem.Click += new EventHandler(this.manageFiltersToolStripMenuItem_Click);
            toolStripFilter.DropDownItems.Add(addMenuItem);

            var clearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            clearMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("clearFilterToolStripMenuItem.Image")));
            clearMenuItem.Name = "clearFilterToolStripMenuItem";
            clearMenuItem.Size = new System.Drawing.Size(152, 22);
            clearMenuItem.Text = "Clear";
            clearMenuItem.Click += new EventHandler(this.clearFilterToolStripMenuItem_Click);
            toolStripFilter.DropDownItems.Add(clearMenuItem);
        }
        
        /// <summary>
        /// Offers a copy when text or RTF is dragged over while a file is open, or when a file list
        /// is dragged at any time; the test groups as (active file and (text or RTF)) or file list.
        /// Anything else, including text with no file open and no file list, gets None.
        /// </summary>
        private void MainFormTail_DragEnter(object sender, DragEventArgs e)
        {
            if (((m_activeOneFile != null) && 
                ((e.Data.GetDataPresent(DataFormats.Text) || 
                  e.Data.GetDataPresent(DataFormats.Rtf))) ||
                 e.Data.GetDataPresent(DataFormats.FileDrop)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }        
        }
        /// <summary>
        /// Text is tested before RTF and RTF before a file list, so data carrying both text and RTF
        /// goes in as plain text, replacing the active box's selection or landing at the caret. A
        /// file list opens each path in its own tab and registers it with DocsMan.Instance.
        /// </summary>
        private void MainFormTail_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text)) 
            {
                m_activeOneFile.TextBox.SelectedText = (string)e.Data.GetData(DataFormats.Text);
            }
            else if(e.Data.GetDataPresent(DataFormats.Rtf))
            {
                m_activeOneFile.TextBox.SelectedRtf = e.Data.GetData(DataFormats.Rtf).ToString();
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // With autoConvert false the data is taken as given, a string array of full paths.
                String[] arrayFiles = (String[])e.Data.GetData(DataFormats.FileDrop, false);
                
                foreach (String file in arrayFiles)
                {
                    // Each call makes the new file active, so after the loop the last dropped file
                    // is the one shown.
                    OpenOneFile(file, DocsMan.Instance);
                }
            }
        }
        /// <summary>
        /// Repeats the DragEnter test on each move so the shown effect follows the data being
        /// dragged.
        /// </summary>
        private void MainFormTail_DragOver(object sender, DragEventArgs e)
        {
            MainFormTail_DragEnter(sender, e);
        }
        
        /// <summary>
        /// Checks for an active file, builds a PrintHandler for it with this form as owner and runs
        /// the step named by printAction: "PrintPreview", "PrintSetup" or "QuickPrint". Any other
        /// string builds the handler and does nothing more. The string also goes into the message
        /// titles, and an exception from the handler is shown in a message box instead of
        /// propagating.
        /// </summary>
        public void PrintFile(string printAction)
        {
            if (m_activeOneFile == null)
            {
                MessageBox.Show(this, "No active file to " + printAction + ".  Open a file and then use the print functions!", printAction + " Failed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            try
            {
                Dialogs.Print.PrintHandler printHandler = new Dialogs.Print.PrintHandler(m_activeOneFile, this);

                if (printAction == "PrintPreview") {
                    printHandler.printPreview();
                }

                if (printAction == "PrintSetup") {
                    printHandler.printSetup();
                }

                if (printAction == "QuickPrint") {
                    printHandler.quickPrint();
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, string.Format(printAction + " command failed. Reason: {0}", ex.Message), printAction + " Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }        
        }
        
        #region Methods for move Window as user clicking and draging.
        /// <summary>
        /// Starts a window drag from the press point on the form's own surface.
        /// </summary>
        private void MainFormTail_MouseDown(object sender, MouseEventArgs e)
        {
            m_dragging = true;
            m_offset = new Point(e.X, e.Y);
        }
        /// <summary>
        /// Moves the window so the pressed point stays under the cursor: pressed at client (100,
        /// 20) with the cursor now at screen (600, 400), the form's Location becomes (500, 380).
        /// </summary>
        private void MainFormTail_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_dragging)
            {
                Point currentScreenPosition = PointToScreen(e.Location);
                Location = new Point(currentScreenPosition.X - m_offset.X, 
                        currentScreenPosition.Y - m_offset.Y);
            }
        }
        
        /// <summary>
        /// Ends the drag; later moves leave the window where it is.
        /// </summary>
        private void MainFormTail_MouseUp(object sender, MouseEventArgs e)
        {
            m_dragging = false;
        }
        #endregion
        
        /// <summary>
        /// Shows the current date in the culture's long format; it is written when files are
        /// opened, not kept current.
        /// </summary>
        private void PanelSetDate()
        {
            qspDate.Text = DateTime.Now.ToLongDateString();
        }

        /// <summary>
        /// Shows the active file's full path with a space on each side. With no active file the
        /// name starts as a single space, which is not empty, so the panel shows three spaces; the
        /// empty branch is reached only for a file whose FullFileName is empty.
        /// </summary>
        private void PanelSetFileName()
        {
            string FileName = " ";
            if (m_activeOneFile != null)
            {
                FileName = m_activeOneFile.FullFileName;
            }
            if (FileName.Length > 0)
            {
                qspFileName.Text = " " + FileName + " ";
            }
            else 
            {
                qspFileName.Text = "";
            }
        }
        
        /// <summary>
        /// GetLineFromCharIndex counts lines from zero, so a caret on the first line shows "Line
        /// Number: 0", the same as having no active file.
        /// </summary>
        private void PanelSetLineNumber()
        {
            int i = 0;
            if (m_activeOneFile != null)
            {
                
                int index = m_activeOneFile.TextBox.SelectionStart;
                i = m_activeOneFile.TextBox.GetLineFromCharIndex(index);
            }
            qspCurrentLine.Text =  " Line Number: " +  i.ToString();
        }
        
        /// <summary>
        /// Sizes the text shown, not the file on disk: TextLength counts characters in the box.
        /// Units step by 1000 and integer division drops the remainder, so 1,534,000 characters
        /// shows "File Size: 1.00 Mb", 2,500 shows "2.00 Kb" and 999 shows "999.00 bytes". An empty
        /// box or no active file blanks the panel.
        /// </summary>
        private void PanelSetFileSize()
        {
            int position = 0;
            if (m_activeOneFile != null)
            {
                position = m_activeOneFile.TextBox.TextLength;
            }
            
            if (position <= 0) {
                qspFileSize.Text = "";
            }
            else 
            {
                string Unit = "bytes";
                int  i = position / 1000000;
                if (i > 0)
                {
                    Unit = "Mb";
                    position = position / 1000000;
                }
                else
                {
                    i = position/ 1000;
                    if (i > 0)
                    {
                        Unit = "Kb";
                        position = position/ 1000;
                    }
                }
                qspFileSize.Text = "File Size: " + String.Format("{0:0.00}",position) + " " + Unit;
            }
        }
        
        /// <summary>
        /// Opens the help file for the current theme: the HelpFilePath folder, a separator, then
        /// "WinTailMulti" plus the theme name and ".chm". Only VistaBlack, LunaBlue and LunaSilver
        /// have their own file; any other theme, such as LunaOlive, falls back to
        /// WinTailMultiLunaBlue.chm.
        /// </summary>
        private void qMainRibbon_HelpButtonActivated(object sender, EventArgs e)
        {
            string docPath = Properties.Settings.Default.HelpFilePath;

            string helpFile = "WinTailMulti";

            string skin = Properties.Settings.Default.CurrentTheme;
            if (skin == "VistaBlack" || skin == "LunaBlue" || skin == "LunaSilver") 
            {
              helpFile += skin;
            } 
            else 
            {
              helpFile += "LunaBlue";
            }
            
            string fullPath = docPath + Path.DirectorySeparatorChar + helpFile + ".chm";
            
            ProcessUtil.startProc(fullPath);
        }
        
        /// <summary>
        /// Setting this replaces the active file without touching the tabs, the ribbon boxes or the
        /// status bar.
        /// </summary>
        public OneFile ActiveOneFile
        {
            get { return m_activeOneFile; }
            set { m_activeOneFile = value; }
        }
        
        public FileProcessor Processor
        {
            get {return m_processor;}
            set {m_processor = value; }
        }

        /// <summary>
        /// A field initialiser, so it exists before the constructor body calls AddDynamicFilters,
        /// which loads the Clear item's image from it.
        /// </summary>
        private System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFormTail));

        /// <summary>
        /// Builds the controls first, since every later step uses them, then gives the application
        /// button its menu window, creates the watcher and processor bound to this form, upgrades
        /// the saved settings, reaches the config managers, fills the font boxes and builds the
        /// filter menu. The assembly resolver is hooked last, so it serves loads made after
        /// construction.
        /// </summary>
        public MainFormTail()
        {
            InitializeComponent();
            
            // Main Menu called WinTail
            qRibbonApplicationButton.CustomChildWindow = new QrmwMainMenuWindow(this);
            
            // The window opens minimized with a taskbar button; the Size below sets its restored
            // size of 760 by 520.
            WindowState = FormWindowState.Minimized;
            ShowInTaskbar = true;
            
            // Set the size of the program
            Size = new Size(760,520);
            
            m_watcher = new FilesWatcher(this);
            m_processor = new FileProcessor(this);
            
            // ApplicationSettingsBase.Upgrade carries user settings saved under an earlier
            // application version into the current one before any of them are read below.
            Properties.Settings.Default.Upgrade();
            
            // Initialize config managers
            MailMan m = MailMan.Instance;
            // Each manager's Instance is reached here, ahead of AddDynamicFilters, which queries
            // FilterMan.
            FTPMan f = FTPMan.Instance;
            FilterMan fm = FilterMan.Instance;
            
            // The collection has to exist before LoadFontList enumerates its families.
            m_fonts = new InstalledFontCollection();
            LoadFontList();
            
            AddDynamicFilters();
            // From here on, an assembly the runtime cannot find is looked up among this assembly's
            // resources.
            System.AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve); 
        }
        
        /// <summary>
        /// Turns the requested assembly name into a resource name and loads the assembly from the
        /// bytes stored under that name in WinTailMulti.Properties.Resources.
        /// </summary>
        private System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args) 
        {
            // A display name is cut at its first comma, so "Foo.Bar, Version=..., Culture=neutral"
            // gives "Foo.Bar"; a bare name has ".dll" removed, so "Foo.Bar.dll" also gives
            // "Foo.Bar".
            string dllName = args.Name.Contains(",") ? args.Name.Substring(0, args.Name.IndexOf(',')) : args.Name.Replace(".dll", "");
            // Resource names use underscores in place of dots, so "Foo.Bar" becomes "Foo_Bar".
            dllName = dllName.Replace(".", "_");
            // Requests for satellite resource assemblies, such as "Foo.resources", become
            // "Foo_resources" and get null, leaving the runtime's own lookup result in place.
            if (dllName.EndsWith("_resources")) return null;
            var resourceManager = new System.Resources.ResourceManager("WinTailMulti.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
            Logger.Instance.Info("Start loading resource: " + dllName);
            // The stored resource is read as the raw bytes of the assembly.
            byte[] bytes = (byte[])resourceManager.GetObject(dllName);
            return System.Reflection.Assembly.Load(bytes);
        }

        /// <summary>
        /// Shows the open dialog with four filters, starting in the last saved folder with no file
        /// name filled in; Cancel returns with nothing changed. Each chosen path is checked and
        /// loaded; a missing file or a load failure shows a message and the loop moves on. Each
        /// loaded file becomes active, gets its own tab, is registered with docsMan, which is not
        /// checked for null here, and is passed to the watcher.
        /// </summary>
        public void OpenFile(DocsMan docsMan)
        {
            openFileDialog.Filter = "Log Files (*.log)|*.log|Text Files (*.txt)|*.txt|RTF Files (*.rtf)|*.rtf|All files (*.*)|*.*";
            openFileDialog.Title = "Open an existing file:";
            openFileDialog.FileName = "";
            openFileDialog.InitialDirectory = Properties.Settings.Default.LastFolderPath;
            string [] files;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The UI thread pauses 100 ms here and again before each file, so opening five
                // files waits at least 600 ms in all.
                Thread.Sleep(100);
                files = openFileDialog.FileNames;
            }
            else return;
            
            for (int i = 0; i < files.Count(); i++)
            {
                Thread.Sleep(100);
                string fullFileName = files[i];
                
                FileInfo fileInfo = new FileInfo(fullFileName);
                if (!fileInfo.Exists)
                {
                    // Reports the missing path and carries on with the rest of the selection.
                    MessageBox.Show(this, string.Format("File '{0}' doesn't exit! Will open the others.", fullFileName), "Open Multiple Log Files error.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }
                
                // A fresh box per file; OneFile loads the file's content into it.
                RichTextBox newTextBox = new RichTextBox();
                newTextBox.EnableAutoDragDrop = true;
                OneFile newOneFile = new OneFile(fullFileName, newTextBox);
                
                // LoadFile returns an empty string on success and the failure text otherwise.
                string res = newOneFile.LoadFile();
                if (res.Length == 0)
                {
                    InitialiseNewTextBox(newTextBox);
                }
                else
                {
                    // The failed OneFile is disposed before any tab refers to it.
                    newOneFile.Dispose();
                    MessageBox.Show(this, string.Format("Couldn't load file : {0}", res), "Open File Error.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }
                // Has to be set before InitialiseNewTabPage, which stores it in the page's Tag and
                // reads its font into the ribbon.
                m_activeOneFile = newOneFile;

                TabPage newTabPage = new TabPage();
                InitialiseNewTabPage(fullFileName, newTabPage);
                newTabPage.Controls.Add(newTextBox);

                // Show content
                tabControlFiles.TabPages.Add(newTabPage);
                // Brings the new tab to the front, so each loaded file is shown in turn.
                tabControlFiles.SelectedTab = newTabPage;
                
                docsMan.AddDocument(fullFileName);
            
                Properties.Settings.Default.LastFolderPath = openFileDialog.InitialDirectory;

                // start watching the file
                m_watcher.StartWatching(fullFileName);

                // Only the date and line panels are set here; OpenOneFile also refreshes the name
                // and size.
                PanelSetDate();
                PanelSetLineNumber();
            }
        }

        /// <summary>
        /// Opens one path in a new tab; dropped files and duplicates come here. A missing file or
        /// load failure shows a message and returns with no tab added. Compared with OpenFile it
        /// also scrolls to the end when the file's tail flag is set, accepts a null docsMan and
        /// refreshes all four status panels.
        /// </summary>
        public void OpenOneFile (string fullFileName, DocsMan docsMan) 
        {
             Thread.Sleep(100);

            FileInfo fileInfo = new FileInfo(fullFileName);
            if (!fileInfo.Exists) 
            {
                MessageBox.Show(this, string.Format("File '{0}' doesn't exit!", fullFileName), "Open Log File error.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            RichTextBox newTextBox = new RichTextBox();
            newTextBox.EnableAutoDragDrop = true;
            OneFile newOneFile = new OneFile(fullFileName, newTextBox);
            // An empty result from LoadFile means the load succeeded.
            if (newOneFile.LoadFile().Length == 0) {
                InitialiseNewTextBox(newTextBox);
            }
            else 
            {
                newOneFile.Dispose();
                MessageBox.Show(this, string.Format("Couldn't load file '{0}' doesn't exit! Will open the others.", fullFileName), "Open Multiple Log Files error.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            m_activeOneFile = newOneFile;            

            // Putting the caret after the last character and scrolling to it brings the end of the
            // file into view.
            if (m_activeOneFile.ScrollToTheEnd) 
            {
                m_activeOneFile.TextBox.SelectionStart = m_activeOneFile.TextBox.Text.Length;
                m_activeOneFile.TextBox.ScrollToCaret();
            }

            TabPage newTabPage = new TabPage();
            InitialiseNewTabPage(fullFileName, newTabPage);
            newTabPage.Controls.Add(newTextBox);

            // Show content
            tabControlFiles.TabPages.Add(newTabPage);
            tabControlFiles.SelectedTab = newTabPage;
                
            // A duplicate passes null, so the copy is shown but not added to the documents list.
            if (docsMan != null) docsMan.AddDocument(fullFileName);
            
            Properties.Settings.Default.LastFolderPath = openFileDialog.InitialDirectory;

            // start watching the file
            m_watcher.StartWatching(fullFileName);

            PanelSetDate();
            PanelSetFileName();
            PanelSetFileSize();
            PanelSetLineNumber();
        }
        
        /// <summary>
        /// Expects m_activeOneFile to already be the new file: it goes into the page's Tag, and its
        /// text box font and ScrollToTheEnd flag are copied into the ribbon's font boxes and Tail
        /// toggle. The full path serves as both Name and header text.
        /// </summary>
        private void InitialiseNewTabPage(string fullFileName, TabPage newTabPage)
        {
            newTabPage.BackColor = System.Drawing.SystemColors.Window;
            newTabPage.Location = new System.Drawing.Point(4, 22);            
            newTabPage.Name = fullFileName;
            newTabPage.Padding = new Padding(3);
            newTabPage.Size = new System.Drawing.Size(740, 293);
            newTabPage.TabIndex = 0;
            newTabPage.Text = fullFileName;
            newTabPage.Tag = m_activeOneFile;
            // The page font comes from settings; the text box font is set separately in
            // InitialiseNewTextBox.
            newTabPage.Font = Properties.Settings.Default.TextFont;
            qriibFontFamily.InputBox.Text = m_activeOneFile.TextBox.Font.FontFamily.Name;
            qriibFontSize.InputBox.Text = m_activeOneFile.TextBox.Font.Size.ToString();
            qriTail.Checked = m_activeOneFile.ScrollToTheEnd;
        }
        
        /// <summary>
        /// Prepares a file's box: anchored on all sides so it resizes with the tab, given the
        /// shared text menu, the saved font and background, and the link, key and click handlers.
        /// </summary>
        private void InitialiseNewTextBox(RichTextBox textBox)
        {
			textBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            textBox.BorderStyle = BorderStyle.None;
			textBox.ContextMenuStrip = this.contextMenuText;
			textBox.ScrollBars = RichTextBoxScrollBars.Both;
			textBox.Location = new System.Drawing.Point(7, 4);
			textBox.Name = "richTextBox";
			textBox.Size = new System.Drawing.Size(729, 286);
            // HideSelection is set twice; the later value, false, is the one that holds, so a
            // selection stays highlighted while focus is on the ribbon.
            textBox.HideSelection = true;
            textBox.Tag = "";
            textBox.Font = Properties.Settings.Default.TextFont;
            textBox.BackColor = Properties.Settings.Default.TextBackground;
            textBox.LinkClicked += new LinkClickedEventHandler(this.richTextBox_LinkClicked);
			textBox.KeyDown += new KeyEventHandler(this.richTextBox_OnKeyDown);
			textBox.Click += new EventHandler(this.textBox_Click);
			textBox.ShortcutsEnabled = true;
			textBox.AcceptsTab = true;
            textBox.AutoWordSelection = true;
			// BulletIndent is in pixels.
			textBox.BulletIndent = 4;
			textBox.EnableAutoDragDrop = true;
			textBox.HideSelection = false;
        }
        
        private void richTextBox_OnKeyDown (object sender, KeyEventArgs e) 
        {
			if (e.Control)
			{
				switch (e.KeyCode)
				{
					case Keys.B:
					    RichBoxUtils.SetBoldOnSelection(m_activeOneFile.TextBox);
					    break;
					case Keys.U:
						RichBoxUtils.SetUnderlineOnSelection(m_activeOneFile.TextBox);
						break;
					case Keys.I:
						e.Handled = true;
					    break;
					case Keys.V:
					    pasteToolStripMenuItem_Click(sender, e);
					    // Handled keeps the box's default handling of Ctrl+V from acting on the
					    // key after the paste above.
					    e.Handled = true;
						break;
				}
			}
        }
		
        private void richTextBox_LinkClicked (object sender, LinkClickedEventArgs e) 
        {
            string link = e.LinkText;
            if (link != null && link.StartsWith("www.", StringComparison.OrdinalIgnoreCase))
            {
                link = Uri.UriSchemeHttp + Uri.SchemeDelimiter + link;
            }
            if (!IsBrowsableLink(link)) return;
            ProcessUtil.startProc(link);
        }

        /// <summary>
        /// Accepts absolute http, https, ftp and mailto URIs; null, empty, relative or unparsable
        /// text and other schemes, such as file, return false.
        /// </summary>
        private static bool IsBrowsableLink(string link)
        {
            Uri uri;
            if (string.IsNullOrEmpty(link) || !Uri.TryCreate(link, UriKind.Absolute, out uri)) return false;
            return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps
                || uri.Scheme == Uri.UriSchemeFtp || uri.Scheme == Uri.UriSchemeMailto;
        }

        /// <summary>
        /// Closes the selected tab and disposes the active file, taking them to be the same file.
        /// </summary>
        public void CloseFile()
        {
            if (m_activeOneFile == null) return;
            try
            {
                int SelectedIndex = tabControlFiles.SelectedIndex;
                // The tab that takes the selection afterwards becomes the active one.
                // Any exception in this block is ignored.
                tabControlFiles.TabPages.RemoveAt(SelectedIndex);
                m_activeOneFile.Dispose();
                m_activeOneFile = null;
                SelectShownTab();
            }
            catch (Exception exec)
            {
            }
        }

        /// <summary>
        /// Removes every tab except the selected one, disposing each OneFile first, then removes
        /// the selected tab and disposes the active file. Walking from the last index down keeps
        /// the remaining indexes valid: with four tabs and tab 1 selected it removes 3 and 2, skips
        /// 1, then removes 0.
        /// </summary>
        public void CloseAllFiles()
        {
            int selectedIndex = tabControlFiles.SelectedIndex;
            for (int index = tabControlFiles.TabCount - 1; index >= 0; index --)
            {
                if (index != selectedIndex)
                {
                    ((OneFile)tabControlFiles.TabPages[index].Tag).Dispose();
                    tabControlFiles.TabPages.RemoveAt(index);
                }
            }
            
            try
            {
                // With no tab left SelectedTab is null and the active file may be null; whatever
                // this throws is caught and ignored.
                tabControlFiles.TabPages.Remove(tabControlFiles.SelectedTab);
                m_activeOneFile.Dispose();
                m_activeOneFile = null;
            }
            catch (Exception exec)
            {
            }
            // With no tab left this stops the watcher.
            SelectShownTab();
        }

        /// <summary>
        /// The selection moves off a removed tab without Selecting being raised, so the tab now
        /// shown is made the active one here; with no tab left, watching stops.
        /// </summary>
        private void SelectShownTab()
        {
            if (tabControlFiles.TabCount == 0)
            {
                m_watcher.StopWatching();
                return;
            }
            // Passes the shown tab and its index as if the user had selected it; with a tab shown
            // the index is 0 or more, so the handler's early return is not taken.
            tabControlFiles_Selecting(tabControlFiles, new TabControlCancelEventArgs(tabControlFiles.SelectedTab, tabControlFiles.SelectedIndex, false, TabControlAction.Selecting));
        }

        /// <summary>
        /// Saves the active text box under a name the user picks, in the format of fileType: Text
        /// and Log as plain text, which drops formatting, RTF as rich text; other types close the
        /// dialog without writing. Only an IOException is caught, logged and shown.
        /// </summary>
        public void SaveAsFile(FileType fileType)
        {
            if (m_activeOneFile == null)
            {
                MessageBox.Show(this, "No active file to Save As.  Open a file and then Save it As!", "Save As Failed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            // The suggested name keeps the base name and swaps the extension: "C:\logs\app.log"
            // with extension "rtf" gives "app.rtf".
            string FileName = Path.GetFileNameWithoutExtension(m_activeOneFile.FullFileName);
            FileName = FileName + "." + fileType.Extension;
            saveFileDialog.AddExtension = true;
            saveFileDialog.CheckPathExists = true;
            saveFileDialog.DereferenceLinks = true;
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.DefaultExt = fileType.Extension;
            // A single filter entry, such as "Rich Text (*.rtf)|*.rtf" for a type named "Rich
            // Text".
            saveFileDialog.Filter = fileType.Name + " (*." + fileType.Extension + ")|*." + fileType.Extension;
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.InitialDirectory = Properties.Settings.Default.LastFolderPath;
            saveFileDialog.FileName = FileName;
            // RestoreDirectory puts back the process's current directory after the dialog closes.
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.Title = "Save current file as:" + fileType.Name;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    switch (fileType.FType) {
                        case EType.Text:
                        case EType.Log:
                            m_activeOneFile.TextBox.SaveFile(saveFileDialog.FileName, RichTextBoxStreamType.PlainText);
                            break;
                            
                        case EType.RTF:
                            m_activeOneFile.TextBox.SaveFile(saveFileDialog.FileName, RichTextBoxStreamType.RichText);
                            break;
                        }
                }
                catch (IOException exec)
                {
                    Logger.Instance.Error("Error saving log file: " + exec.ToString());
                    MessageBox.Show(this, string.Format("Fail to save file'{0}'. Reason: {1}", saveFileDialog.FileName, exec.Message), "Save file failed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        
        /// <summary>
        /// Copies the active file as it is on disk, not the text shown, into the user's Documents
        /// folder for "SendToMyDocuments" or the desktop for "SendToDesktop", keeping its name:
        /// "C:\logs\app.log" sent to the desktop goes to the desktop path followed by "\app.log".
        /// </summary>
        public void SendTo(string target)
        {
            if (m_activeOneFile == null)
            {
                MessageBox.Show(this, "No active file to send.  Open a file and the use the send function!", "Save file failed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            string FileName = Path.GetFileName(m_activeOneFile.FullFileName);
            string filePath = System.IO.Path.DirectorySeparatorChar + FileName;

            string targetPath = string.Empty;
            if (target == "SendToMyDocuments")
            {
                targetPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            if (target == "SendToDesktop")
            {
                targetPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }
            try
            {
                // File.Copy without the overwrite flag throws when the target already exists; that
                // and any other failure is shown and logged.
                File.Copy(m_activeOneFile.FullFileName, targetPath + filePath);
            }
            catch (Exception exec)
            {
                MessageBox.Show(this, string.Format("Fail to send file'{0}'. Reason: {1}", m_activeOneFile.FullFileName, exec.Message), string.Format("Send file to {0} failed.", target), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Instance.Error(string.Format("Fail to send file'{0}'. Reason: {1}", m_activeOneFile.FullFileName, exec.ToString()));
            }
        }
        
        /// <summary>
        /// Shuts the application down: closes all tabs, disposes the three config managers and the
        /// menu window, saves settings, disposes the form and exits.
        /// </summary>
        public void CloseAll()
        {
            CloseAllFiles();
            FilterMan.Instance.Dispose();
            MailMan.Instance.Dispose();
            FTPMan.Instance.Dispose();
            qRibbonApplicationButton.CustomChildWindow.Dispose();
            Properties.Settings.Default.Save();
            Dispose();
            Application.Exit();
        }
        
        /// <summary>
        /// Each close of the form runs the full shutdown; this handler does not cancel the close.
        /// </summary>
        private void MainFormNoteMan_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseAll();
        }
        
        /// <summary>
        /// Makes the file behind the selected tab active and brings the ribbon's font boxes and
        /// Tail toggle in line with it. UpdateRead then appends any new text, so a tab that sat in
        /// the background catches up when shown, and the name and size panels are refreshed. A
        /// negative index returns at once.
        /// </summary>
        private void tabControlFiles_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPageIndex < 0) return;

            m_activeOneFile = (OneFile)tabControlFiles.SelectedTab.Tag;
            
            qriibFontFamily.InputBox.Text = m_activeOneFile.TextBox.Font.FontFamily.Name;
            qriibFontSize.InputBox.Text = m_activeOneFile.TextBox.Font.Size.ToString();
            
            qriTail.Checked = m_activeOneFile.ScrollToTheEnd;

            // Update the data if needed
            UpdateRead();
            
            PanelSetFileName();
            PanelSetFileSize();
        }

        public void UpdateRead()
        {
            // The text returned by OneFile.UpdateRead is appended; an empty string means there is
            // nothing new. Events still queued when the last tab was closed find no active file.
            if (m_activeOneFile == null) return;
            // Read on the calling thread; only the append in UpdateText moves to the UI thread.
            string newText = m_activeOneFile.UpdateRead();
            if (newText.Length > 0)
            {
                UpdateText(newText);
            }
        }

        /// <summary>
        /// Appends text to the active box as its file type needs, RTF through the Rtf property and
        /// Text or Log through Text, and scrolls to the end when the file's tail flag is set. Other
        /// types append nothing but may still scroll.
        /// </summary>
        private void UpdateText(string text)
        {
            // The active file may have been closed while the new text was read.
            if (m_activeOneFile == null) return;
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (m_activeOneFile.TextBox.InvokeRequired)
            {
                // Invoke runs UpdateText again on the UI thread with the same text and waits for
                // it; that second pass skips this block.
                SetTextCallback d = new SetTextCallback(UpdateText);
                this.Invoke(d, new object[] { text });
                return;
            }
            if (m_activeOneFile.FType.FType == EType.RTF)
            {
                // Concatenates onto the box's RTF source rather than its plain text.
                m_activeOneFile.TextBox.Rtf += text;
            }
            else if (m_activeOneFile.FType.FType == EType.Text || m_activeOneFile.FType.FType == EType.Log)
            {
                // Assigning Text replaces the whole content with the old text plus the new part.
                m_activeOneFile.TextBox.Text += text;
            }

            if (m_activeOneFile.ScrollToTheEnd)
            {
                m_activeOneFile.TextBox.SelectionStart = m_activeOneFile.TextBox.Text.Length;
                m_activeOneFile.TextBox.ScrollToCaret();
            }
        }

        /// <summary>
        /// Replaces the active box's whole content, choosing Rtf or Text by file type, and scrolls
        /// to the end when the tail flag is set. Called from another thread it returns without
        /// changing anything.
        /// </summary>
        private void SetText(string text)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (m_activeOneFile.TextBox.InvokeRequired)
            {
                return;
            }
            if (m_activeOneFile.FType.FType == EType.RTF)
            {
                m_activeOneFile.TextBox.Rtf = text;
            }
            else if (m_activeOneFile.FType.FType == EType.Text || m_activeOneFile.FType.FType == EType.Log)
            {
                m_activeOneFile.TextBox.Text = text;
            }

            if (m_activeOneFile.ScrollToTheEnd)
            {
                m_activeOneFile.TextBox.SelectionStart = m_activeOneFile.TextBox.Text.Length;
                m_activeOneFile.TextBox.ScrollToCaret();
            }
        }
        
        public void UpdateRemoved()
        {
            // Called on the worker thread, so it runs itself again on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UpdateRemoved));
                return;
            }
            // Removes the selected tab and disposes the active file, taking them to be the file
            // that was removed.
            tabControlFiles.TabPages.Remove(tabControlFiles.SelectedTab);
            m_activeOneFile.Dispose();
            m_activeOneFile = null;
            SelectShownTab();
        }
        
        /// <summary>
        /// Clears the active box by setting its content to empty; off the UI thread SetText leaves
        /// it unchanged.
        /// </summary>
        public void UpdateEmpty()
        {
            SetText("");
        }
        /// <summary>
        /// Cut and copy act on the active box only when something is selected.
        /// </summary>
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_activeOneFile.TextBox.SelectionLength > 0)
            {
                m_activeOneFile.TextBox.Cut();
            }
        }
        
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_activeOneFile.TextBox.SelectionLength > 0)
            {
                m_activeOneFile.TextBox.Copy();
            }
        }
        
        /// <summary>
        /// Pastes only when the clipboard offers a text format; other clipboard data is ignored.
        /// </summary>
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                m_activeOneFile.TextBox.Paste();
            }
        }
        
        /// <summary>
        /// Undo then ClearUndo: one step is undone and the history is dropped, so a second Undo
        /// finds CanUndo false.
        /// </summary>
        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_activeOneFile.TextBox.CanUndo)
            {
                m_activeOneFile.TextBox.Undo();
                m_activeOneFile.TextBox.ClearUndo();
            }
        }
        
        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Redo runs only when both undo and redo are possible and the pending redo is not a
            // delete.
            if (m_activeOneFile.TextBox.CanUndo && m_activeOneFile.TextBox.CanRedo 
                && m_activeOneFile.TextBox.RedoActionName != "Delete")
            {
                m_activeOneFile.TextBox.Redo();
            }
        }
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_activeOneFile.TextBox.TextLength > 0)
            {
                // The range, as Mono's SelectAll misses it with the caret at the end.
                m_activeOneFile.TextBox.Select(0, m_activeOneFile.TextBox.TextLength);
            }
        }
        
        /// <summary>
        /// A right click on a tab header selects that tab, so the tab menu's commands act on the
        /// tab under the pointer.
        /// </summary>
        private void tabControlFiles_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                for (int i = 0 ; i < tabControlFiles.TabCount; i++)
                {
                    if (tabControlFiles.GetTabRect(i).Contains(e.Location))
                        tabControlFiles.SelectedIndex = i;
                }
            }
        }
        private void thisFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseFile();
        }
        private void toolStripTabClose_Click(object sender, EventArgs e)
        {
            // don't want it to close everything.
        }
        
        /// <summary>
        /// Closes the tabs right of the selected one. The index stays fixed while the following
        /// tabs slide into it; once no tab is left at that index, reading TabPages throws and the
        /// catch ends the loop. With five tabs and tab 1 selected, index 2 is removed three times.
        /// </summary>
        private void filesAtRightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = tabControlFiles.SelectedIndex + 1;
            try 
            {
                while (index != tabControlFiles.SelectedIndex)
                {
                    ((OneFile)tabControlFiles.TabPages[index].Tag).Dispose();
                    tabControlFiles.TabPages.RemoveAt(index);
                }
            }
            catch (Exception exec)
            {
            }    
        }
        
        /// <summary>
        /// Closes the tabs left of the selected one by removing index 0 until the selected tab has
        /// moved to index 0; with tab 3 selected, three tabs go, and with tab 0 selected none do.
        /// </summary>
        private void filesAtLeftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = 0;
            try 
            {
                while (index != tabControlFiles.SelectedIndex)
                {
                    ((OneFile)tabControlFiles.TabPages[index].Tag).Dispose();
                    tabControlFiles.TabPages.RemoveAt(index);
                }
            }
            catch (Exception exec)
            {
            }    
        }
        
        /// <summary>
        /// Same backward walk as the first part of CloseAllFiles, leaving the selected tab and the
        /// active file in place.
        /// </summary>
        private void allButThisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int selectedIndex = tabControlFiles.SelectedIndex;
            for (int index = tabControlFiles.TabCount - 1; index >= 0; index --)
            {
                if (index != selectedIndex)
                {
                    ((OneFile)tabControlFiles.TabPages[index].Tag).Dispose();
                    tabControlFiles.TabPages.RemoveAt(index);
                }
            }            
        }
        
        /// <summary>
        /// Writes the active box's text to a new file beside the original and, when
        /// OpenAfterDuplicate is set, opens it in a new tab. The new name is the full path with its
        /// extension added once more, so "C:\logs\app.log" becomes "C:\logs\app.log.log".
        /// </summary>
        private void toolStripTabDuplicate_Click(object sender, EventArgs e)
        {
            // Duplicate the file
            FileInfo fi = new FileInfo(m_activeOneFile.FullFileName);
            string ext = fi.Extension;
            string newFileName = "";
            bool found = false;
            
            // If no free name turns up within MaximumNumberOfDuplicates tries, an error quoting
            // the maximum is shown and nothing is written.
            for (int i = 0; i < Properties.Settings.Default.MaximumNumberOfDuplicates; i++)
            {
                newFileName = m_activeOneFile.FullFileName + ext;
                FileInfo dfi = new FileInfo(newFileName);
                if (!dfi.Exists)
                {
                    found = true;
                    break;
                }
            }
            
            if (!found)
            {
                MessageBox.Show(this, "Maximum number (" + Properties.Settings.Default.MaximumNumberOfDuplicates.ToString() + ") for this file has been reached. No more duplicates can be created!", "Duplicate file failed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            FileStream fs = null;
            try
            {
                // CreateNew throws if the file exists by now, and the catch reports it; the writer
                // uses StreamWriter's default UTF-8 encoding.
                fs = new FileStream(newFileName, FileMode.CreateNew, FileAccess.Write, FileShare.ReadWrite);
                if (fs != null) 
                {
                    StreamWriter w = new StreamWriter(fs);
                    w.Write(m_activeOneFile.TextBox.Text);
                    w.Flush();
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Duplicate failed. Reason: " + ex.Message, "Duplicate file failed.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Instance.Error("Duplicate failed. Reason: " + ex.ToString());
                return;
            }
            finally
            {
                if (fs != null) 
                {
                    // Closing an already closed FileStream has no further effect, so the close in
                    // the try and this one do not clash.
                    fs.Close();
                }
            }

            if (Properties.Settings.Default.OpenAfterDuplicate) 
            {
                // A null DocsMan keeps the duplicate out of the documents list.
                OpenOneFile(newFileName, null);
            }
        }
        
        private void toolStripTabCopyAll_Click(object sender, EventArgs e)
        {
            // Selecting all and then deselecting copies the whole text without leaving it
            // selected. The range is selected as Mono's SelectAll misses it with the caret at the end.
            m_activeOneFile.TextBox.Select(0, m_activeOneFile.TextBox.TextLength);
            m_activeOneFile.TextBox.Copy();
            m_activeOneFile.TextBox.DeselectAll();
        }
        
        /// <summary>
        /// Ribbon Find and Replace both come here and open the modal find dialog on the active box;
        /// the EventArgs overload below does the same for the tab menu's Search.
        /// </summary>
        private void toolStripTabSearch_Click(object sender, QCompositeEventArgs e)
        {
            if (m_activeOneFile == null) return;
            DialogFind d = new DialogFind(m_activeOneFile.TextBox);
            d.ShowDialog(this);
        }
        
        private void toolStripTabSearch_Click(object sender, EventArgs e)
        {
            if (m_activeOneFile == null) return;
            DialogFind d = new DialogFind(m_activeOneFile.TextBox);
            d.ShowDialog(this);
        }
        
        /// <summary>
        /// Shows the active file's path, creation and change times and its size on disk in a dialog
        /// of fixed size.
        /// </summary>
        private void infoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FileInfo fi = new FileInfo(m_activeOneFile.FullFileName);
            DialogInfo q = new DialogInfo();
            int maxWidth = 700;
            SizeF size = default(SizeF);
            Graphics g = q.CreateGraphics();
            // The path is measured in the box's font, wrapping at 700 pixels, so the measured
            // width stays within that limit.
            size = g.MeasureString(fi.FullName, q.textBoxFileName.Font, maxWidth);
            
            // Adjust the width of the dialog in order to accommodate filename
            float diff = size.Width - q.textBoxFileName.Width;
            // Grows dialog and box by the overflow: a path measuring 520 pixels in a 400-pixel box
            // widens both by 120.
            if (diff > 0) 
            {
              q.Width += (int) diff;
              q.textBoxFileName.Width += (int) diff;
            }
            
            q.textBoxFileName.Text = fi.FullName;
            q.textBoxCreated.Text = fi.CreationTime.ToString();
            q.textBoxModified.Text = fi.LastWriteTime.ToString();
            
            long i = fi.Length;          
            
            string Unit = "bytes";
            // Same 1000-based steps and truncation as the status bar: 2,345,678 bytes shows "2.00
            // Mb".
            long j = i / 1000000;
            
            if (j > 0)
            {
                Unit = "Mb";
                i = (i / 1000000);
            }
            else
            {
                j = i / 1000;
                if (j > 0)
                {
                    Unit = "Kb";
                    i = (i / 1000);
                }
            }

            q.textBoxSize.Text = String.Format("{0:0.00}",i) + " " + Unit;
            // Equal minimum and maximum sizes keep the dialog from being resized.
            q.MaximumSize = q.Size; 
            q.MinimumSize = q.Size;
            q.ShowDialog(this);
        }
        
        private void filterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_activeOneFile == null)
            {
                MessageBox.Show(this, "No active file to apply filter to. Open a file and then apply a filter to it", "No file to apply filter.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            // The clicked item's Text is the config key AddDynamicFilters gave it.
            string fName = ((ToolStripDropDownItem)(sender)).Text;
            FilterConfig fcfg = FilterMan.Instance.GetConfig(fName);
            ApplyFilter(fcfg);
        }
        
        /// <summary>
        /// Resets the active file's filtering and then applies the given config; with no active
        /// file nothing happens.
        /// </summary>
        private void ApplyFilter(FilterConfig fcfg)
        {
            if (m_activeOneFile != null )
            {
                m_activeOneFile.ResetFiltering();
                m_activeOneFile.ApplyFiltering(fcfg);
            }
        }

        private void manageFiltersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the filter dialog modally, passing it this form.
            DialogFilter dlg = new DialogFilter(this);
            dlg.ShowDialog();
        }
        
        private void clearFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_activeOneFile != null )
            {
                m_activeOneFile.ResetFiltering();
            }
        }
        
        /// <summary>
        /// Changes the font of the first occurrence of pstrFind in the active box. When the text is
        /// missing, Find returns -1, Select rejects the negative start, and the catch shows and
        /// logs the error.
        /// </summary>
        private void FindAndChangeFont(System.Drawing.Font font, string pstrFind)
        {
            try
            {
                if (m_activeOneFile != null)
                {
                    // select text that has to be changed
                    int start = m_activeOneFile.TextBox.Find(pstrFind);
                    int length = pstrFind.Length;
                    m_activeOneFile.TextBox.Select(start, length);
                    m_activeOneFile.TextBox.SelectionFont = font;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Trying to find the string " + pstrFind + "error: " + exc.Message, "Error searching for string", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Instance.Error("Trying to find the string " + pstrFind + "error: " + exc.ToString());
                return;
            }
        }
        
        /// <summary>
        /// Same search as FindAndChangeFont, setting the first occurrence's background colour.
        /// </summary>
        private void FindAndChangeWordBackColor(System.Drawing.Color color, string pstrFind)
        {
            try
            {
                if (m_activeOneFile != null)
                {
                    // select text that has to be changed
                    int start = m_activeOneFile.TextBox.Find(pstrFind);
                    int length = pstrFind.Length;
                    m_activeOneFile.TextBox.Select(start, length);
                    m_activeOneFile.TextBox.SelectionBackColor = color;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Trying to find the string " + pstrFind + "error: " + exc.Message, "Error searching for string", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Instance.Error("Trying to find the string " + pstrFind + "error: " + exc.ToString());
                return;
            }
        }
         
        /// <summary>
        /// Same search as FindAndChangeFont, setting the first occurrence's text colour.
        /// </summary>
        private void FindAndChangeWordForeColor(System.Drawing.Color color, string pstrFind)
        {
            try
            {
                if (m_activeOneFile != null)
                {
                    // select text that has to be changed
                    int start = m_activeOneFile.TextBox.Find(pstrFind);
                    int length = pstrFind.Length;
                    m_activeOneFile.TextBox.Select(start, length);
                    m_activeOneFile.TextBox.SelectionColor = color;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Trying to find the string " + pstrFind + "error: " + exc.Message, "Error searching for string", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Instance.Error("Trying to find the string " + pstrFind + "error: " + exc.ToString());
                return;
            }
        }
        
        private void button6_Click(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Clicks refresh the line and size panels; caret moves by keyboard leave them as they
        /// were.
        /// </summary>
        private void textBox_Click(object sender, System.EventArgs e)
        {
            PanelSetLineNumber();
            PanelSetFileSize();
        }
        
        private void MainFormTail_KeyDown(object sender, KeyEventArgs e)
        {
            if (m_activeOneFile == null) return;
			if (e.Control)
			{
				switch (e.KeyCode)
				{
					case Keys.B:
					    RichBoxUtils.SetBoldOnSelection(m_activeOneFile.TextBox);
					    e.Handled = true;
					    break;
					case Keys.U:
						RichBoxUtils.SetUnderlineOnSelection(m_activeOneFile.TextBox);
						e.Handled = true;
						break;
					case Keys.I:
						RichBoxUtils.SetItalicOnSelection(m_activeOneFile.TextBox);
						e.Handled = true;
					    break;
					case Keys.V:
					    pasteToolStripMenuItem_Click(sender, e);
					    e.Handled = true;
						break;
				}
			}
        }
        
        #region Methods for control events
        /// <summary>
        /// Flips the Tail toggle and stores the new state in the active file, which UpdateText and
        /// SetText read to decide whether to scroll to the end.
        /// </summary>
        private void qriTail_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (m_activeOneFile == null) return;
            qriTail.Checked = !qriTail.Checked;
            m_activeOneFile.ScrollToTheEnd = qriTail.Checked;
        }
        /// <summary>
        /// Ribbon Paste, Cut and Copy match the context menu commands but first return when no file
        /// is open.
        /// </summary>
        private void qRibbonPaste_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (m_activeOneFile == null) return;
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                m_activeOneFile.TextBox.Paste();
            }
        }
        
        private void qRibbonCut_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (m_activeOneFile == null) return;
            if (m_activeOneFile.TextBox.SelectionLength > 0)
            {
                m_activeOneFile.TextBox.Cut();
            }            
        }

        private void qRibbonCopy_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (m_activeOneFile == null) return;
            if (m_activeOneFile.TextBox.SelectionLength > 0)
            {
                m_activeOneFile.TextBox.Copy();
            }            
        }
        
        /// <summary>
        /// The ribbon style buttons pass the active box to RichBoxUtils; each returns at once with
        /// no file open.
        /// </summary>
        void qriBold_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (m_activeOneFile == null) return;
            RichBoxUtils.SetBoldOnSelection(m_activeOneFile.TextBox);
        }
        void qriItalic_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (m_activeOneFile == null) return;
            RichBoxUtils.SetItalicOnSelection(m_activeOneFile.TextBox);
        }
        void qriUnderline_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (m_activeOneFile == null) return;
            RichBoxUtils.SetUnderlineOnSelection(m_activeOneFile.TextBox);
        }
        void qriSubscript_ItemActivated(object sender, QCompositeEventArgs e)
        {
        }
        void qriSuperscript_ItemActivated(object sender, QCompositeEventArgs e)
        {
        }
        
        void qriChangeCase_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (m_activeOneFile == null) return;
            RichBoxUtils.SetChangeCaseOnSelection(m_activeOneFile.TextBox);
        }
        
        void qriTextHighlightColor_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (m_activeOneFile == null) return;
        }
        
        void qriTextColor_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (m_activeOneFile == null) return;
        }
        
        /// <summary>
        /// Hands the whole active box to RichBoxUtils' clear-formatting helper.
        /// </summary>
        private void qRibClearFormatting_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (m_activeOneFile == null) return;
            RichBoxUtils.SetClearFormattingOnAll(m_activeOneFile.TextBox);
        }

        /// <summary>
        /// The zoom buttons pass the active box to RichBoxUtils' increase and decrease helpers.
        /// </summary>
        private void qriFontIncrease_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (m_activeOneFile == null) return;
            RichBoxUtils.SetIncreasedFontOnAll(m_activeOneFile.TextBox);
        }

        private void qriFontDecrease_ItemActivated(object sender, QCompositeEventArgs e)
        {
            if (m_activeOneFile == null) return;
            RichBoxUtils.SetDecreasedFontOnAll(m_activeOneFile.TextBox);
        }
        
        /// <summary>
        /// Lists installed families that have a regular style, leaving out names starting with "AR
        /// ", and the whole sizes 8 through 15, eight entries since the loop stops before 16, then
        /// shows the saved font's family and size.
        /// </summary>
        private void LoadFontList()
        {
            List<string> items = new List<string>();
            foreach(FontFamily oneFontFamily in m_fonts.Families) 
            {
                if ((oneFontFamily.IsStyleAvailable(FontStyle.Regular)) && (!oneFontFamily.Name.StartsWith("AR ")))
                {
                    items.Add(oneFontFamily.Name);
                }
            }
            qriibFontFamily.InputBox.DataSource = items;
            qriibFontFamily.InputBox.Text = Properties.Settings.Default.TextFont.FontFamily.Name;
            
            List<string> itemsSize = new List<string>();
            
            for (int i = 8; i < 16; i++)
            {
                itemsSize.Add(i.ToString());
            }
            
            qriibFontSize.InputBox.DataSource = itemsSize;
            qriibFontSize.InputBox.Text = Properties.Settings.Default.TextFont.Size.ToString();
        }
        
        /// <summary>
        /// With no file open the boxes go back to the saved font. Otherwise a regular font built
        /// from the two boxes is applied to the whole active box. A size text that is not a whole
        /// number, such as "10.5", makes Int32.Parse throw; the message is shown and the boxes take
        /// the input box's own font. GDI+ substitutes a default family for an unknown name instead
        /// of throwing, so the boxes then show the substitute's name.
        /// </summary>
        private void qriibFontFamily_InputBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Drawing.Font NewFont = null;
            if (m_activeOneFile == null) 
            {
                qriibFontFamily.InputBox.Text = Properties.Settings.Default.TextFont.FontFamily.Name;
                qriibFontSize.InputBox.Text = Properties.Settings.Default.TextFont.Size.ToString();
                return;
            }
            
            try
            {
                // get new font
                NewFont = new Font(qriibFontFamily.InputBox.Text, (float)Int32.Parse(qriibFontSize.InputBox.Text), FontStyle.Regular);
                RichBoxUtils.SetFontOnAll(m_activeOneFile.TextBox, NewFont);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Can't change to font: " + qriibFontFamily.InputBox.Text + " - " + exc.Message, "Error changing current font", MessageBoxButtons.OK, MessageBoxIcon.Information);
                NewFont = (Font)qriibFontFamily.InputBox.Font;
            }
            qriibFontFamily.InputBox.Text = NewFont.FontFamily.Name;
            qriibFontSize.InputBox.Text = NewFont.Size.ToString();
        }
        
        /// <summary>
        /// Same as the family handler, except that with no file open it returns without resetting
        /// the boxes.
        /// </summary>
        private void qriibFontSize_InputBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Drawing.Font NewFont = null;
            if (m_activeOneFile == null)
            {
                return;
            }
            
            try
            {
                // get new font
                NewFont = new Font(qriibFontFamily.InputBox.Text, (float)Int32.Parse(qriibFontSize.InputBox.Text), FontStyle.Regular);
                RichBoxUtils.SetFontOnAll(m_activeOneFile.TextBox, NewFont);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Can't change to font: " + qriibFontFamily.InputBox.Text + " - " + exc.Message, "Error changing current font", MessageBoxButtons.OK, MessageBoxIcon.Information);
                NewFont = (Font)qriibFontFamily.InputBox.Font;
            }
            qriibFontFamily.InputBox.Text = NewFont.FontFamily.Name;
            qriibFontSize.InputBox.Text = NewFont.Size.ToString();
        }
        #endregion
	}
}
