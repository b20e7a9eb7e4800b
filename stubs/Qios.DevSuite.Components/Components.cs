// STAND-IN: this assembly replaces the commercial ribbon component library that the program was
// written against and that no registry serves. It holds only the types and members the program
// calls, built on the plain WinForms controls that Mono runs: items are shown as buttons, pages as
// tabs, and clicking an item raises its ItemActivated. Purely visual settings (colour schemes,
// configurations, appearances, margins, paddings, icon sizes) are only kept. The README names it.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;

namespace Qios.DevSuite.Components
{
    public delegate void QCompositeEventHandler(object sender, QCompositeEventArgs e);

    public class QCompositeEventArgs : EventArgs
    {
        public QCompositeEventArgs(QCompositeItemBase item)
        {
            Item = item;
        }

        public QCompositeItemBase Item { get; private set; }
    }

    public enum QPartAlignment { Near, Centered, Far }
    public enum QPartDirection { Horizontal, Vertical }
    public enum QTristateBool { Undefined, True, False }
    public enum QDrawTextOptions { None, EndEllipsis }
    public enum QInputBoxStyle { DropDown, DropDownList }
    public enum QInputBoxButtonDrawType { DrawButtonNormal }
    public enum QContentOrientation { Horizontal, VerticalUp }
    public enum QBaseShapeType { SquareTab, RoundedTabStrip }
    public enum QTabButtonDockStyle { Top, Left }
    public enum QTabPageCloseBehavior { MakeInvisible }

    public struct QMargin
    {
        public QMargin(int left, int top, int right, int bottom)
        {
            Left = left; Top = top; Right = right; Bottom = bottom;
        }

        public int Left, Top, Right, Bottom;
    }

    public struct QPadding
    {
        public QPadding(int left, int top, int right, int bottom)
        {
            Left = left; Top = top; Right = right; Bottom = bottom;
        }

        public int Left, Top, Right, Bottom;
    }

    public class QShape
    {
        public QShape(QBaseShapeType type)
        {
            ShapeType = type;
        }

        public QBaseShapeType ShapeType { get; private set; }
    }

    /// <summary>Visual settings of any part; they are kept and not drawn.</summary>
    public class QConfiguration
    {
        private QConfiguration m_icon, m_text, m_control, m_dropDown, m_itemArea, m_applicationButtonArea, m_defaultItem, m_title, m_button;
        private QAppearance m_contentAppearance, m_appearance;

        public QPartAlignment AlignmentHorizontal { get; set; }
        public QPartAlignment AlignmentVertical { get; set; }
        public QPartAlignment ContentAlignmentHorizontal { get; set; }
        public QPartDirection Direction { get; set; }
        public QDrawTextOptions DrawTextOptions { get; set; }
        public QInputBoxStyle InputStyle { get; set; }
        public QInputBoxButtonDrawType InputBoxButtonDrawNormal { get; set; }
        public QContentOrientation Orientation { get; set; }
        public QTristateBool Visible { get; set; }
        public QTristateBool HasHotState { get; set; }
        public QTristateBool HasPressedState { get; set; }
        public QMargin Margin { get; set; }
        public QMargin ButtonAreaMargin { get; set; }
        public QPadding Padding { get; set; }
        public QPadding InputBoxTextPadding { get; set; }
        public Size IconSize { get; set; }
        public string ContentLayoutOrder { get; set; }
        public bool DropDownSeparated { get; set; }
        public bool StretchHorizontal { get; set; }
        public bool ShrinkHorizontal { get; set; }
        public QConfiguration IconConfiguration { get { return m_icon ?? (m_icon = new QConfiguration()); } }
        public QConfiguration TextConfiguration { get { return m_text ?? (m_text = new QConfiguration()); } }
        public QConfiguration ControlConfiguration { get { return m_control ?? (m_control = new QConfiguration()); } }
        public QConfiguration DropDownButtonConfiguration { get { return m_dropDown ?? (m_dropDown = new QConfiguration()); } }
        public QConfiguration ItemAreaConfiguration { get { return m_itemArea ?? (m_itemArea = new QConfiguration()); } }
        public QConfiguration ApplicationButtonAreaConfiguration { get { return m_applicationButtonArea ?? (m_applicationButtonArea = new QConfiguration()); } }
        public QConfiguration DefaultItemConfiguration { get { return m_defaultItem ?? (m_defaultItem = new QConfiguration()); } }
        public QConfiguration TitleConfiguration { get { return m_title ?? (m_title = new QConfiguration()); } }
        public QConfiguration ButtonConfiguration { get { return m_button ?? (m_button = new QConfiguration()); } }
        public QAppearance ContentAppearance { get { return m_contentAppearance ?? (m_contentAppearance = new QAppearance()); } }
        public QAppearance Appearance { get { return m_appearance ?? (m_appearance = new QAppearance()); } }
    }

    /// <summary>Border and gradient settings; they are kept and not drawn.</summary>
    public class QAppearance
    {
        public bool ShowBorders { get; set; }
        public bool ShowBorderTop { get; set; }
        public bool ShowBorderLeft { get; set; }
        public bool ShowBorderBottom { get; set; }
        public int GradientAngle { get; set; }
        public int GradientBlendPosition { get; set; }
        public QShape Shape { get; set; }
    }

    /// <summary>Colours per theme; they are kept and not drawn.</summary>
    public class QColorScheme
    {
        public QColorSetting RibbonLaunchBarBackground1 { get; } = new QColorSetting();
        public QColorSetting MarkupLabelBackground1 { get; } = new QColorSetting();
        public QColorSetting TabControlBackground1 { get; } = new QColorSetting();
    }

    public class QColorSetting
    {
        private readonly System.Collections.Generic.Dictionary<string, Color> m_colors = new System.Collections.Generic.Dictionary<string, Color>();

        /// <summary>
        /// SetColor only stores the colour under its theme name and ignores raiseChangedEvent.
        /// Nothing here reads these colours back or raises a change, so setting a colour has no
        /// visible effect. In the library, colour settings change what the controls draw.
        /// </summary>
        public void SetColor(string theme, Color color, bool raiseChangedEvent)
        {
            m_colors[theme] = color;
        }
    }

    /// <summary>The items of a part; Changed tells the views to rebuild.</summary>
    public class QPartCollection : Collection<QCompositeItemBase>
    {
        public event EventHandler Changed;

        protected override void InsertItem(int index, QCompositeItemBase item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A part of a composite: a button, a menu item, a group of parts, a text or an image.
    /// </summary>
    public class QCompositeItemBase
    {
        private bool m_checked;
        private readonly QPartCollection m_items = new QPartCollection();
        private readonly QPartCollection m_childItems = new QPartCollection();
        private readonly QConfiguration m_configuration = new QConfiguration();

        public string ItemName { get; set; }
        public string Title { get; set; }
        public string ToolTipText { get; set; }
        public string HotkeyText { get; set; }
        public string Description { get; set; }
        public Icon Icon { get; set; }
        public Image Image { get; set; }
        public Shortcut Shortcut { get; set; }
        public QPartCollection Items { get { return m_items; } }
        public QPartCollection ChildItems { get { return m_childItems; } }
        public QConfiguration Configuration { get { return m_configuration; } }
        public QColorScheme ColorScheme { get; } = new QColorScheme();

        public bool Checked
        {
            get { return m_checked; }
            set
            {
                m_checked = value;
                if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
            }
        }

        public event QCompositeEventHandler ItemActivated;
        internal event EventHandler CheckedChanged;

        /// <summary>Title, else the tooltip, else the title of the first text part it holds.</summary>
        internal string DisplayText
        {
            get
            {
                if (!string.IsNullOrEmpty(Title)) return Title;
                if (!string.IsNullOrEmpty(ToolTipText)) return ToolTipText;
                QCompositeText text = Items.OfType<QCompositeText>().FirstOrDefault();
                return text == null ? null : text.Title;
            }
        }

        /// <summary>A part that only groups others is shown as the parts it holds.</summary>
        internal virtual bool IsGroup
        {
            get { return DisplayText == null && Items.Count > 0; }
        }

        internal void Activate()
        {
            if (ItemActivated != null) ItemActivated(this, new QCompositeEventArgs(this));
        }
    }

    public class QCompositeItem : QCompositeItemBase { }
    public class QCompositeMenuItem : QCompositeItemBase { }
    public class QCompositeLargeMenuItem : QCompositeItemBase { }
    public class QCompositeText : QCompositeItemBase { }
    public class QCompositeImage : QCompositeItemBase { }
    public class QCompositeGroup : QCompositeItemBase { }
    public class QCompositeSeparator : QCompositeItemBase { }

    /// <summary>Builds the WinForms controls that show composite parts.</summary>
    internal static class QPartViews
    {
        /// <summary>
        /// Adds a control per part to target: a button for an item, the input box of an input item,
        /// and the parts of a group in its place. activated runs when a part is clicked.
        /// </summary>
        internal static void AddParts(Control target, QPartCollection parts, Action<QCompositeItemBase> activated)
        {
            foreach (QCompositeItemBase part in parts)
            {
                if (part is QRibbonInputBoxItem)
                {
                    target.Controls.Add(((QRibbonInputBoxItem)part).InputBox);
                }
                else if (part.IsGroup)
                {
                    AddParts(target, part.Items, activated);
                }
                else if (!(part is QCompositeSeparator))
                {
                    target.Controls.Add(CreateButton(part, activated));
                }
            }
        }

        /// <summary>
        /// A push button that shows the part's text and Checked state. A part with child items and
        /// no separate drop-down shows them as a menu; any other part is activated.
        /// </summary>
        internal static CheckBox CreateButton(QCompositeItemBase part, Action<QCompositeItemBase> activated)
        {
            CheckBox button = new CheckBox();
            button.Appearance = Appearance.Button;
            button.AutoCheck = false;
            button.AutoSize = true;
            button.Text = part.DisplayText;
            button.Checked = part.Checked;
            button.Tag = part;
            button.Margin = new Padding(2);
            part.CheckedChanged += delegate { if (!button.IsDisposed) button.Checked = part.Checked; };
            button.Click += delegate
            {
                if (part.ChildItems.Count > 0 && !part.Configuration.DropDownSeparated)
                {
                    ContextMenuStrip menu = new ContextMenuStrip();
                    AddMenuItems(menu.Items, part.ChildItems, activated);
                    menu.Show(button, new Point(0, button.Height));
                }
                else
                {
                    activated(part);
                }
            };
            return button;
        }

        private static void AddMenuItems(ToolStripItemCollection target, QPartCollection parts, Action<QCompositeItemBase> activated)
        {
            foreach (QCompositeItemBase part in parts)
            {
                if (part is QCompositeSeparator)
                {
                    target.Add(new ToolStripSeparator());
                    continue;
                }
                ToolStripMenuItem menuItem = new ToolStripMenuItem(part.DisplayText);
                menuItem.Checked = part.Checked;
                menuItem.Tag = part;
                if (part.ChildItems.Count > 0)
                {
                    AddMenuItems(menuItem.DropDownItems, part.ChildItems, activated);
                }
                else
                {
                    QCompositeItemBase clicked = part;
                    menuItem.Click += delegate { activated(clicked); };
                }
                target.Add(menuItem);
            }
        }
    }

    /// <summary>A control that lays its items out as buttons and raises ItemActivated for the one clicked.</summary>
    public class QCompositeControl : Control, ISupportInitialize
    {
        private readonly QPartCollection m_items = new QPartCollection();
        private readonly QConfiguration m_configuration = new QConfiguration();
        private readonly FlowLayoutPanel m_panel = new FlowLayoutPanel();

        public QCompositeControl()
        {
            m_panel.Dock = DockStyle.Fill;
            Controls.Add(m_panel);
        }

        public QPartCollection Items { get { return m_items; } }
        public QConfiguration Configuration { get { return m_configuration; } }
        public bool PaintTransparentBackground { get; set; }

        public event QCompositeEventHandler ItemActivated;

        public void BeginInit() { }

        /// <summary>
        /// EndInit builds the buttons from the items present at that moment. This stub does not
        /// listen to Items.Changed, so parts added, removed or cleared afterwards are not shown
        /// until EndInit runs again. The library's control shows its items as they change.
        /// </summary>
        public void EndInit()
        {
            m_panel.Controls.Clear();
            m_panel.FlowDirection = Configuration.Direction == QPartDirection.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;
            QPartViews.AddParts(m_panel, m_items, OnItemActivated);
        }

        protected virtual void OnItemActivated(QCompositeItemBase item)
        {
            item.Activate();
            if (ItemActivated != null) ItemActivated(this, new QCompositeEventArgs(item));
        }
    }

    /// <summary>A label that shows its markup text without the tags.</summary>
    public class QMarkupLabel : Label
    {
        private string m_markupText;

        /// <summary>
        /// It sizes itself to its text: Mono draws no line that is taller than the label's height.
        /// </summary>
        public QMarkupLabel()
        {
            AutoSize = true;
        }

        public QColorScheme ColorScheme { get; } = new QColorScheme();

        public string MarkupText
        {
            get { return m_markupText; }
            set
            {
                m_markupText = value;
                Text = value == null ? null : Regex.Replace(value, "<[^>]*>", string.Empty);
            }
        }
    }

    public class QButton : Button
    {
        public QConfiguration Configuration { get; } = new QConfiguration();
    }

    public class QTextBox : TextBox { }

    public class QComboBox : ComboBox
    {
        public QConfiguration Configuration { get; } = new QConfiguration();
    }

    /// <summary>
    /// Shows only its active page, each page where the page's own bounds put it; the pages are
    /// chosen by the program (the settings dialog's bar), so no tab strip is drawn.
    /// </summary>
    public class QTabControl : Panel, ISupportInitialize
    {
        private QTabPage m_activeTabPage;

        public QColorScheme ColorScheme { get; } = new QColorScheme();
        public QConfiguration Configuration { get; } = new QConfiguration();
        public QConfiguration TabStripLeftConfiguration { get; } = new QConfiguration();
        public Guid PersistGuid { get; set; }
        public QTabPageCloseBehavior TabPageCloseBehavior { get; set; }

        public QTabPage ActiveTabPage
        {
            get { return m_activeTabPage; }
            set
            {
                m_activeTabPage = value;
                foreach (Control page in Controls)
                {
                    page.Visible = page == value;
                }
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            e.Control.Visible = e.Control == m_activeTabPage;
            base.OnControlAdded(e);
        }
    }

    public class QTabPage : Panel
    {
        public QConfiguration ButtonConfiguration { get; } = new QConfiguration();
        public QTabButtonDockStyle ButtonDockStyle { get; set; }
        public int ButtonOrder { get; set; }
        public Guid PersistGuid { get; set; }
    }

    /// <summary>A status bar that shows the text of its panels.</summary>
    public class QStatusBar : StatusBar
    {
        public QStatusBar()
        {
            ShowPanels = true;
        }

        public QAppearance Appearance { get; } = new QAppearance();
        public QAppearance PanelAppearance { get; } = new QAppearance();
        public int PanelMarginBottom { get; set; }
        public int PanelMarginTop { get; set; }
        public int TextVerticalMargin { get; set; }
    }

    public class QStatusBarPanel : StatusBarPanel
    {
        public QAppearance CustomAppearance { get; } = new QAppearance();
        public QPadding Padding { get; set; }

        public new StringAlignment Alignment
        {
            get { return base.Alignment == HorizontalAlignment.Left ? StringAlignment.Near : base.Alignment == HorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Far; }
            set { base.Alignment = value == StringAlignment.Near ? HorizontalAlignment.Left : value == StringAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Right; }
        }
    }

    public class QStatusBarPanelControlContainer : QStatusBarPanel { }
}
