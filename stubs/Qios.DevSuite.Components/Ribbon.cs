// STAND-IN for the ribbon part of the commercial component library (see Components.cs): the ribbon
// shows its pages as tabs and each page's panels as boxes of buttons; the caption holds the
// application button, which opens the application menu window, and the help button.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Qios.DevSuite.Components.Ribbon
{
    /// <summary>A form that draws its own caption, so it has no frame of its own.</summary>
    public class QRibbonForm : Form
    {
        public QRibbonForm()
        {
            FormBorderStyle = FormBorderStyle.None;
        }
    }

    public class QRibbonItem : QCompositeItemBase { }
    public class QRibbonItemGroup : QCompositeItemBase { }
    public class QRibbonItemBar : QCompositeItemBase { }
    public class QRibbonLaunchBar : QCompositeItemBase { }

    public class QRibbonPanel : QCompositeItemBase
    {
        public string HotkeyTextCollapsed { get; set; }
        public string HotkeyTextShowDialog { get; set; }
    }

    /// <summary>An item that holds a combo box on its page.</summary>
    public class QRibbonInputBoxItem : QCompositeItemBase
    {
        private readonly QComboBox m_inputBox = new QComboBox();

        public QComboBox InputBox { get { return m_inputBox; } }
        public Size ControlSize { get; set; }
    }

    /// <summary>A page of the ribbon: one box of buttons per panel, built at EndInit.</summary>
    public class QRibbonPage : TabPage, ISupportInitialize
    {
        private readonly QPartCollection m_items = new QPartCollection();

        public QPartCollection Items { get { return m_items; } }
        public int ButtonOrder { get; set; }
        public string HotkeyText { get; set; }
        public Guid PersistGuid { get; set; }

        public void BeginInit() { }

        public void EndInit()
        {
            int left = 2;
            foreach (QCompositeItemBase panel in m_items)
            {
                GroupBox box = new GroupBox();
                box.Text = panel.Title;
                QPartViews.AddParts(box, panel.Items, delegate(QCompositeItemBase item) { item.Activate(); });
                // The panel's controls go down in columns of what fits in the page's height.
                int x = 6, y = 16, columnWidth = 0;
                foreach (Control control in box.Controls)
                {
                    Size size = control is CheckBox ? new Size(TextRenderer.MeasureText(control.Text, control.Font, Size.Empty, TextFormatFlags.NoPadding).Width + 10, 21) : control.Size;
                    if (y > 16 && y + size.Height > 106)
                    {
                        x += columnWidth + 4;
                        y = 16;
                        columnWidth = 0;
                    }
                    control.AutoSize = false;
                    control.Bounds = new Rectangle(new Point(x, y), size);
                    y += size.Height + 2;
                    columnWidth = Math.Max(columnWidth, size.Width);
                }
                box.Bounds = new Rectangle(left, 0, x + columnWidth + 6, 110);
                left += box.Width + 4;
                Controls.Add(box);
            }
        }
    }

    /// <summary>Shows its pages as tabs; a disabled page can't be chosen.</summary>
    public class QRibbon : TabControl, ISupportInitialize
    {
        private QRibbonCaption m_caption;

        public QConfiguration TabStripConfiguration { get; } = new QConfiguration();
        public Guid PersistGuid { get; set; }

        public TabPage ActiveTabPage
        {
            get { return SelectedTab; }
            set { SelectedTab = value; }
        }

        /// <summary>The caption above the ribbon; it carries the ribbon's help button.</summary>
        public QRibbonCaption Caption
        {
            get { return m_caption; }
            set
            {
                m_caption = value;
                m_caption.HelpButton.Click += delegate { if (HelpButtonActivated != null) HelpButtonActivated(this, EventArgs.Empty); };
            }
        }

        public event EventHandler HelpButtonActivated;

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            if (e.TabPage != null && !e.TabPage.Enabled) e.Cancel = true;
            base.OnSelecting(e);
        }
    }

    /// <summary>The application button; clicking it shows the custom child window.</summary>
    public class QRibbonApplicationButton
    {
        public Image ForegroundImage { get; set; }
        public QRibbonMenuWindow CustomChildWindow { get; set; }
    }

    /// <summary>The caption bar: the application button, the caption text and the help button.</summary>
    public class QRibbonCaption : Control, ISupportInitialize
    {
        private readonly Button m_applicationButton = new Button();
        private readonly Button m_helpButton = new Button();
        private readonly Label m_text = new Label();

        public QRibbonCaption()
        {
            Dock = DockStyle.Top;
            m_applicationButton.Text = "Menu";
            m_applicationButton.Dock = DockStyle.Left;
            m_applicationButton.Click += new EventHandler(applicationButton_Click);
            m_helpButton.Text = "?";
            m_helpButton.Width = 28;
            m_helpButton.Dock = DockStyle.Right;
            m_text.Dock = DockStyle.Fill;
            m_text.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(m_text);
            Controls.Add(m_helpButton);
            Controls.Add(m_applicationButton);
        }

        public QRibbonApplicationButton ApplicationButton { get; set; }
        public QConfiguration Configuration { get; } = new QConfiguration();
        internal Button HelpButton { get { return m_helpButton; } }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnTextChanged(EventArgs e)
        {
            m_text.Text = Text;
            base.OnTextChanged(e);
        }

        private void applicationButton_Click(object sender, EventArgs e)
        {
            QRibbonMenuWindow window = ApplicationButton == null ? null : ApplicationButton.CustomChildWindow;
            if (window == null) return;
            if (window.Visible)
            {
                window.Hide();
                return;
            }
            window.Location = m_applicationButton.PointToScreen(new Point(0, m_applicationButton.Height));
            window.Show(FindForm());
        }
    }

    /// <summary>
    /// The application menu window: its Items down the left, its DocumentItems on the right. It is
    /// built anew each time it is shown, and hides when an item is chosen or it loses focus.
    /// </summary>
    public class QRibbonMenuWindow : Form
    {
        private readonly QPartCollection m_items = new QPartCollection();
        private readonly QPartCollection m_documentItems = new QPartCollection();
        private readonly FlowLayoutPanel m_itemPanel = new FlowLayoutPanel();
        private readonly FlowLayoutPanel m_documentPanel = new FlowLayoutPanel();

        public QRibbonMenuWindow()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            m_itemPanel.FlowDirection = FlowDirection.TopDown;
            m_itemPanel.WrapContents = false;
            m_itemPanel.Dock = DockStyle.Left;
            m_itemPanel.Width = 170;
            m_documentPanel.FlowDirection = FlowDirection.TopDown;
            m_documentPanel.WrapContents = false;
            m_documentPanel.AutoScroll = true;
            m_documentPanel.Dock = DockStyle.Fill;
            Controls.Add(m_documentPanel);
            Controls.Add(m_itemPanel);
        }

        public QPartCollection Items { get { return m_items; } }
        public QPartCollection DocumentItems { get { return m_documentItems; } }

        public event QCompositeEventHandler ItemActivated;

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                m_itemPanel.Controls.Clear();
                QPartViews.AddParts(m_itemPanel, m_items, OnItemActivated);
                m_documentPanel.Controls.Clear();
                QPartViews.AddParts(m_documentPanel, m_documentItems, OnItemActivated);
            }
            base.OnVisibleChanged(e);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            Hide();
            base.OnDeactivate(e);
        }

        protected virtual void OnItemActivated(QCompositeItemBase item)
        {
            Hide();
            item.Activate();
            if (ItemActivated != null) ItemActivated(this, new QCompositeEventArgs(item));
        }
    }

    /// <summary>Shows the items of its launch bar as buttons while it is visible.</summary>
    public class QRibbonLaunchBarHost : Control, ISupportInitialize
    {
        private readonly FlowLayoutPanel m_panel = new FlowLayoutPanel();

        public QRibbonLaunchBarHost()
        {
            m_panel.Dock = DockStyle.Fill;
            Controls.Add(m_panel);
        }

        public QRibbonLaunchBar LaunchBar { get; set; }
        public QConfiguration Configuration { get; } = new QConfiguration();

        public void BeginInit() { }

        public void EndInit()
        {
            m_panel.Controls.Clear();
            if (LaunchBar != null) QPartViews.AddParts(m_panel, LaunchBar.Items, delegate(QCompositeItemBase item) { item.Activate(); });
        }
    }
}
