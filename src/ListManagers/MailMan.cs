/*
 * Keeps mail configurations keyed by alias and sends a file as an attachment through the
 * configuration chosen by alias. The list is restored from the MailConfigurations user setting
 * when an instance is built, and is written back by SaveConfigurations or Dispose. SendToEmail
 * looks up the alias and chooses a sender by server name: Outlook goes through COM interop, and
 * the other providers go through SmtpClient with a fixed host and port. Most methods catch
 * exceptions and either return the message, where an empty string means success, or log it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;
using WinTailMulti.Properties;
using WinTailMulti.Utils;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace WinTailMulti.ListManagers;

public class MailMan : IDisposable
{
    public static MailMan m_mailMan = new MailMan();
    /// <summary>
    /// Backing field for Instance, filled on first access; the getter has no lock.
    /// </summary>
    private static MailMan m_instance = null;

    /// <summary>
    /// Aliases stay unique only through the add and edit methods, which drop an existing entry
    /// first; the MailAddresses setter accepts any list as it is.
    /// </summary>
    private List<MailConfig> m_mailAddresses;

    public List<MailConfig> MailAddresses
    {
        get { return m_mailAddresses; }
        set { m_mailAddresses = value; }
    }

    public static MailMan Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new MailMan();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// If restoring throws, the empty list created just before stays in place, so the instance
    /// starts with no configurations.
    /// </summary>
    private MailMan()
    {
        m_mailAddresses = new List<MailConfig>();
        RestoreConfigurations();
    }

    /// <summary>
    /// A serialization failure is logged and returns early, so the previously stored setting is
    /// left unchanged.
    /// </summary>
    public void SaveConfigurations()
    {
        string serialized = string.Empty;
        try
        {
            serialized = Helpers.SerializeToString(m_mailAddresses);
        }
        catch (Exception ex)
        {
            Logger.Instance.Error("MailMan SaveConfigurations failed. Reason: " + ex.Message);
            return;
        }
        // Only the in-memory setting is assigned; nothing here calls Save on the settings object.
        Settings.Default.MailConfigurations = serialized;
    }

    private bool RestoreConfigurations()
    {
        try
        {
            m_mailAddresses = Helpers.SerializeFromString<List<MailConfig>>(Settings.Default.MailConfigurations);
        }
        catch (Exception ex)
        {
            Logger.Instance.Error("MailMAn RestoreConfigurations failed. Reason: " + ex.Message);
            return false;
        }
        return true;
    }

    /// <summary>
    /// A config with an alias that is already present replaces the old entry, and the new entry is
    /// appended, so it moves to the end of the GetConfigKeys order. The method returns an empty
    /// string on success and the exception message otherwise.
    /// </summary>
    public string AddNewMailConfig(MailConfig newMailConfig)
    {
        try
        {
            if (MailConfigExists(newMailConfig.m_mailTextBoxMailServerAlias))
            {
                RemoveMailConfig(newMailConfig.m_mailTextBoxMailServerAlias);
            }
            m_mailAddresses.Add(newMailConfig);
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
        return string.Empty;
    }

    /// <summary>
    /// Only the first matching entry is removed. The method also returns an empty string when no
    /// alias matches, so a caller cannot tell a removal from a miss.
    /// </summary>
    public string RemoveMailConfig(string mailConfigAlias)
    {
        try
        {
            for (int index = 0; index < m_mailAddresses.Count; index++)
            {
                if (mailConfigAlias == m_mailAddresses[index].m_mailTextBoxMailServerAlias)
                {
                    m_mailAddresses.RemoveAt(index);
                    return string.Empty;
                }
            }
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
        return string.Empty;
    }

    /// <summary>
    /// Aliases are compared with string equality, which is exact and case-sensitive, so "Work" and
    /// "work" count as two different configurations.
    /// </summary>
    public bool MailConfigExists(string mailConfigAlias)
    {
        try
        {
            foreach (MailConfig config in m_mailAddresses)
            {
                if (config.m_mailTextBoxMailServerAlias == mailConfigAlias)
                {
                    return true;
                }
            }
        }
        catch (Exception ex)
        {
            Logger.Instance.Error("MailConfigExists Throws Exception: " + ex.ToString());
            return false;
        }
        return false;
    }

    /// <summary>
    /// Does the same as AddNewMailConfig, but the lookup and the removal run outside the try, so
    /// exceptions from them reach the caller.
    /// </summary>
    public string EditMailConfig(MailConfig newMailConfig)
    {
        if (MailConfigExists(newMailConfig.m_mailTextBoxMailServerAlias))
        {
            RemoveMailConfig(newMailConfig.m_mailTextBoxMailServerAlias);
        }
        try
        {
            m_mailAddresses.Add(newMailConfig);
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
        return string.Empty;
    }

    /// <summary>
    /// An unknown alias yields a new blank MailConfig rather than null. Because the loop does not
    /// stop at the first match, the last matching entry wins; for aliases "a", "b", "a", the third
    /// entry is returned.
    /// </summary>
    public MailConfig GetConfig(string alias)
    {
        MailConfig result = new MailConfig();
        try
        {
            foreach (MailConfig config in m_mailAddresses)
            {
                if (config.m_mailTextBoxMailServerAlias == alias)
                {
                    result = config;
                }
            }
        }
        catch (Exception ex)
        {
            Logger.Instance.Error("Couldn't get requested Mail Config: " + alias + ". Error: " + ex.Message);
        }
        return result;
    }

    /// <summary>
    /// Keys come out in list order, with any duplicates the list holds.
    /// </summary>
    public List<string> GetConfigKeys()
    {
        List<string> keys = new List<string>();
        foreach (MailConfig config in m_mailAddresses)
        {
            keys.Add(config.m_mailTextBoxMailServerAlias);
        }
        return keys;
    }

    /// <summary>
    /// data is passed on as the path of the file to attach, and the return value follows the
    /// empty-string-on-success convention.
    /// </summary>
    public string SendToEmail(string data, string alias)
    {
        string result;
        MailConfig config = GetConfig(alias);
        // The server name must match one of these strings exactly and with the same case (the
        // settings dialog offers "Hotmail"). Anything else, including the blank config for an
        // unknown alias, returns the unsupported message without sending.
        switch (config.m_comboBoxMailServerName)
        {
            case "Outlook":
                result = sendEMailThroughOUTLOOK(data, config);
                break;
            case "HotMail":
            case "Hotmail":
                result = sendEMailThroughHotMail(data, config);
                break;
            case "Yahoo":
                result = sendEMailThroughYahoo(data, config);
                break;
            case "AOL":
                result = sendEMailThroughAOL(data, config);
                break;
            case "Gmail":
                result = sendEMailThroughGmail(data, config);
                break;
            default:
                result = "Unsupported mail configuration!. Mail not sent";
                break;
        }
        return result;
    }

    /// <summary>
    /// Creates an Outlook application object through COM and builds the mail there. The recipient
    /// is resolved against Outlook's address book before sending.
    /// </summary>
    public string sendEMailThroughOUTLOOK(string fileToAttach, MailConfig mailConfig)
    {
        try
        {
            Cursor.Current = Cursors.WaitCursor;
            Outlook.Application outlookApp = new Outlook.Application();
            Outlook.MailItem mailItem = (Outlook.MailItem)outlookApp.CreateItem(Outlook.OlItemType.olMailItem);
            mailItem.HTMLBody = "File attched: " + Path.GetFileName(fileToAttach);
            string displayName = "This is a text file attachment from WinTailMulti";
            // Puts the attachment just after the last character of the body text, as Outlook
            // computes it from the HTML body.
            int position = mailItem.Body.Length + 1;
            // 1 is the value of Outlook's olByValue, which attaches a copy of the file.
            int attachmentType = 1;
            mailItem.Attachments.Add(fileToAttach, attachmentType, position, displayName);
            mailItem.Subject = "This is a text file attachment from WinTailMulti";
            Outlook.Recipients recipients = mailItem.Recipients;
            Outlook.Recipient recipient = recipients.Add(mailConfig.m_mailTextBoxMailAddressToSendTo);
            recipient.Resolve();
            mailItem.Send();
            // These assignments only drop the local references; the COM objects are released when
            // the runtime collects their wrappers.
            recipient = null;
            recipients = null;
            mailItem = null;
            outlookApp = null;
        }
        catch (Exception ex)
        {
            Logger.Instance.Error("Send email throws exception: " + ex.ToString());
            return ex.Message;
        }
        Cursor.Current = Cursors.Default;
        return "";
    }

    /// <summary>
    /// Sends through smtp.live.com on port 25. EnableSsl makes SmtpClient upgrade the connection
    /// with STARTTLS. Sender, recipient and login all come from the config, and the body is marked
    /// as HTML.
    /// </summary>
    public string sendEMailThroughHotMail(string fileToAttach, MailConfig mailConfig)
    {
        try
        {
            Cursor.Current = Cursors.WaitCursor;
            MailMessage message = new MailMessage();
            message.From = new MailAddress(mailConfig.m_mailTextBoxMailAddressToSendFrom);
            message.To.Add(mailConfig.m_mailTextBoxMailAddressToSendTo);
            message.Subject = "This is a text file attachment from WinTailMulti";
            message.Attachments.Add(new Attachment(fileToAttach));
            message.Body = "File attched: " + Path.GetFileName(fileToAttach);
            message.IsBodyHtml = true;
            SmtpClient client = new SmtpClient("smtp.live.com");
            client.Port = 25;
            client.Credentials = new NetworkCredential(mailConfig.m_mailTextBoxUserName, mailConfig.m_mailTextBoxPassword);
            client.EnableSsl = true;
            client.Send(message);
        }
        catch (Exception ex)
        {
            Logger.Instance.Error("Send email throws exception: " + ex.ToString());
            return ex.Message;
        }
        Cursor.Current = Cursors.Default;
        return "";
    }

    /// <summary>
    /// Sends through smtp.mail.yahoo.com on port 587 using STARTTLS, with a plain-text body. The
    /// host is set after construction rather than in the constructor.
    /// </summary>
    public string sendEMailThroughYahoo(string fileToAttach, MailConfig mailConfig)
    {
        try
        {
            Cursor.Current = Cursors.WaitCursor;
            MailMessage message = new MailMessage();
            message.From = new MailAddress(mailConfig.m_mailTextBoxMailAddressToSendFrom);
            message.To.Add(mailConfig.m_mailTextBoxMailAddressToSendTo);
            message.Subject = "This is a text file attachment from WinTailMulti";
            message.Attachments.Add(new Attachment(fileToAttach));
            message.Body = "File attched: " + Path.GetFileName(fileToAttach);
            message.IsBodyHtml = false;
            SmtpClient client = new SmtpClient();
            client.Credentials = new NetworkCredential(mailConfig.m_mailTextBoxUserName, mailConfig.m_mailTextBoxPassword);
            client.Port = 587;
            client.Host = "smtp.mail.yahoo.com";
            client.EnableSsl = true;
            client.Send(message);
        }
        catch (Exception ex)
        {
            Logger.Instance.Error("Send email throws exception: " + ex.ToString());
            return ex.Message;
        }
        Cursor.Current = Cursors.Default;
        return "";
    }

    /// <summary>
    /// Same as the Yahoo sender except that the host is smtp.aol.com.
    /// </summary>
    public string sendEMailThroughAOL(string fileToAttach, MailConfig mailConfig)
    {
        try
        {
            Cursor.Current = Cursors.WaitCursor;
            MailMessage message = new MailMessage();
            message.From = new MailAddress(mailConfig.m_mailTextBoxMailAddressToSendFrom);
            message.To.Add(mailConfig.m_mailTextBoxMailAddressToSendTo);
            message.Subject = "This is a text file attachment from WinTailMulti";
            message.Attachments.Add(new Attachment(fileToAttach));
            message.Body = "File attched: " + Path.GetFileName(fileToAttach);
            message.IsBodyHtml = false;
            SmtpClient client = new SmtpClient();
            client.Credentials = new NetworkCredential(mailConfig.m_mailTextBoxUserName, mailConfig.m_mailTextBoxPassword);
            client.Port = 587;
            client.Host = "smtp.aol.com";
            client.EnableSsl = true;
            client.Send(message);
        }
        catch (Exception ex)
        {
            Logger.Instance.Error("Send email throws exception: " + ex.ToString());
            return ex.Message;
        }
        Cursor.Current = Cursors.Default;
        return "";
    }

    /// <summary>
    /// Sends through smtp.gmail.com on port 587 using STARTTLS, with the body marked as HTML.
    /// </summary>
    public string sendEMailThroughGmail(string fileToAttach, MailConfig mailConfig)
    {
        try
        {
            Cursor.Current = Cursors.WaitCursor;
            MailMessage message = new MailMessage();
            message.From = new MailAddress(mailConfig.m_mailTextBoxMailAddressToSendFrom);
            message.To.Add(mailConfig.m_mailTextBoxMailAddressToSendTo);
            message.Subject = "This is a text file attachment from WinTailMulti";
            message.Attachments.Add(new Attachment(fileToAttach));
            message.Body = "File attched: " + Path.GetFileName(fileToAttach);
            message.IsBodyHtml = true;
            SmtpClient client = new SmtpClient("smtp.gmail.com");
            client.Port = 587;
            client.Credentials = new NetworkCredential(mailConfig.m_mailTextBoxUserName, mailConfig.m_mailTextBoxPassword);
            client.EnableSsl = true;
            client.Send(message);
        }
        catch (Exception ex)
        {
            Logger.Instance.Error("Send email throws exception: " + ex.ToString());
            return ex.Message;
        }
        Cursor.Current = Cursors.Default;
        return "";
    }

    /// <summary>
    /// Disposing only copies the list into the settings, so changes made since the last save are
    /// kept only if the instance is disposed or saved.
    /// </summary>
    public void Dispose()
    {
        SaveConfigurations();
    }
}
