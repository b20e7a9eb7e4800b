/*
 * Describes one text filter: its name, a keyword, a case flag, an exclusive flag, and the font and
 * colors used to show matching text. The Font and Color properties are marked XmlIgnore.
 * XmlSerializer writes and reads them through the string properties _TextFont, _TextForeground and
 * _TextBackground instead. The font is stored as FontConverter's invariant string and the colors
 * as ColorTranslator HTML strings. Defaults come from Properties.Settings.Default.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;

namespace WinTailMulti.ListManagers
{
    [Serializable]
    public class FilterConfig
    {
        #region P_MEMBERS
        /// <summary>
        /// Backing fields are shared by the typed properties used in code and by the string
        /// properties used by XmlSerializer.
        /// </summary>
        Font m_textFont;
        Color m_textForeground;
        Color m_textBackground;
        #endregion

        #region P_PROPs
        /// <summary>
        /// FilterMan finds filters by FilterName with exact, case-sensitive string equality.
        /// </summary>
        public String FilterName { get; set; }
        public String Keyword { get; set; }
        public Boolean IgnoreCase { get; set; }
        public Boolean Exclusive { get; set; }

        [XmlIgnore]
        public Font TextFont
        {
            get { return m_textFont; }
            set { m_textFont = value; }
        }

        /// <summary>
        /// Serialized as the TextFont element. The getter returns null when the font is null or
        /// cannot be converted. The setter throws ArgumentException for null or empty text, so an
        /// empty TextFont element makes deserialization fail. Text that FontFromString cannot parse
        /// gives a null font rather than an exception.
        /// </summary>
        [XmlElement(ElementName = "TextFont")]
        public string _TextFont
        {
            get { return Utils.Helpers.FontConverter.FontToString(m_textFont); }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("Parameter can not be null or empty string.", "TestFontBase64String");
                }

                m_textFont = Utils.Helpers.FontConverter.FontFromString(value);
            }
        }

        [XmlIgnore]
        public Color TextForeground
        {
            get { return m_textForeground; }
            set { m_textForeground = value; }
        }

        /// <summary>
        /// ToHtml gives a name for known colors ("Red") and hex for others, so Color.FromArgb(255,
        /// 128, 0) becomes "#FF8000". Alpha is not written, so it comes back opaque after a round
        /// trip.
        /// </summary>
        [XmlElement(ElementName = "TextForeground")]
        public string _TextForeground
        {
            get { return ColorTranslator.ToHtml(m_textForeground); }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("Parameter can not be null or empty string.", "TestColorHtml");
                }

                m_textForeground = ColorTranslator.FromHtml(value);
            }
        }

        [XmlIgnore]
        public Color TextBackground
        {
            get { return m_textBackground; }
            set { m_textBackground = value; }
        }

        /// <summary>
        /// Same HTML round trip as _TextForeground, applied to the background color.
        /// </summary>
        [XmlElement(ElementName = "TextBackground")]
        public string _TextBackground
        {
            get { return ColorTranslator.ToHtml(m_textBackground); }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("Parameter can not be null or empty string.", "TestColorHtml");
                }

                m_textBackground = ColorTranslator.FromHtml(value);
            }
        }
        #endregion

        #region P_CONSTRUCTORS

        /// <summary>
        /// Foreground and background always end up as the passed values. Only the font falls back
        /// to Properties.Settings.Default.TextFont, and only when textFont is null.
        /// </summary>
        public FilterConfig(String filterName, String keyword, bool ignoreCase, bool exclusive, Color foreground, Color background, Font textFont)
        {
            this.FilterName = filterName;
            this.Keyword = keyword;
            this.IgnoreCase = ignoreCase;
            this.Exclusive = exclusive;

            this.m_textForeground = Properties.Settings.Default.TextForeground;
            this.m_textForeground = foreground;

            this.m_textBackground = Properties.Settings.Default.TextForeground;
            this.m_textBackground = background;

            this.m_textFont = Properties.Settings.Default.TextFont;
            if (textFont != null)
            this.m_textFont = textFont;
        }

        /// <summary>
        /// XmlSerializer uses this constructor, then overwrites the values of any elements present
        /// in the XML. FilterMan.GetConfig also returns one of these when no name matches, so
        /// "UNKNOWN" is what a miss looks like.
        /// </summary>
        public FilterConfig()
        {
            FilterName = "UNKNOWN";
            Keyword = "UNKNOWN";
            IgnoreCase = true;
            Exclusive = false;

            m_textForeground = Properties.Settings.Default.TextForeground;
            m_textBackground = Properties.Settings.Default.TextBackground;
            m_textFont = Properties.Settings.Default.TextFont;
        }
        #endregion
    }
}
