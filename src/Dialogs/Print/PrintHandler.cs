using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace WinTailMulti.Dialogs.Print
{
    /// <summary>
    /// Prints the text of one tab in the settings' print font, page after page within the margins.
    /// A handler is created per print command, so the page settings chosen in printSetup are kept
    /// in a static field and used by every later preview and print of this program run.
    /// </summary>
    public class PrintHandler
    {
        #region Member fields
        private static PageSettings m_sharedPageSettings = null;
        private static readonly bool m_onMono = Type.GetType("Mono.Runtime") != null;
        private PrintDocument m_document;
        private Form m_owner;
        private string m_text;
        private int m_position;
        #endregion

        #region Constructors
        public PrintHandler(OneFile oneFile, Form owner)
        {
            m_owner = owner;
            // Line ends are unified, so a page break never falls between '\r' and '\n'.
            m_text = oneFile.TextBox.Text.Replace("\r\n", "\n").Replace('\r', '\n');
            m_document = new PrintDocument();
            m_document.DocumentName = Path.GetFileName(oneFile.FullFileName);
            if (m_sharedPageSettings != null)
            {
                m_document.DefaultPageSettings = (PageSettings)m_sharedPageSettings.Clone();
            }
            m_document.BeginPrint += new PrintEventHandler(document_BeginPrint);
            m_document.PrintPage += new PrintPageEventHandler(document_PrintPage);
        }
        #endregion

        #region Externally exposed methods
        public void printPreview()
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.Document = m_document;
                dialog.ShowDialog(m_owner);
            }
        }
        public void printSetup()
        {
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                dialog.Document = m_document;
                if (dialog.ShowDialog(m_owner) == DialogResult.OK)
                {
                    m_sharedPageSettings = (PageSettings)m_document.DefaultPageSettings.Clone();
                }
            }
        }
        public void quickPrint()
        {
            m_document.Print();
        }
        #endregion

        #region Print document events
        private void document_BeginPrint(object sender, PrintEventArgs e)
        {
            m_position = 0;
        }
        /// <summary>
        /// Measures at most one page worth of whole lines past the current position, draws the part
        /// that fits (wrapped lines included) and continues after it on the next page.
        /// </summary>
        private void document_PrintPage(object sender, PrintPageEventArgs e)
        {
            Font font = Properties.Settings.Default.PrintFont;
            // libgdiplus draws printer text in points while the page unit stays 1/100 inch, so the
            // text would come out 100/72 too large. Its printer Graphics keeps the transform between
            // pages, hence the reset.
            if (m_onMono && !m_document.PrintController.IsPreview)
            {
                e.Graphics.ResetTransform();
                e.Graphics.ScaleTransform(0.72f, 0.72f);
            }
            RectangleF bounds = e.MarginBounds;
            // Generous: libgdiplus and GDI+ space lines a little differently from GetHeight.
            int maxLines = 2 * (int)(bounds.Height / font.GetHeight(e.Graphics)) + 2;
            int end = m_position;
            for (int i = 0; i < maxLines && end < m_text.Length; i++)
            {
                int lineEnd = m_text.IndexOf('\n', end);
                end = (lineEnd < 0) ? m_text.Length : lineEnd + 1;
            }
            string chunk = m_text.Substring(m_position, end - m_position);

            using (StringFormat format = new StringFormat())
            {
                format.Trimming = StringTrimming.None;
                // Only measured text is drawn, so no clipping is needed (libgdiplus clips wrongly when scaled).
                format.FormatFlags = StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
                int charsFitted, linesFilled;
                e.Graphics.MeasureString(chunk, font, bounds.Size, format, out charsFitted, out linesFilled);
                if (charsFitted <= 0 && chunk.Length > 0)
                {
                    throw new InvalidOperationException("The print font is too large for the page.");
                }
                e.Graphics.DrawString(chunk.Substring(0, charsFitted), font, Brushes.Black, bounds, format);
                m_position += charsFitted;
            }
            // A page that ends exactly at a line end must not start the next page with an empty line.
            if (m_position < m_text.Length && m_text[m_position] == '\n' && m_text[m_position - 1] != '\n')
            {
                m_position++;
            }
            e.HasMorePages = m_position < m_text.Length;
        }
        #endregion
    }
}
