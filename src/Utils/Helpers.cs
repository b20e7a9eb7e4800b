/*
 * Converts objects to and from XML strings with XmlSerializer. The nested FontConverter wraps the
 * framework's font converter and ColorTranslator to give text forms of fonts and colors.
 * UIAppearance shows the pattern FilterConfig follows: Font and Color properties marked XmlIgnore,
 * each paired with a string property that XmlSerializer writes under the plain element name.
 */
using System.Xml.Serialization;
using System.IO;
using System;
using System.Drawing;

namespace WinTailMulti.Utils
{
    public class Helpers
    {
        /// <summary>
        /// The serializer is built from the runtime type of obj, so a derived type is written with
        /// its own members, and a null obj throws at GetType. Serialization errors reach the
        /// caller, which is why FilterMan wraps the call.
        /// </summary>
        public static String SerializeToString(object obj){
            XmlSerializer xs = new XmlSerializer(obj.GetType());
            using (StringWriter sw = new StringWriter())
            {
                xs.Serialize(sw, obj);
                return sw.ToString();
            }
        }

        /// <summary>
        /// T must be the type that was written. A null xml string throws when the StringReader is
        /// built, and malformed XML makes Deserialize throw InvalidOperationException.
        /// </summary>
        public static T SerializeFromString<T>(String xml){
            XmlSerializer xs = new XmlSerializer(typeof(T));
            using (StringReader sr = new StringReader(xml))
            {
                return (T)xs.Deserialize(sr);
            }
        }

        /// <summary>
        /// This nested class has the same name as System.Drawing.FontConverter, so code inside it
        /// must spell out the framework type's full name.
        /// </summary>
        public static class FontConverter
        {
            public static string FontToString(Font font)
            {
                if (font == null)
                    return null;

                try
                {
                    System.Drawing.FontConverter fc = new System.Drawing.FontConverter();
                    // Produces a culture-independent text form, for example "Arial, 9pt". A null
                    // font or any conversion error gives null.
                    return fc.ConvertToInvariantString(font);
                }
                catch { }
                return null;
            }

            /// <summary>
            /// Any parse error is swallowed, so callers get a null font instead of an exception.
            /// </summary>
            public static Font FontFromString(string font)
            {
                try
                {
                    System.Drawing.FontConverter fc = new System.Drawing.FontConverter();
                    return (Font)fc.ConvertFromInvariantString(font);
                }
                catch { }
                return null;
            }

            public static string ColorToString(Color color)
            {
                return ColorTranslator.ToHtml(color);
            }

            /// <summary>
            /// Null or empty input throws ArgumentException. Other bad text fails with whatever
            /// ColorTranslator.FromHtml throws.
            /// </summary>
            public static Color ColorFromString(string value)
            {
                if (String.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("Parameter can not be null or empty string.", "ColorFromString");
                }

                return ColorTranslator.FromHtml(value);
            }
        }

        /// <summary>
        /// Just a sample usage for serialization of fonts and colors...
        /// </summary>
        public class UIAppearance
        {
            private Font _testFont = null;
            private Color _testColor;

            [XmlIgnore]
            public Font TestFont
            {
                get { return _testFont; }
                set { _testFont = value; }
            }

            [XmlIgnore]
            public Color TestColor
            {
                get { return _testColor; }
                set { _testColor = value; }
            }

            /// <summary>
            /// Written under the element name TestFont, so the XML uses the name of the property
            /// that is marked XmlIgnore.
            /// </summary>
            [XmlElement(ElementName = "TestFont")]
            public string TestFontBase64String
            {
                get { return FontConverter.FontToString(_testFont); }
                set
                {
                    if (String.IsNullOrEmpty(value))
                    {
                        throw new ArgumentException("Parameter can not be null or empty string.", "TestFontBase64String");
                    }

                    _testFont = FontConverter.FontFromString(value);
                }
            }

            [XmlElement(ElementName = "TestColor")]
            public string TestColorHtml
            {
                get { return ColorTranslator.ToHtml(_testColor); }
                set
                {
                    if (String.IsNullOrEmpty(value))
                    {
                        throw new ArgumentException("Parameter can not be null or empty string.", "TestColorHtml");
                    }

                    _testColor = ColorTranslator.FromHtml(value);
                }
            }
        }
    }
}
