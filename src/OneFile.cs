/*
 * Shows one file in a RichTextBox, follows it as it grows, and highlights lines that contain a
 * keyword. LoadFile opens the file with shared read/write access, reads all of it and records the
 * byte offset it reached in LastMaxOffset. UpdateRead later seeks to that offset and returns only
 * the text added since. The same StreamReader stays open between calls until UpdateRemoved or
 * Dispose closes it, so LoadFile must run before UpdateRead. ApplyFiltering colours every line
 * that contains the filter keyword, and ResetFiltering restores the default formatting from the
 * settings.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using WinTailMulti.Utils;
using WinTailMulti.ListManagers;

namespace WinTailMulti
{
    public class OneFile
    {
        #region Members
        /// <summary>
        /// Holds the filter last applied, or null when no highlighting is active; the parameterless
        /// ResetFiltering changes the box only when this is set.
        /// </summary>
        private FilterConfig m_currentFilter = null;
        private FileType m_fileType;
        private RichTextBox m_textBox;
        private Color m_background;
        private Color m_foreground;
        private Font m_textFont;
        private StreamReader m_reader;

        #endregion
        #region Helper methods
        public void ResetFiltering()
        {
            if (m_currentFilter != null)
            {
                m_currentFilter = null;
                RichBoxUtils.SetDefaultOanAll(TextBox);
            }
        }
        public void ApplyFiltering(FilterConfig filter)
        {
            m_currentFilter = filter;
            int startIndex = 0;
            
            // Get prefference for case sensitive filtering
            StringComparison comparison;
            // Ordinal matches exact characters; OrdinalIgnoreCase also finds "ERROR" when the
            // keyword is "error".
            if (filter.IgnoreCase)
            {
                comparison = StringComparison.OrdinalIgnoreCase;
            }
            else
            {
                comparison = StringComparison.Ordinal;
            }
            // The length is taken once, before the loop; the loop ends when the next search
            // position reaches it.
            int limit = m_textBox.TextLength;

            // Start chance search and tarnsformation
            while (startIndex > -1)
            {
                // Get index
                startIndex = m_textBox.Text.IndexOf(filter.Keyword, startIndex, comparison);
                
                // If no word found, drop
                 if (startIndex < 0) return;

                // get string position
                m_textBox.Select(startIndex, filter.Keyword.Length);

                // change just highlighted font
                m_textBox.SelectionFont = filter.TextFont;

                // Prepare for line selection
                int charNumber = TextBox.GetFirstCharIndexOfCurrentLine();
                // After Select the caret sits at the start of the match, so these calls give the
                // line holding the match and that line's first character.
                int lineNumber = TextBox.GetLineFromCharIndex(charNumber);
                string line = TextBox.Lines[lineNumber];

                // select line specified lenght
                TextBox.Select(charNumber, line.Length);

                // change this for format
                TextBox.SelectionBackColor = filter.TextBackground;
                // The whole line gets the filter's colours, not only the keyword; the keyword
                // alone also gets the filter font set above.
                TextBox.SelectionColor = filter.TextForeground;
                // The next search starts two characters after the start of this match: a match at
                // index 10 makes the next IndexOf begin at 12.
                startIndex += 2;


                // Once the next start reaches the text length, the selection collapses to the
                // start of the box and the method ends.
                if (startIndex >= limit)
                {
                    TextBox.Select(0, 0);
                    return;
                }
            }
        }
        /// <summary>
        /// Unlike the parameterless overload, this always resets the box, whether or not a filter
        /// is active.
        /// </summary>
        public void ResetFiltering(FilterConfig filter)
        {
            m_currentFilter = null;
            RichBoxUtils.SetDefaultOanAll(TextBox);
        }
        #endregion

        #region Property declarations
        public string FullFileName
        { 
            get; 
            set; 
        }
        /// <summary>
        /// Byte position in the file up to which text has been read into the box; UpdateRead
        /// resumes from here.
        /// </summary>
        public Int64 LastMaxOffset 
        { 
            get; 
            set; 
        }
        public bool ScrollToTheEnd 
        { 
            get; 
            set; 
        }
        public FileType FType
        {
            get
            {
                return m_fileType;
            }
            set
            {
                m_fileType = value;
            }
        }
        public RichTextBox TextBox
        {
            get
            {
                return m_textBox;
            }
            set
            {
                m_textBox = value;
            }
        }
        public Color Background
        {
            get 
            {
                return m_background;
            }
            set 
            {
                m_background = value;
            }
        }
        public Color Foreground
        {
            get 
            {
                return m_foreground;
            }
            set 
            {
                m_foreground = value;
            }
        }
        public Font TextFont
        {
            get 
            {
                return m_textFont;
            }
            set 
            {
                m_textFont = value;
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// The extension picks the FileType, which decides in LoadFile whether the content is
        /// loaded as RTF or as plain text.
        /// </summary>
        public OneFile(string fulFileName, RichTextBox textBox)
        {
            FullFileName = fulFileName;
            m_fileType = new FileType(Path.GetExtension(fulFileName));
            ScrollToTheEnd = true;
            m_textBox = textBox;
            RichBoxUtils.SetDefaultOanAll(TextBox);
        }
        #endregion

        #region External methods
        /// <summary>
        /// Loads the whole file in memory
        /// </summary>
        /// <returns>String containing the error message if any</returns>
        public string LoadFile()
        {
            string errorMsg = string.Empty;
            try
            {
                // using opened file, as opening with FileStream.Open didn't refresh until closing
                m_reader = new StreamReader(new FileStream(FullFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                if (!m_reader.BaseStream.CanRead)
                {
                    return "The file can NOT be Read. Check system restrictions/Locks and try again.";
                }
                if (!m_reader.BaseStream.CanSeek)
                {
                    return "The file can NOT be Read. Check system restrictions/Locks and try again.";
                }
                if (m_fileType.FType == EType.RTF)
                {
                    // The text is read through m_reader, so LastMaxOffset is where the loaded
                    // text ends.
                    m_textBox.Rtf = m_reader.ReadToEnd();
                    LastMaxOffset = m_reader.BaseStream.Position;
                    if (ScrollToTheEnd)
                    {
                        m_textBox.SelectionStart = m_textBox.Text.Length;
                        m_textBox.ScrollToCaret();
                    }
                    return errorMsg;
                }
                // A file type that is not RTF, Text or Log falls through and returns an empty
                // message with nothing loaded.
                if (m_fileType.FType == EType.Text || m_fileType.FType == EType.Log)
                {
                    m_textBox.Text = m_reader.ReadToEnd();
                    LastMaxOffset = m_reader.BaseStream.Position;
                    if (ScrollToTheEnd)
                    {
                        m_textBox.SelectionStart = m_textBox.Text.Length;
                        m_textBox.ScrollToCaret();
                    }
                    return errorMsg;
                }
            }
            catch (Exception e)
            {
                // Any exception, such as a missing file or denied access, is returned as its
                // message text.
                return e.Message;
            }
            return errorMsg;
        }
        public string UpdateRead()
        {
            try
            {
                long currentLength = m_reader.BaseStream.Length;

                StringBuilder sb = new StringBuilder();

                // Each pass waits 100 ms and then reads whatever lies past LastMaxOffset. The loop
                // ends only when a pass finds the stream no longer than the offset, so a file that
                // keeps being written keeps this method reading.
                while (true)
                {
                    Thread.Sleep(100);
                    if (m_reader.BaseStream.Length <= LastMaxOffset)
                        break;

                    m_reader.BaseStream.Seek(LastMaxOffset, SeekOrigin.Begin);

                    string line = "";
                    // ReadLine drops the original line endings and AppendLine adds
                    // Environment.NewLine, so "a\nb" comes back as "a\r\nb\r\n" on Windows.
                    while ((line = m_reader.ReadLine()) != null)
                    {
                        sb.AppendLine(line);
                    }

                    LastMaxOffset = m_reader.BaseStream.Position;
                }
                return sb.ToString();
            }
            catch (Exception)
            {
                // Any read failure yields an empty string, the same result as no new text.
                return string.Empty;
            }
        }
        /// <summary>
        /// Clears the text and closes the reader but leaves LastMaxOffset unchanged; only LoadFile
        /// opens a new reader.
        /// </summary>
        public void UpdateRemoved()
        {
            m_textBox.Text = "";
            if (m_reader != null)
            {
                m_reader.Close();
                m_reader.Dispose();
            }
        }
        /// <summary>
        /// Clears the box and rewinds the offset to zero while keeping the reader open, so the next
        /// UpdateRead reads the file from its start.
        /// </summary>
        public void UpdateEmpty()
        {
            m_textBox.Text = "";
            LastMaxOffset = 0;
        }
        public void Dispose()
        {
            if (m_reader != null)
            {
                m_reader.Close();
                m_reader.Dispose();
            }
        }
        #endregion
    }
}
