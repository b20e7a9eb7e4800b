/*
 * Tests the main form's text commands on a two-line file. It covers bold, italic and underline
 * from the ribbon and from Ctrl keys, change case, clear formatting, zoom, the font family and
 * size boxes, and the Edit menu's clipboard and undo commands. xUnit creates one instance per
 * test, so each test gets a fresh form whose file the constructor opens, and Dispose closes it
 * again. Ribbon and menu commands are run by calling their handlers directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using Xunit;

namespace WinTailMulti.Tests
{
    public class FormatTests : IDisposable
    {
        readonly MainFormTail m_form = new MainFormTail();
        /// <summary>
        /// The rich text box of the opened file; every check makes its selection in it.
        /// </summary>
        readonly RichTextBox m_box;

        public FormatTests()
        {
            m_form.Show();
            m_form.OpenOneFile(Ui.TempFile("format.log", "alpha one\nbeta two\n"), null);
            m_box = m_form.ActiveOneFile.TextBox;
        }

        public void Dispose()
        {
            m_form.CloseAllFiles();
            m_form.Dispose();
        }

        FontStyle StyleAt(int start)
        {
            // Four characters cover 'alph' at 0 or 'beta' at 10, since 'alpha one\n' is ten
            // characters long.
            m_box.Select(start, 4);
            return m_box.SelectionFont.Style;
        }

        void Ribbon(string handler)
        {
            // The ribbon handlers in these tests run with the form as sender and null event
            // arguments.
            Ui.Call(m_form, handler, m_form, null);
        }

        /// <summary>
        /// A key goes to the form first (KeyPreview) and reaches the text box only when the form
        /// left it unhandled, as WinForms dispatches it.
        /// </summary>
        void Key(Keys keys)
        {
            KeyEventArgs e = new KeyEventArgs(keys);
            Ui.Call(m_form, "MainFormTail_KeyDown", m_box, e);
            if (!e.Handled) Ui.Call(m_form, "richTextBox_OnKeyDown", m_box, e);
        }

        [Fact]
        public void RibbonAndKeysToggleStylesChangeCaseAndClearFormatting()
        {
            // Each style is set from the box's own font, so a new one replaces the one before.
            foreach (var pair in new[] { Tuple.Create("qriBold_ItemActivated", FontStyle.Bold),
                Tuple.Create("qriItalic_ItemActivated", FontStyle.Italic), Tuple.Create("qriUnderline_ItemActivated", FontStyle.Underline) })
            {
                m_box.Select(0, 4);
                Ribbon(pair.Item1);
                Assert.Equal(pair.Item2, StyleAt(0));
            }
            // Underline is already the only style, so a second press turns it off and leaves
            // Regular, which proves the earlier styles were replaced and not added.
            Ribbon("qriUnderline_ItemActivated");
            Assert.Equal(FontStyle.Regular, StyleAt(0));

            // The key checks use HasFlag only, so each key must set its style, but the test does
            // not require the other styles to be cleared.
            m_box.Select(10, 4);
            Key(Keys.Control | Keys.B);
            Assert.True(StyleAt(10).HasFlag(FontStyle.Bold), "Ctrl+B makes bold");
            m_box.Select(10, 4);
            Key(Keys.Control | Keys.I);
            Assert.True(StyleAt(10).HasFlag(FontStyle.Italic), "Ctrl+I makes italic");
            m_box.Select(10, 4);
            Key(Keys.Control | Keys.U);
            Assert.True(StyleAt(10).HasFlag(FontStyle.Underline), "Ctrl+U underlines");

            m_box.Select(10, 4);
            // Change case on 'beta' gives 'BETA' and leaves the rest of the text as it was.
            Ribbon("qriChangeCase_ItemActivated");
            Assert.Equal("alpha one\nBETA two\n", m_box.Text);

            m_box.Select(0, 4);
            Ribbon("qriBold_ItemActivated");
            Assert.Equal(FontStyle.Bold, StyleAt(0));
            m_box.SelectionStart = m_box.TextLength; // where tailing leaves the caret
            // With nothing selected, Clear formatting still resets the whole text, including the
            // bold at 0, and it leaves nothing selected.
            Ribbon("qRibClearFormatting_ItemActivated");
            Assert.Equal(0, m_box.SelectionLength);
            Assert.Equal(FontStyle.Regular, StyleAt(0));
            Assert.Equal(FontStyle.Regular, StyleAt(10));
        }

        [Fact]
        public void ZoomAndFontBoxesChangeTheView()
        {
            Ribbon("qriFontIncrease_ItemActivated");
            // The steps multiply: up from 1.0 to 1.1, then down 1.1 × 0.9 = 0.99, compared to
            // three decimal places.
            Assert.Equal(1.1f, m_box.ZoomFactor, 3);
            Ribbon("qriFontDecrease_ItemActivated");
            Assert.Equal(0.99f, m_box.ZoomFactor, 3);

            QRibbonInputBoxItem family = Ui.Get<QRibbonInputBoxItem>(m_form, "qriibFontFamily");
            QRibbonInputBoxItem size = Ui.Get<QRibbonInputBoxItem>(m_form, "qriibFontSize");
            // The family box's DataSource is a List<string>; any name other than the current
            // font's makes the change visible.
            string other = ((System.Collections.Generic.List<string>)family.InputBox.DataSource).Find(n => n != m_box.Font.FontFamily.Name);
            family.InputBox.Text = other;
            size.InputBox.Text = "14";
            // Only the size box's handler is called, yet both family and size change, so that
            // handler reads both boxes.
            Ui.Call(m_form, "qriibFontSize_InputBox_SelectedIndexChanged", size.InputBox, EventArgs.Empty);
            Assert.Equal(other, m_box.Font.FontFamily.Name);
            Assert.Equal(14f, m_box.Font.Size);

            // A size that is not a whole number is refused with a message and the box shows a real font again.
            size.InputBox.Text = "9.5";
            // Here the family handler is called with 9.5 in the size box, so it reads the size
            // too; the font keeps 14 and the box text is rewritten.
            var seen = Ui.Dialogs(() => Ui.Call(m_form, "qriibFontFamily_InputBox_SelectedIndexChanged", family.InputBox, EventArgs.Empty));
            // At least one message must appear, and every message shown must be the font error.
            Assert.NotEmpty(seen);
            Assert.All(seen, s => Assert.Equal("Error changing current font: OK", s));
            Assert.Equal(14f, m_box.Font.Size);
            Assert.NotEqual("9.5", size.InputBox.Text);
        }

        [Fact]
        public void TextMenuCutCopyPasteUndoRedoSelectAll()
        {
            EventArgs none = EventArgs.Empty;
            // Cutting the first six characters puts 'alpha ' on the clipboard.
            m_box.Select(0, 6);
            Ui.Call(m_form, "cutToolStripMenuItem_Click", m_box, none);
            Assert.Equal("one\nbeta two\n", m_box.Text);
            Assert.Equal("alpha ", Clipboard.GetText());

            // Undo takes back one step and forgets the rest, so Redo has nothing to do. (Mono's own
            // undo of a cut loses the space, hence no check of the whole text.)
            Ui.Call(m_form, "undoToolStripMenuItem_Click", m_box, none);
            Assert.StartsWith("alpha", m_box.Text);
            Assert.False(m_box.CanUndo);
            string undone = m_box.Text;
            Ui.Call(m_form, "redoToolStripMenuItem_Click", m_box, none);
            Assert.Equal(undone, m_box.Text);

            m_box.Select(m_box.TextLength, 0);
            // Pasting at the end appends the cut text after the last line.
            Ui.Call(m_form, "pasteToolStripMenuItem_Click", m_box, none);
            Assert.Contains("beta two\nalpha ", m_box.Text);

            Ui.Call(m_form, "selectAllToolStripMenuItem_Click", m_box, none);
            Assert.Equal(0, m_box.SelectionStart);
            // The length is checked with >= rather than equality, so a selection that counts one
            // more character than the text still passes.
            Assert.True(m_box.SelectionLength >= m_box.TextLength);
            m_box.Select(m_box.Text.IndexOf("beta"), 4);
            Ui.Call(m_form, "copyToolStripMenuItem_Click", m_box, none);
            Assert.Equal("beta", Clipboard.GetText());
        }
    }
}
