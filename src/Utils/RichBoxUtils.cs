/*
 * Static helpers that format a RichTextBox, in three groups: the current selection, the whole
 * control, or one given line. The selection helpers return without a change when nothing is
 * selected. The whole-control helpers set control-level properties such as Font, ForeColor and
 * BackColor. Default formatting comes from TextFont, TextForeground and TextBackground in the
 * application settings. SetDefaultOanAll is the helper that resets every character, and OneFile
 * calls it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace WinTailMulti.Utils
{
    class RichBoxUtils
    {
        #region Externally exposed methods
        public static void SetBackColorOnSelection(RichTextBox textBoxExample, Color color)
        {
            // A length of 0 means nothing is selected, and the colour is then left as it was.
            if (textBoxExample.SelectedText.Length <= 0)
                return;
            textBoxExample.SelectionBackColor = color;
        }

        public static void SetForeColorOnSelection(RichTextBox textBoxExample, Color color)
        {
            if (textBoxExample.SelectedText.Length <= 0) return;
                textBoxExample.SelectionColor = color;
        }

        public static void SetFontOnSelection(RichTextBox textBoxExample, Font font)
        {
            if (textBoxExample.SelectedText.Length <= 0) return;
            textBoxExample.SelectionFont = font;
        }

        public static void SetBoldOnSelection(RichTextBox textBoxExample)
        {
            if (textBoxExample.SelectedText.Length <= 0) return;
            // The toggle checks the selection's font but builds the new one from the control's
            // base Font: with an italic base font and a bold selection, the selection becomes
            // plain italic in the base family and size.
            if (textBoxExample.SelectionFont.Bold)
                textBoxExample.SelectionFont = new Font(textBoxExample.Font.FontFamily, textBoxExample.Font.Size, ~(FontStyle.Bold) & textBoxExample.Font.Style);
            else
                textBoxExample.SelectionFont = new Font(textBoxExample.Font.FontFamily, textBoxExample.Font.Size, FontStyle.Bold | textBoxExample.Font.Style);
        }

        public static void SetItalicOnSelection(RichTextBox textBoxExample)
        {
            if (textBoxExample.SelectedText.Length <= 0) return;
            if (textBoxExample.SelectionFont.Italic)
                textBoxExample.SelectionFont = new Font(textBoxExample.Font.FontFamily, textBoxExample.Font.Size, ~(FontStyle.Italic) & textBoxExample.Font.Style);
            else
                textBoxExample.SelectionFont = new Font(textBoxExample.Font.FontFamily, textBoxExample.Font.Size, FontStyle.Italic | textBoxExample.Font.Style);
        }

        public static void SetUnderlineOnSelection(RichTextBox textBoxExample)
        {
            if (textBoxExample.SelectedText.Length <= 0) return;
            if (textBoxExample.SelectionFont.Underline)
                textBoxExample.SelectionFont = new Font(textBoxExample.Font.FontFamily, textBoxExample.Font.Size, ~(FontStyle.Underline) & textBoxExample.Font.Style);
            else
                textBoxExample.SelectionFont = new Font(textBoxExample.Font.FontFamily, textBoxExample.Font.Size, FontStyle.Underline | textBoxExample.Font.Style);
        }

        public static void SetChangeCaseOnSelection(RichTextBox textBoxExample)
        {
            if (textBoxExample.SelectedText.Length <= 0) return;
            // ToUpper uses the current culture; text is only ever made upper case, never toggled
            // back.
            textBoxExample.SelectedText = textBoxExample.SelectedText.ToUpper();
        }

        public static void SetClearFormattingOnSelection(RichTextBox textBoxExample)
        {
            if (textBoxExample.SelectedText.Length <= 0) return;
            // Same as SetDefaultOnSelection, behind the empty-selection check.
            SetDefaultOnSelection(textBoxExample);
        }
        /// <summary>
        /// Unlike SetClearFormattingOnSelection, this has no empty-selection check.
        /// </summary>
        public static void SetDefaultOnSelection(RichTextBox textBoxExample)
        {
            textBoxExample.SelectionFont        = WinTailMulti.Properties.Settings.Default.TextFont;
            textBoxExample.SelectionColor       = WinTailMulti.Properties.Settings.Default.TextForeground;
            textBoxExample.SelectionBackColor   = WinTailMulti.Properties.Settings.Default.TextBackground;
        }

        public static void SetBackColorOnAll(RichTextBox textBoxExample, Color color)
        {
            // Sets the control-wide BackColor property, not the selection's SelectionBackColor.
            textBoxExample.BackColor = color;
        }

        public static void SetForeColorOnAll(RichTextBox textBoxExample, Color color)
        {
            textBoxExample.ForeColor = color;
        }

        public static void SetFontOnAll(RichTextBox textBoxExample, Font font)
        {
            // Replaces the control's base Font, from which the bold, italic and underline toggles
            // copy family, size and style.
            textBoxExample.Font = font;
        }

        public static void SetBoldOnAll(RichTextBox textBoxExample)
        {
            // The same toggle as the selection versions, applied to the control's Font property.
            if (textBoxExample.Font.Bold)
                textBoxExample.Font = new Font(textBoxExample.Font.FontFamily, textBoxExample.Font.Size, ~(FontStyle.Bold) & textBoxExample.Font.Style);
            else
                textBoxExample.Font = new Font(textBoxExample.Font.FontFamily, textBoxExample.Font.Size, FontStyle.Bold | textBoxExample.Font.Style);
        }

        public static void SetItalicOnAll(RichTextBox textBoxExample)
        {
            if (textBoxExample.Font.Italic)
                textBoxExample.Font = new Font(textBoxExample.Font.FontFamily, textBoxExample.Font.Size, ~(FontStyle.Italic) & textBoxExample.Font.Style);
            else
                textBoxExample.Font = new Font(textBoxExample.Font.FontFamily, textBoxExample.Font.Size, FontStyle.Italic | textBoxExample.Font.Style);
        }

        public static void SetUnderlineOnAll(RichTextBox textBoxExample)
        {
            if (textBoxExample.Font.Underline)
                textBoxExample.Font = new Font(textBoxExample.Font.FontFamily, textBoxExample.Font.Size, ~(FontStyle.Underline) & textBoxExample.Font.Style);
            else
                textBoxExample.Font = new Font(textBoxExample.Font.FontFamily, textBoxExample.Font.Size, FontStyle.Underline | textBoxExample.Font.Style);
        }

        public static void SetChangeCaseOnAll(RichTextBox textBoxExample)
        {
            // Works on the current selection only, without the empty check that the selection
            // version has.
            textBoxExample.SelectedText = textBoxExample.SelectedText.ToUpper();
        }

        public static void SetClearFormattingOnAll(RichTextBox textBoxExample)
        {
            SetDefaultOanAll(textBoxExample);
        }

        public static void SetIncreasedFontOnAll(RichTextBox textBoxExample)
        {
            // Each call scales the zoom by 10%: 1.0 becomes 1.1, then 1.21.
            textBoxExample.ZoomFactor = textBoxExample.ZoomFactor + (float)(textBoxExample.ZoomFactor / 10.0);
        }

        public static void SetDecreasedFontOnAll(RichTextBox textBoxExample)
        {
            // Decreasing does not undo increasing: 1.1 minus a tenth of itself gives 0.99, not
            // 1.0.
            textBoxExample.ZoomFactor = textBoxExample.ZoomFactor - (float)(textBoxExample.ZoomFactor / 10.0);
        }

        /// <summary>
        /// Like SetDefaultOnSelection, this formats only the current selection; SetDefaultOanAll is
        /// the variant that selects the whole text first.
        /// </summary>
        public static void SetDefaultOnAll(RichTextBox textBoxExample)
        {
            textBoxExample.SelectionFont = WinTailMulti.Properties.Settings.Default.TextFont;
            textBoxExample.SelectionColor = WinTailMulti.Properties.Settings.Default.TextForeground;
            textBoxExample.SelectionBackColor = WinTailMulti.Properties.Settings.Default.TextBackground;
        }

        public static void SetBackColorOnLine(RichTextBox textBoxExample, Color color, int lineNumberToSelect)
        {
            SelectLine(lineNumberToSelect, textBoxExample);
            textBoxExample.SelectionBackColor = color;
        }

        public static void SetForeColorOnLine(RichTextBox textBoxExample, Color color, int lineNumberToSelect)
        {
            // The line is selected first and stays selected afterwards.
            SelectLine(lineNumberToSelect, textBoxExample);
            textBoxExample.SelectionColor = color;
        }

        public static void SetFontOnLine(RichTextBox textBoxExample, Font font, int lineNumberToSelect)
        {
            SelectLine(lineNumberToSelect, textBoxExample);
            textBoxExample.SelectionFont = font;
        }

        /// <summary>
        /// Line numbers count from 0 and must be below Lines.Length, or indexing Lines throws
        /// IndexOutOfRangeException; the selection stops before the line break.
        /// </summary>
        public static void SelectLine(int lineNumberToSelect, RichTextBox textBoxExample)
        {
            int lineFirstCharPos = textBoxExample.GetFirstCharIndexFromLine(lineNumberToSelect);
            int lineLength = textBoxExample.Lines[lineNumberToSelect].Length;

            textBoxExample.Select(lineFirstCharPos, lineLength);
        }
        /// <summary>
        /// OneFile calls this on construction and whenever filtering is reset.
        /// </summary>
        public static void SetDefaultOanAll(RichTextBox textBoxExample)
        {            
            // Selecting everything lets a single pass of Selection* properties reset all text; the
            // selection is cleared afterwards. Mono's SelectAll selects nothing while the caret
            // sits on an empty last line, so the whole range is selected instead.
            textBoxExample.Select(0, textBoxExample.TextLength);
            textBoxExample.SelectionFont        = WinTailMulti.Properties.Settings.Default.TextFont;
            textBoxExample.SelectionColor       = WinTailMulti.Properties.Settings.Default.TextForeground;
            textBoxExample.SelectionBackColor   = WinTailMulti.Properties.Settings.Default.TextBackground;
            textBoxExample.DeselectAll();
        }
        #endregion
    }
}
