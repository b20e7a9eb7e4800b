/*
 * Maps a file extension to a display name in two ways. FileType upper-cases the extension, accepts
 * it with or without a leading dot, and also sets an EType category. SendTo matches only the
 * lower-case form without a dot and sets a name alone.
 */
using System;
using System.Windows.Forms;
using Qios.DevSuite.Components;

namespace WinTailMulti.Utils
{
    public class FileType
    {
        private string m_extension;
        private string m_name;
        private EType m_type;

        public FileType(String extension)
        {
            // After upper-casing, "log", ".Log" and "LOG" all match the first branch, and
            // Extension keeps the upper-cased text, so ".txt" is stored as ".TXT". A null
            // extension throws here.
            m_extension = extension.ToUpper();

            if (m_extension == "LOG" || m_extension == ".LOG")
            {
                m_name = "LOG file";
                m_type = EType.Log;
            }
            else if (m_extension == "RTF" || m_extension == ".RTF")
            {
                m_name = "RTF file";
                m_type = EType.RTF;
            }
            else if (m_extension == "TXT" || m_extension == ".TXT")
            {
                m_name = "TEXT file";
                m_type = EType.Text;
            }
            else
            {
                // Any other extension lands here, including "" and ".LOGS".
                m_name = "UNKNOWN file file";
                m_type = EType.Unknown;
            }
        }


        public string Extension
        {
            get { return m_extension; }
            set { m_extension = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        internal EType FType
        {
            get { return m_type; }
            set { m_type = value; }
        }
    }

    public class SendTo
    {
        private string m_extension;
        private string m_name;


        public SendTo(String extension)
        {
            // Exact, case-sensitive matching: "LOG", ".log" or null match no case and leave Name
            // null. A switch on a null string does not throw.
            m_extension = extension;

            switch (m_extension)
            {
                case "log":
                    m_name = "LOG file";
                    break;

                case "rtf":
                    m_name = "RTF file";
                    break;

                case "txt":
                    m_name = "TEXT file";
                    break;
            }
        }

        public string Extension
        {
            get { return m_extension; }
            set { m_extension = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
    }

}
