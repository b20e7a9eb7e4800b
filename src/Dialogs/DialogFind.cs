/**
 * @file 
 * @date 18 Jan 2014
 * @brief File containing the necesseries for the find. 
 *
 * 
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Qios.DevSuite;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace WinTailMulti.Dialogs
{
    /**
     * @brief Class for the find implementation .
     *
     * The class does the find in a richTextBox element 
     * rtf type of text.
     */
    public class DialogFind : WinTailMulti.Dialogs.DialogBase
    {
        /// <summary>
        /// The rich text box that every find and replace handler reads, selects in and edits; it is
        /// passed in by the constructor and never replaced.
        /// </summary>
        RichTextBox m_textBox;
        /// <summary>
        /// Replace mode uses Max and find mode uses Min. Max is 34 pixels taller, and the
        /// bottom-anchored panel and buttons move down by that amount when the form grows.
        /// </summary>
        Size Max = new Size ( 373 , 272 );
        Size Min = new Size ( 373 , 238 );

        /**
         * @brief Constructor
         *
         * Receive the richTextBox parameter and calls the initialize component. 
         * @param textBox Receives the rich text box pointer to be manipulated.
         */
        public DialogFind ( RichTextBox textBox )
        {
            // InitializeComponent sets the dialog to find mode: the Find item is checked and both
            // replace buttons are hidden. The size limits below match that state.
            InitializeComponent();

            m_textBox = textBox;
            // Setting both limits to the same size stops the user from resizing the dialog. The
            // mode handlers keep this rule by pinning both limits to Min or Max.
            MaximumSize = Min;
            MinimumSize = Min;
        }

        #region Designer
        /// <summary>
        /// Builds the controls and wires the ribbon item, button and Load handlers. The Find and
        /// Replace ribbon items act as a two-state mode switch.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogFind));
            this.panel1 = new System.Windows.Forms.Panel();
            this.qRibbonLaunchBarHost2 = new Qios.DevSuite.Components.Ribbon.QRibbonLaunchBarHost();
            this.qRibbonLaunchBar = new Qios.DevSuite.Components.Ribbon.QRibbonLaunchBar();
            this.qRibbonItemFind = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.qRibbonItemReplace = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.groupBoxFindOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxStartAtTop = new System.Windows.Forms.CheckBox();
            this.checkBoxWholeWord = new System.Windows.Forms.CheckBox();
            this.checkBoxMatchCase = new System.Windows.Forms.CheckBox();
            this.qButtonReplaceAll = new Qios.DevSuite.Components.QButton();
            this.qButtonReplace = new Qios.DevSuite.Components.QButton();
            this.qccomboLookWhere = new Qios.DevSuite.Components.QComboBox();
            this.qButtonFindNext = new Qios.DevSuite.Components.QButton();
            this.qMarkupLabel1 = new Qios.DevSuite.Components.QMarkupLabel();
            this.qMarkupLabel3 = new Qios.DevSuite.Components.QMarkupLabel();
            this.qTextFindWhat = new Qios.DevSuite.Components.QTextBox();
            this.qRibbonItem25 = new Qios.DevSuite.Components.Ribbon.QRibbonItem();
            this.panelChoices = new System.Windows.Forms.Panel();
            this.qMarkupLabelReplaceWith = new Qios.DevSuite.Components.QMarkupLabel();
            this.qTextBoxReplaceWith = new Qios.DevSuite.Components.QTextBox();
            this.qButtonFindPrevious = new Qios.DevSuite.Components.QButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonLaunchBarHost2)).BeginInit();
            this.groupBoxFindOptions.SuspendLayout();
            this.panelChoices.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelText
            // 
            this.labelText.Size = new System.Drawing.Size(91, 13);
            this.labelText.Text = "Find and Replace";
            // 
            // buttonClose
            // 
            this.buttonClose.FlatAppearance.BorderSize = 0;
            this.buttonClose.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.buttonClose.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveBorder;
            this.buttonClose.Location = new System.Drawing.Point(347, 6);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.qRibbonLaunchBarHost2);
            this.panel1.Location = new System.Drawing.Point(12, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(345, 28);
            this.panel1.TabIndex = 44;
            // 
            // qRibbonLaunchBarHost2
            // 
            this.qRibbonLaunchBarHost2.Configuration.Padding = new Qios.DevSuite.Components.QPadding(1, 1, 1, 1);
            this.qRibbonLaunchBarHost2.Dock = System.Windows.Forms.DockStyle.Top;
            this.qRibbonLaunchBarHost2.LaunchBar = this.qRibbonLaunchBar;
            this.qRibbonLaunchBarHost2.Location = new System.Drawing.Point(0, 0);
            this.qRibbonLaunchBarHost2.Name = "qRibbonLaunchBarHost2";
            this.qRibbonLaunchBarHost2.Size = new System.Drawing.Size(345, 26);
            this.qRibbonLaunchBarHost2.TabIndex = 29;
            this.qRibbonLaunchBarHost2.Text = "qRibbonLaunchBarHost2";
            // 
            // qRibbonLaunchBar
            // 
            this.qRibbonLaunchBar.Configuration.DefaultItemConfiguration.TitleConfiguration.Visible = Qios.DevSuite.Components.QTristateBool.Undefined;
            this.qRibbonLaunchBar.Items.Add(this.qRibbonItemFind);
            this.qRibbonLaunchBar.Items.Add(this.qRibbonItemReplace);
            // 
            // qRibbonItemFind
            // 
            this.qRibbonItemFind.Checked = true;
            this.qRibbonItemFind.HotkeyText = "13";
            this.qRibbonItemFind.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibbonItemFind.Icon")));
            this.qRibbonItemFind.ItemName = "Find";
            this.qRibbonItemFind.Title = "Find";
            this.qRibbonItemFind.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qRibbonItemFind_ItemActivated);
            // 
            // qRibbonItemReplace
            // 
            this.qRibbonItemReplace.HotkeyText = "14";
            this.qRibbonItemReplace.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibbonItemReplace.Icon")));
            this.qRibbonItemReplace.ItemName = "Replace";
            this.qRibbonItemReplace.Title = "Replace";
            this.qRibbonItemReplace.ItemActivated += new Qios.DevSuite.Components.QCompositeEventHandler(this.qRibbonItemReplace_ItemActivated);
            // 
            // groupBoxFindOptions
            // 
            this.groupBoxFindOptions.Controls.Add(this.checkBoxStartAtTop);
            this.groupBoxFindOptions.Controls.Add(this.checkBoxWholeWord);
            this.groupBoxFindOptions.Controls.Add(this.checkBoxMatchCase);
            this.groupBoxFindOptions.Location = new System.Drawing.Point(4, 5);
            this.groupBoxFindOptions.Name = "groupBoxFindOptions";
            this.groupBoxFindOptions.Size = new System.Drawing.Size(341, 41);
            this.groupBoxFindOptions.TabIndex = 63;
            this.groupBoxFindOptions.TabStop = false;
            this.groupBoxFindOptions.Text = "Find Options";
            // 
            // checkBoxStartAtTop
            // 
            this.checkBoxStartAtTop.AutoSize = true;
            this.checkBoxStartAtTop.Checked = true;
            this.checkBoxStartAtTop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxStartAtTop.Location = new System.Drawing.Point(266, 20);
            this.checkBoxStartAtTop.Name = "checkBoxStartAtTop";
            this.checkBoxStartAtTop.Size = new System.Drawing.Size(67, 17);
            this.checkBoxStartAtTop.TabIndex = 2;
            this.checkBoxStartAtTop.Text = "From top";
            this.checkBoxStartAtTop.UseVisualStyleBackColor = true;
            // 
            // checkBoxWholeWord
            // 
            this.checkBoxWholeWord.AutoSize = true;
            this.checkBoxWholeWord.Location = new System.Drawing.Point(133, 20);
            this.checkBoxWholeWord.Name = "checkBoxWholeWord";
            this.checkBoxWholeWord.Size = new System.Drawing.Size(88, 17);
            this.checkBoxWholeWord.TabIndex = 1;
            this.checkBoxWholeWord.Text = "Whole words";
            this.checkBoxWholeWord.UseVisualStyleBackColor = true;
            // 
            // checkBoxMatchCase
            // 
            this.checkBoxMatchCase.AutoSize = true;
            this.checkBoxMatchCase.Location = new System.Drawing.Point(6, 18);
            this.checkBoxMatchCase.Name = "checkBoxMatchCase";
            this.checkBoxMatchCase.Size = new System.Drawing.Size(82, 17);
            this.checkBoxMatchCase.TabIndex = 0;
            this.checkBoxMatchCase.Text = "Match case";
            this.checkBoxMatchCase.UseVisualStyleBackColor = true;
            // 
            // qButtonReplaceAll
            // 
            this.qButtonReplaceAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.qButtonReplaceAll.Configuration.ContentLayoutOrder = "Text, Image";
            this.qButtonReplaceAll.Configuration.TextConfiguration.ContentAlignmentHorizontal = Qios.DevSuite.Components.QPartAlignment.Far;
            this.qButtonReplaceAll.Image = null;
            this.qButtonReplaceAll.Location = new System.Drawing.Point(294, 198);
            this.qButtonReplaceAll.Name = "qButtonReplaceAll";
            this.qButtonReplaceAll.Size = new System.Drawing.Size(65, 26);
            this.qButtonReplaceAll.TabIndex = 60;
            this.qButtonReplaceAll.Text = "Replace All";
            this.qButtonReplaceAll.Visible = false;
            this.qButtonReplaceAll.Click += new System.EventHandler(this.qButtonReplaceAll_Click);
            // 
            // qButtonReplace
            // 
            this.qButtonReplace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.qButtonReplace.Configuration.ContentLayoutOrder = "Text, Image";
            this.qButtonReplace.Configuration.TextConfiguration.ContentAlignmentHorizontal = Qios.DevSuite.Components.QPartAlignment.Far;
            this.qButtonReplace.Image = null;
            this.qButtonReplace.Location = new System.Drawing.Point(219, 198);
            this.qButtonReplace.Name = "qButtonReplace";
            this.qButtonReplace.Size = new System.Drawing.Size(65, 26);
            this.qButtonReplace.TabIndex = 59;
            this.qButtonReplace.Text = "Replace";
            this.qButtonReplace.Visible = false;
            this.qButtonReplace.Click += new System.EventHandler(this.qButtonReplace_Click);
            // 
            // qccomboLookWhere
            // 
            this.qccomboLookWhere.AutoCompleteCustomSource.AddRange(new string[] {
            "All Documents"});
            this.qccomboLookWhere.Configuration.InputBoxButtonDrawNormal = Qios.DevSuite.Components.QInputBoxButtonDrawType.DrawButtonNormal;
            this.qccomboLookWhere.Items.AddRange(new object[] {
            "This Document",
            "All Doxuments"});
            this.qccomboLookWhere.Location = new System.Drawing.Point(169, 115);
            this.qccomboLookWhere.Name = "qccomboLookWhere";
            this.qccomboLookWhere.SelectedIndex = 0;
            this.qccomboLookWhere.SelectedItem = "This Document";
            this.qccomboLookWhere.Size = new System.Drawing.Size(188, 19);
            this.qccomboLookWhere.TabIndex = 58;
            this.qccomboLookWhere.Tag = "";
            this.qccomboLookWhere.Text = "This Document";
            // 
            // qButtonFindNext
            // 
            this.qButtonFindNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.qButtonFindNext.Configuration.ContentLayoutOrder = "Text, Image";
            this.qButtonFindNext.Configuration.TextConfiguration.ContentAlignmentHorizontal = Qios.DevSuite.Components.QPartAlignment.Far;
            this.qButtonFindNext.Image = null;
            this.qButtonFindNext.Location = new System.Drawing.Point(12, 198);
            this.qButtonFindNext.Name = "qButtonFindNext";
            this.qButtonFindNext.Size = new System.Drawing.Size(65, 26);
            this.qButtonFindNext.TabIndex = 56;
            this.qButtonFindNext.Text = "Next";
            this.qButtonFindNext.Click += new System.EventHandler(this.qButtonFindNext_Click);
            // 
            // qMarkupLabel1
            // 
            this.qMarkupLabel1.Location = new System.Drawing.Point(120, 118);
            this.qMarkupLabel1.MarkupText = "<b>Look in:</b>";
            this.qMarkupLabel1.Name = "qMarkupLabel1";
            this.qMarkupLabel1.Size = new System.Drawing.Size(54, 13);
            this.qMarkupLabel1.TabIndex = 54;
            // 
            // qMarkupLabel3
            // 
            this.qMarkupLabel3.Location = new System.Drawing.Point(12, 67);
            this.qMarkupLabel3.MarkupText = "<b>Find what:</b>";
            this.qMarkupLabel3.Name = "qMarkupLabel3";
            this.qMarkupLabel3.Size = new System.Drawing.Size(82, 13);
            this.qMarkupLabel3.TabIndex = 55;
            // 
            // qTextFindWhat
            // 
            this.qTextFindWhat.Location = new System.Drawing.Point(12, 84);
            this.qTextFindWhat.Name = "qTextFindWhat";
            this.qTextFindWhat.Size = new System.Drawing.Size(347, 19);
            this.qTextFindWhat.TabIndex = 53;
            // 
            // qRibbonItem25
            // 
            this.qRibbonItem25.HotkeyText = "12";
            this.qRibbonItem25.Icon = ((System.Drawing.Icon)(resources.GetObject("qRibbonItem25.Icon")));
            this.qRibbonItem25.Title = "MySecondItem";
            // 
            // panelChoices
            // 
            this.panelChoices.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelChoices.Controls.Add(this.groupBoxFindOptions);
            this.panelChoices.Location = new System.Drawing.Point(12, 135);
            this.panelChoices.Name = "panelChoices";
            this.panelChoices.Size = new System.Drawing.Size(355, 54);
            this.panelChoices.TabIndex = 64;
            // 
            // qMarkupLabelReplaceWith
            // 
            this.qMarkupLabelReplaceWith.Location = new System.Drawing.Point(12, 133);
            this.qMarkupLabelReplaceWith.MarkupText = "<b>Replace with:</b>";
            this.qMarkupLabelReplaceWith.Name = "qMarkupLabelReplaceWith";
            this.qMarkupLabelReplaceWith.Size = new System.Drawing.Size(82, 13);
            this.qMarkupLabelReplaceWith.TabIndex = 63;
            // 
            // qTextBoxReplaceWith
            // 
            this.qTextBoxReplaceWith.Location = new System.Drawing.Point(12, 149);
            this.qTextBoxReplaceWith.Name = "qTextBoxReplaceWith";
            this.qTextBoxReplaceWith.Size = new System.Drawing.Size(343, 19);
            this.qTextBoxReplaceWith.TabIndex = 62;
            // 
            // qButtonFindPrevious
            // 
            this.qButtonFindPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.qButtonFindPrevious.Configuration.ContentLayoutOrder = "Text, Image";
            this.qButtonFindPrevious.Configuration.TextConfiguration.ContentAlignmentHorizontal = Qios.DevSuite.Components.QPartAlignment.Far;
            this.qButtonFindPrevious.Image = null;
            this.qButtonFindPrevious.Location = new System.Drawing.Point(87, 198);
            this.qButtonFindPrevious.Name = "qButtonFindPrevious";
            this.qButtonFindPrevious.Size = new System.Drawing.Size(65, 26);
            this.qButtonFindPrevious.TabIndex = 65;
            this.qButtonFindPrevious.Text = "Previous";
            this.qButtonFindPrevious.Click += new System.EventHandler(this.qButtonFindPrevious_Click);
            // 
            // DialogFind
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(367, 232);
            this.Controls.Add(this.qButtonFindPrevious);
            this.Controls.Add(this.panelChoices);
            this.Controls.Add(this.qMarkupLabelReplaceWith);
            this.Controls.Add(this.qTextBoxReplaceWith);
            this.Controls.Add(this.qButtonReplace);
            this.Controls.Add(this.qccomboLookWhere);
            this.Controls.Add(this.qButtonFindNext);
            this.Controls.Add(this.qMarkupLabel1);
            this.Controls.Add(this.qButtonReplaceAll);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.qMarkupLabel3);
            this.Controls.Add(this.qTextFindWhat);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(373, 238);
            this.Name = "DialogFind";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WinTailMulti - Search";
            this.Load += new System.EventHandler(this.DialogFind_Load);
            this.Controls.SetChildIndex(this.qTextFindWhat, 0);
            this.Controls.SetChildIndex(this.qMarkupLabel3, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.qButtonReplaceAll, 0);
            this.Controls.SetChildIndex(this.qMarkupLabel1, 0);
            this.Controls.SetChildIndex(this.qButtonFindNext, 0);
            this.Controls.SetChildIndex(this.qccomboLookWhere, 0);
            this.Controls.SetChildIndex(this.qButtonReplace, 0);
            this.Controls.SetChildIndex(this.qTextBoxReplaceWith, 0);
            this.Controls.SetChildIndex(this.qMarkupLabelReplaceWith, 0);
            this.Controls.SetChildIndex(this.labelText, 0);
            this.Controls.SetChildIndex(this.buttonClose, 0);
            this.Controls.SetChildIndex(this.panelChoices, 0);
            this.Controls.SetChildIndex(this.qButtonFindPrevious, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonLaunchBarHost2)).EndInit();
            this.groupBoxFindOptions.ResumeLayout(false);
            this.groupBoxFindOptions.PerformLayout();
            this.panelChoices.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private void qRibbonItemReplace_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // Clicking an item that is already active does nothing, so the form is not resized
            // again.
            if (qRibbonItemReplace.Checked)
            {
                return;
            }

            qRibbonItemReplace.Checked = true;
            qRibbonItemFind.Checked = false;
            qButtonReplace.Visible = true;
            qButtonReplaceAll.Visible = true;

            // Size is set first, and then both limits are set to Max. Setting MinimumSize to Max
            // also makes the form grow to Max if a smaller old maximum held Size back.
            Size = Max;
            MaximumSize = Max;
            MinimumSize = Max;
        }

        private void qRibbonItemFind_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // This mirrors the replace handler: it returns to find mode, hides the replace buttons
            // and shrinks the form to Min.
            if (qRibbonItemFind.Checked)
            {
                return;
            }

            qRibbonItemFind.Checked = true;
            qRibbonItemReplace.Checked = false;
            qButtonReplace.Visible = false;
            qButtonReplaceAll.Visible = false;

            Size = Min;
            MaximumSize = Min;
            MinimumSize = Min;
        }
        
        private void DialogFind_Load(object sender, EventArgs e)
        {

        }

        /**
         * @brief Find next element in line with cursor
         *
         * Find the next element matching the string after the cursor in the code file. 
         * @param sender Does the find os the sender
         * @param e Event args passed to call the Click handler function.
         */
        private void qButtonFindNext_Click(object sender, EventArgs e)
        {
            // An empty search string does nothing and shows no message.
            if (qTextFindWhat.Text.Length <= 0)
            {
                return;
            }

            // The search starts two characters past the current selection start, so a match that
            // is already selected is not found again. For example, with a match selected at 10,
            // the search starts at 12.
            int findpos = m_textBox.SelectionStart + 2;

            // If the start is past the end and From top is checked, the search wraps to 0 without
            // asking. Otherwise the user chooses whether to wrap, and answering No ends the
            // search.
            if (findpos >= m_textBox.Text.Length && checkBoxStartAtTop.Checked)
            {
                findpos = 0;
            }
            else if (findpos >= m_textBox.Text.Length)
            {
                DialogResult Answer = MessageBox.Show(this ,"Reached the end of the file.  Start from the beginning?", "End of document reached.", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Answer != DialogResult.Yes)
                {
                    return;
                }

                findpos = 0;
            }

            StringComparison stringComparison;

            // Match case picks an exact ordinal comparison; otherwise case is ignored. Neither
            // option applies culture rules.
            if (checkBoxMatchCase.Checked)
            {
                stringComparison = StringComparison.Ordinal;
            }
            else
            {
                stringComparison = StringComparison.OrdinalIgnoreCase;                
            }

            findpos = m_textBox.Text.IndexOf(qTextFindWhat.Text, findpos, stringComparison);
            // IndexOf returns -1 when nothing is found from findpos on. With From top checked, one
            // more search runs from the start of the text.
            if (findpos < 0 && checkBoxStartAtTop.Checked)
            {
                // search from beginning
                findpos = 0;
                findpos = m_textBox.Text.IndexOf(qTextFindWhat.Text, findpos, stringComparison);
            }

            if (findpos < 0)
            {
                MessageBox.Show (this , "String: '" + qTextFindWhat.Text.ToString() + "' not found", "No Matches", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Selecting the match moves SelectionStart to it, and the next call offsets from
            // there. Focus returns to the text box so the selection shows.
            m_textBox.Select(findpos, qTextFindWhat.Text.Length);
            m_textBox.ScrollToCaret();
            m_textBox.Focus();
        }

        /**
         * @brief Find prior element in line with cursor
         *
         * Find the prior element matching the string after the cursor in the code file. 
         * @param sender Does the find os the sender
         * @param e Event args passed to call the Click handler function.
         */
        private void qButtonFindPrevious_Click(object sender, EventArgs e)
        {
            if (qTextFindWhat.Text.Length <= 0)
            {
                return;
            }

            // The backward search starts two characters before the selection start, so a match
            // that is already selected lies past the start index and is skipped.
            int findpos = m_textBox.SelectionStart - 2;

            // At or before the start, From top wraps to the end of the text. Without it, the
            // prompt below decides whether to wrap.
            if (findpos <= 0 && checkBoxStartAtTop.Checked)
            {
                findpos = m_textBox.Text.Length;
            }

            if (findpos <= 0)
            {
                DialogResult Answer = MessageBox.Show (this , "Reached the start of the file.  Start from the end again?", "Start of document reached.", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Answer != DialogResult.Yes)
                {
                    return;
                }

                findpos = m_textBox.Text.Length;
            }

            StringComparison stringComparison;

            if (checkBoxMatchCase.Checked)
            {
                stringComparison = StringComparison.Ordinal;
            }
            else
            {
                stringComparison = StringComparison.OrdinalIgnoreCase;
            }

            // LastIndexOf searches backward from findpos. With From top checked, a miss is retried
            // once from the end of the text.
            findpos = m_textBox.Text.LastIndexOf(qTextFindWhat.Text, findpos, stringComparison);
            if (findpos < 0 && checkBoxStartAtTop.Checked)
            {
                // search back from the end
                findpos = m_textBox.Text.Length;
                findpos = m_textBox.Text.LastIndexOf(qTextFindWhat.Text, findpos, stringComparison);
            }

            if (findpos < 0)
            {
                MessageBox.Show (this , "String: " + qTextFindWhat.Text.ToString() + " not found", "No Matches", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            m_textBox.Select(findpos, qTextFindWhat.Text.Length);
            m_textBox.ScrollToCaret();
            m_textBox.Focus();
        }

        // Check whether the search string is valid
        public string IsValidSearch()
        {
            // An empty result means the search is valid; a non-empty result is the message to
            // show.
            string Result = String.Empty;

            if (qTextFindWhat.Text.Length <= 0)
            {
                Result = "The search string is empty";
            }

            return Result;
        }

        private void qButtonReplace_Click(object sender, EventArgs e)
        {
            if (qTextFindWhat.Text.Length <= 0)
            {
                return;
            }

            // The current selection is overwritten with the replacement text, which leaves the
            // caret after the inserted text. The search for the next match then starts from there.
            if (m_textBox.SelectedText.Length != 0)
            {
                m_textBox.SelectedText = qTextBoxReplaceWith.Text;
            }

            // The search that follows matches Next, with the same two-character offset and
            // end-of-text handling.
            int findpos = m_textBox.SelectionStart + 2;

            if (findpos >= m_textBox.Text.Length && checkBoxStartAtTop.Checked)
            {
                findpos = 0;
            }
            else if (findpos >= m_textBox.Text.Length)
            {
                DialogResult Answer = MessageBox.Show(this ,"Reached the end of the file.  Start from the beginning?", "End of document reached.", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Answer != DialogResult.Yes)
                {
                    return;
                }

                findpos = 0;
            }

            StringComparison stringComparison;

            if (checkBoxMatchCase.Checked)
            {
                stringComparison = StringComparison.Ordinal;
            }
            else
            {
                stringComparison = StringComparison.OrdinalIgnoreCase;                
            }            

            findpos = m_textBox.Text.IndexOf(qTextFindWhat.Text, findpos, stringComparison);
            // Unlike Next, a miss here is not retried from the top, even with From top checked.
            if (findpos < 0)
            {
                MessageBox.Show (this , "String: '" + qTextFindWhat.Text.ToString() + "' not found", "No Matches", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            m_textBox.Select(findpos, qTextFindWhat.Text.Length);
            m_textBox.ScrollToCaret();
            m_textBox.Focus();
       }

        private void qButtonReplaceAll_Click(object sender, EventArgs e)
        {
            if (qTextFindWhat.Text.Length <= 0)
            {
                return;
            }

            // The selection start and length are saved as plain offsets and restored after the
            // whole content is replaced. They are not adjusted for changes in text length.
            int StartPosition = m_textBox.SelectionStart;
            int SelectionLength = m_textBox.SelectionLength;

            // The replacement works on the RTF markup string, not the plain Text. Both strings are
            // trimmed, and String.Replace compares case-sensitively, so the Match case and From
            // top settings have no effect here.
            m_textBox.Rtf = m_textBox.Rtf.Replace(qTextFindWhat.Text.Trim(), qTextBoxReplaceWith.Text.Trim());

            m_textBox.SelectionStart = StartPosition;
            m_textBox.SelectionLength = SelectionLength;

            m_textBox.Focus();
        }
        /// <summary>
        /// These are the controls built in InitializeComponent. The handlers read qTextFindWhat,
        /// qTextBoxReplaceWith, checkBoxMatchCase and checkBoxStartAtTop, and the mode handlers
        /// toggle the ribbon items and replace buttons.
        /// </summary>
        private Qios.DevSuite.Components.Ribbon.QRibbonLaunchBarHost qRibbonLaunchBarHost2;
        private Qios.DevSuite.Components.Ribbon.QRibbonLaunchBar qRibbonLaunchBar;
        private Qios.DevSuite.Components.Ribbon.QRibbonItem qRibbonItemFind;
        private Qios.DevSuite.Components.QButton qButtonFindPrevious;
        private Qios.DevSuite.Components.Ribbon.QRibbonItem qRibbonItemReplace;
        private Panel panel1;
        private GroupBox groupBoxFindOptions;
        private CheckBox checkBoxStartAtTop;
        private CheckBox checkBoxWholeWord;
        private CheckBox checkBoxMatchCase;
        private QButton qButtonReplaceAll;
        private QButton qButtonReplace;
        private QComboBox qccomboLookWhere;
        private QButton qButtonFindNext;
        public QMarkupLabel qMarkupLabel1;
        public QMarkupLabel qMarkupLabel3;
        private QTextBox qTextFindWhat;
        private Qios.DevSuite.Components.Ribbon.QRibbonItem qRibbonItem25;
        private Panel panelChoices;
        public QMarkupLabel qMarkupLabelReplaceWith;
        private QTextBox qTextBoxReplaceWith;
        
    }
}
