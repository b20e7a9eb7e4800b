/*
 * A dialog that edits FilterMan's filters through a mode bar. List enables the combo box and
 * disables the edit panel; New and Edit do the reverse. Save validates the input and then adds or
 * edits a filter depending on whether the name box is read-only, which serves as the edit-mode
 * flag. After a change it rebinds the combo box to FilterMan's keys and asks the parent to
 * rebuild. The colours and font are kept in three fields that only ShowFilterLook sets, together
 * with the preview box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using WinTailMulti.ConfigItems;
using WinTailMulti.ListManagers;

namespace WinTailMulti.Dialogs
{
    /// <summary>
    /// Manages the named text filters of FilterMan with the List, New, Edit, Remove and Save flow
    /// of the settings dialog's FTP and mail pages. After a change the main form rebuilds its tab
    /// menu's Text Filters list.
    /// </summary>
    public class DialogFilter : DialogBase
    {
        /// <summary>
        /// Used only to call AddDynamicFilters after a filter is saved or removed.
        /// </summary>
        private MainFormTail m_parent;
        private FilterMan m_filterMan = FilterMan.Instance;
        /// <summary>
        /// The look of the filter being entered. SaveFilterConfig stores these values, and the
        /// colour and font buttons start their dialogs from them.
        /// </summary>
        private Color m_foreground;
        private Color m_background;
        private Font m_textFont;

        private QccHorizonta qccHorizontalFilter;
        private Label labelFilterName;
        private ComboBox comboBoxFilterName;
        private Panel filterPanelConfig;
        private Label labelName;
        private TextBox textBoxFilterName;
        private Label labelKeyword;
        private TextBox textBoxKeyword;
        private CheckBox checkBoxIgnoreCase;
        private CheckBox checkBoxExclusive;
        private Button buttonTextColor;
        private Button buttonBackColor;
        private Button buttonFont;
        private TextBox textBoxExample;
        private ColorDialog colorDialog;
        private FontDialog fontDialog;

        public DialogFilter(MainFormTail parent)
        {
            m_parent = parent;
            InitializeComponent();

            // With no filters defined, ReloadFilterConfig also fills the panel and the look fields
            // with defaults. The dialog then opens in List mode.
            ReloadFilterConfig();
            qccHorizontalFilter.HList.Checked = true;
            comboBoxFilterName.Enabled = true;
            filterPanelConfig.Enabled = false;
        }

        private void InitializeComponent()
        {
            this.qccHorizontalFilter = new QccHorizonta();
            this.labelFilterName = new Label();
            this.comboBoxFilterName = new ComboBox();
            this.filterPanelConfig = new Panel();
            this.labelName = new Label();
            this.textBoxFilterName = new TextBox();
            this.labelKeyword = new Label();
            this.textBoxKeyword = new TextBox();
            this.checkBoxIgnoreCase = new CheckBox();
            this.checkBoxExclusive = new CheckBox();
            this.buttonTextColor = new Button();
            this.buttonBackColor = new Button();
            this.buttonFont = new Button();
            this.textBoxExample = new TextBox();
            this.colorDialog = new ColorDialog();
            this.fontDialog = new FontDialog();
            ((System.ComponentModel.ISupportInitialize)(this.qccHorizontalFilter)).BeginInit();
            this.filterPanelConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelText
            // 
            this.labelText.Text = "Text Filters";
            // 
            // buttonClose
            // 
            this.buttonClose.FlatAppearance.BorderSize = 0;
            this.buttonClose.Location = new Point(337, 4);
            // 
            // qccHorizontalFilter
            // 
            this.qccHorizontalFilter.Location = new Point(10, 26);
            this.qccHorizontalFilter.Name = "qccHorizontalFilter";
            this.qccHorizontalFilter.Size = new Size(340, 36);
            this.qccHorizontalFilter.ItemActivated += new QCompositeEventHandler(this.qccHorizontalFilter_ItemActivated);
            // 
            // labelFilterName, comboBoxFilterName
            // 
            this.labelFilterName.Location = new Point(12, 72);
            this.labelFilterName.Size = new Size(64, 20);
            this.labelFilterName.Text = "Filter";
            this.comboBoxFilterName.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxFilterName.Location = new Point(90, 68);
            this.comboBoxFilterName.Name = "comboBoxFilterName";
            this.comboBoxFilterName.Size = new Size(258, 23);
            this.comboBoxFilterName.SelectedIndexChanged += new EventHandler(this.comboBoxFilterName_SelectedIndexChanged);
            // 
            // filterPanelConfig
            // 
            this.filterPanelConfig.Controls.Add(this.labelName);
            this.filterPanelConfig.Controls.Add(this.textBoxFilterName);
            this.filterPanelConfig.Controls.Add(this.labelKeyword);
            this.filterPanelConfig.Controls.Add(this.textBoxKeyword);
            this.filterPanelConfig.Controls.Add(this.checkBoxIgnoreCase);
            this.filterPanelConfig.Controls.Add(this.checkBoxExclusive);
            this.filterPanelConfig.Controls.Add(this.buttonTextColor);
            this.filterPanelConfig.Controls.Add(this.buttonBackColor);
            this.filterPanelConfig.Controls.Add(this.buttonFont);
            this.filterPanelConfig.Controls.Add(this.textBoxExample);
            this.filterPanelConfig.Location = new Point(10, 100);
            this.filterPanelConfig.Name = "filterPanelConfig";
            this.filterPanelConfig.Size = new Size(340, 190);
            this.labelName.Location = new Point(2, 8);
            this.labelName.Size = new Size(76, 20);
            this.labelName.Text = "Name";
            this.textBoxFilterName.Location = new Point(80, 4);
            this.textBoxFilterName.Name = "textBoxFilterName";
            this.textBoxFilterName.Size = new Size(258, 23);
            this.labelKeyword.Location = new Point(2, 36);
            this.labelKeyword.Size = new Size(76, 20);
            this.labelKeyword.Text = "Keyword";
            this.textBoxKeyword.Location = new Point(80, 32);
            this.textBoxKeyword.Name = "textBoxKeyword";
            this.textBoxKeyword.Size = new Size(258, 23);
            this.checkBoxIgnoreCase.Location = new Point(80, 60);
            this.checkBoxIgnoreCase.Size = new Size(110, 24);
            this.checkBoxIgnoreCase.Text = "Ignore case";
            this.checkBoxExclusive.Location = new Point(200, 60);
            this.checkBoxExclusive.Size = new Size(110, 24);
            this.checkBoxExclusive.Text = "Exclusive";
            this.buttonTextColor.Location = new Point(2, 90);
            this.buttonTextColor.Size = new Size(108, 26);
            this.buttonTextColor.Text = "Text colour...";
            this.buttonTextColor.Click += new EventHandler(this.buttonTextColor_Click);
            this.buttonBackColor.Location = new Point(116, 90);
            this.buttonBackColor.Size = new Size(108, 26);
            this.buttonBackColor.Text = "Background...";
            this.buttonBackColor.Click += new EventHandler(this.buttonBackColor_Click);
            this.buttonFont.Location = new Point(230, 90);
            this.buttonFont.Size = new Size(108, 26);
            this.buttonFont.Text = "Font...";
            this.buttonFont.Click += new EventHandler(this.buttonFont_Click);
            this.textBoxExample.Location = new Point(2, 124);
            this.textBoxExample.Multiline = true;
            this.textBoxExample.ReadOnly = true;
            this.textBoxExample.Size = new Size(336, 56);
            this.textBoxExample.Text = "Lines holding the keyword look like this.";
            // 
            // DialogFilter
            // 
            this.ClientSize = new Size(360, 300);
            this.Controls.Add(this.qccHorizontalFilter);
            this.Controls.Add(this.labelFilterName);
            this.Controls.Add(this.comboBoxFilterName);
            this.Controls.Add(this.filterPanelConfig);
            this.Name = "DialogFilter";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "WinTailMulti - Text Filters";
            ((System.ComponentModel.ISupportInitialize)(this.qccHorizontalFilter)).EndInit();
            this.filterPanelConfig.ResumeLayout(false);
            this.filterPanelConfig.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void qccHorizontalFilter_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // Cleared first, so that only the item for the mode switched to ends up checked.
            qccHorizontalFilter.ClearAllChecked();
            switch (e.Item.ItemName)
            {
                case "HList":
                    qccHorizontalFilter.HList.Checked = true;
                    comboBoxFilterName.Enabled = true;
                    filterPanelConfig.Enabled = false;
                    break;

                // EmptyFilterData also clears ReadOnly on the name box, which SaveFilterConfig
                // reads as adding a new filter.
                case "HNew":
                    qccHorizontalFilter.HNew.Checked = true;
                    comboBoxFilterName.Enabled = false;
                    filterPanelConfig.Enabled = true;
                    EmptyFilterData();
                    break;

                case "HEdit":
                    // The name is the key, so it can't change while editing.
                    qccHorizontalFilter.HEdit.Checked = true;
                    comboBoxFilterName.Enabled = false;
                    filterPanelConfig.Enabled = true;
                    // ReadOnly doubles as the mode flag: SaveFilterConfig sees true and calls
                    // EditFilterConfig instead of AddNewFilterConfig.
                    textBoxFilterName.ReadOnly = true;
                    break;

                case "HRemove":
                    // Acts at once on the name the combo box shows, without asking, and then
                    // returns to List mode.
                    m_filterMan.RemoveFilterConfig(comboBoxFilterName.Text);
                    ReloadFilterConfig();
                    m_parent.AddDynamicFilters();
                    qccHorizontalFilter.HList.Checked = true;
                    comboBoxFilterName.Enabled = true;
                    filterPanelConfig.Enabled = false;
                    break;

                case "HSave":
                    // On success SaveFilterConfig switches back to List mode itself. On an error
                    // it returns early with no item checked and the panel still enabled, so the
                    // input can be corrected and saved again.
                    SaveFilterConfig();
                    break;
            }
        }

        private void SaveFilterConfig()
        {
            string msg = string.Empty;
            // All problems are collected before a single message box is shown. For example, an
            // empty name and an empty keyword give two lines.
            if (textBoxFilterName.Text.Length <= 0)
            {
                msg += "Filter name is undefined. \n";
            }
            if (textBoxKeyword.Text.Length <= 0)
            {
                msg += "Keyword is undefined. \n";
            }
            bool editing = textBoxFilterName.ReadOnly;
            // The duplicate check runs only when adding, because an edited filter keeps its
            // existing name.
            if (!editing && m_filterMan.FilterConfigExists(textBoxFilterName.Text))
            {
                msg += "A filter with this name exists already. \n";
            }
            if (msg.Length > 0)
            {
                MessageBox.Show(this, "The filter entered is not valid:\n " + msg, "Filter Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            FilterConfig config = new FilterConfig(textBoxFilterName.Text, textBoxKeyword.Text, checkBoxIgnoreCase.Checked,
                checkBoxExclusive.Checked, m_foreground, m_background, m_textFont);
            // Both calls return an empty string on success and a reason otherwise.
            string res = editing ? m_filterMan.EditFilterConfig(config) : m_filterMan.AddNewFilterConfig(config);
            if (res.Length > 0)
            {
                MessageBox.Show(this, "The filter couldn't be saved:\n " + res, "Filter Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ReloadFilterConfig();
            // Selects the saved filter in the freshly bound list before the parent rebuilds and
            // the bar returns to List mode.
            comboBoxFilterName.SelectedItem = config.FilterName;
            m_parent.AddDynamicFilters();
            qccHorizontalFilter.ClearAllChecked();
            qccHorizontalFilter.HList.Checked = true;
            comboBoxFilterName.Enabled = true;
            filterPanelConfig.Enabled = false;
        }

        private void ReloadFilterConfig()
        {
            // Rebinding replaces the items with FilterMan's current keys. With no keys there is
            // nothing to select, so the panel is reset instead.
            comboBoxFilterName.DataSource = m_filterMan.GetConfigKeys();
            if (comboBoxFilterName.Items.Count == 0) EmptyFilterData();
        }

        /// <summary>
        /// A new filter starts with real colours: a default colour that reads back empty from the
        /// settings could not be restored from the saved filter.
        /// </summary>
        private void EmptyFilterData()
        {
            textBoxFilterName.ReadOnly = false;
            textBoxFilterName.Text = string.Empty;
            textBoxKeyword.Text = string.Empty;
            checkBoxIgnoreCase.Checked = true;
            checkBoxExclusive.Checked = false;
            ShowFilterLook(Color.Black, Color.Yellow, Properties.Settings.Default.TextFont);
        }

        private void comboBoxFilterName_SelectedIndexChanged(object sender, EventArgs e)
        {
            FilterConfig config = m_filterMan.GetConfig(comboBoxFilterName.Text);
            // Loading a filter clears the edit lock; choosing Edit sets it again.
            textBoxFilterName.ReadOnly = false;
            textBoxFilterName.Text = config.FilterName;
            textBoxKeyword.Text = config.Keyword;
            checkBoxIgnoreCase.Checked = config.IgnoreCase;
            checkBoxExclusive.Checked = config.Exclusive;
            ShowFilterLook(config.TextForeground, config.TextBackground, config.TextFont);
        }

        private void ShowFilterLook(Color foreground, Color background, Font textFont)
        {
            // The single place that sets the look fields, so the preview box always matches what
            // Save will store.
            m_foreground = foreground;
            m_background = background;
            m_textFont = textFont;
            textBoxExample.ForeColor = foreground;
            textBoxExample.BackColor = background;
            textBoxExample.Font = textFont;
        }

        private void buttonTextColor_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current colour; Cancel leaves both the look fields and
            // the preview unchanged.
            colorDialog.Color = m_foreground;
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                ShowFilterLook(colorDialog.Color, m_background, m_textFont);
            }
        }

        private void buttonBackColor_Click(object sender, EventArgs e)
        {
            colorDialog.Color = m_background;
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                ShowFilterLook(m_foreground, colorDialog.Color, m_textFont);
            }
        }

        private void buttonFont_Click(object sender, EventArgs e)
        {
            // As with the colours, Cancel keeps the current font.
            fontDialog.Font = m_textFont;
            if (fontDialog.ShowDialog(this) == DialogResult.OK)
            {
                ShowFilterLook(m_foreground, m_background, fontDialog.Font);
            }
        }
    }
}
