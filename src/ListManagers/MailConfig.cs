/*
 * Holds six strings for a mail setup: server name, server alias, sender address, user name,
 * password and recipient address. They are public fields with no properties, so XmlSerializer can
 * write them. The empty constructor leaves all six null.
 */
using System;

namespace WinTailMulti.ListManagers
{
    [Serializable]
    public class MailConfig
    {
        /// <summary>
        /// Parameters are assigned to fields in declaration order. The last parameter,
        /// mailTextBoxAddressToSendTo, fills m_mailTextBoxMailAddressToSendTo.
        /// </summary>
        public MailConfig(
            String comboBoxMailServerName,
            String mailTextBoxMailServerAlias,
            String mailTextBoxMailAddressToSendFrom,
            String mailTextBoxUserName,
            String mailTextBoxPassword,
            String mailTextBoxAddressToSendTo)
        {
            this.m_comboBoxMailServerName = comboBoxMailServerName;
            this.m_mailTextBoxMailServerAlias = mailTextBoxMailServerAlias;
            this.m_mailTextBoxMailAddressToSendFrom = mailTextBoxMailAddressToSendFrom;
            this.m_mailTextBoxUserName = mailTextBoxUserName;
            this.m_mailTextBoxPassword = mailTextBoxPassword;
            this.m_mailTextBoxMailAddressToSendTo = mailTextBoxAddressToSendTo;
        }
        public MailConfig() { }

        public String m_comboBoxMailServerName ;
        public String m_mailTextBoxMailServerAlias ;
        public String m_mailTextBoxMailAddressToSendFrom  ;
        public String m_mailTextBoxUserName  ;
        public String m_mailTextBoxPassword  ;
        public String m_mailTextBoxMailAddressToSendTo  ;
    }
}
