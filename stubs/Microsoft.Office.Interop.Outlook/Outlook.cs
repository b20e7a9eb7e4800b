// STAND-IN for the Microsoft Outlook interop assembly: its host program, Outlook, cannot run
// here. Only the members MailMan.sendEMailThroughOUTLOOK uses exist. Instead of handing the
// message to Outlook, MailItem.Send writes it (recipients, subject, attachment paths, body) as
// a plain text file into an outbox folder: %WINTAILMULTI_OUTBOX% if set, otherwise
// <temp>/WinTailMulti-Outbox. Attachments are listed by path, not copied. The README names
// this stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType
    {
        olMailItem = 0
    }

    public class Application
    {
        public object CreateItem(OlItemType itemType)
        {
            if (itemType != OlItemType.olMailItem)
                throw new NotSupportedException("Only mail items are supported.");
            return new MailItem();
        }
    }

    public class MailItem
    {
        private static int s_counter;
        private string m_htmlBody = string.Empty;

        public string Subject { get; set; }
        public string Body { get; set; } = string.Empty;
        public Attachments Attachments { get; } = new Attachments();
        public Recipients Recipients { get; } = new Recipients();

        /// <summary>Setting the HTML body also sets Body to its plain text.</summary>
        public string HTMLBody
        {
            get { return m_htmlBody; }
            set
            {
                m_htmlBody = value ?? string.Empty;
                Body = WebUtility.HtmlDecode(Regex.Replace(m_htmlBody, "<[^>]*>", string.Empty));
            }
        }

        /// <summary>Writes the message as a text file into the outbox folder.</summary>
        public void Send()
        {
            if (Recipients.m_list.Count == 0)
                throw new InvalidOperationException("There must be at least one name in the To box.");
            string folder = Environment.GetEnvironmentVariable("WINTAILMULTI_OUTBOX");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Path.GetTempPath(), "WinTailMulti-Outbox");
            Directory.CreateDirectory(folder);

            StringBuilder text = new StringBuilder();
            foreach (Recipient recipient in Recipients.m_list)
                text.AppendLine("To: " + recipient.m_address);
            text.AppendLine("Subject: " + Subject);
            foreach (string path in Attachments.m_paths)
                text.AppendLine("Attachment: " + path);
            text.AppendLine();
            text.AppendLine(Body);

            string name = string.Format("{0:yyyyMMdd-HHmmss-fff}-{1}-{2}.txt", DateTime.Now,
                System.Diagnostics.Process.GetCurrentProcess().Id, Interlocked.Increment(ref s_counter));
            File.WriteAllText(Path.Combine(folder, name), text.ToString(), new UTF8Encoding(false));
        }
    }

    public class Attachments
    {
        internal readonly List<string> m_paths = new List<string>();

        public void Add(object Source, object Type, object Position, object DisplayName)
        {
            m_paths.Add(Convert.ToString(Source));
        }
    }

    public class Recipients
    {
        internal readonly List<Recipient> m_list = new List<Recipient>();

        public Recipient Add(string Name)
        {
            Recipient recipient = new Recipient(Name);
            m_list.Add(recipient);
            return recipient;
        }
    }

    public class Recipient
    {
        internal readonly string m_address;

        internal Recipient(string address)
        {
            m_address = address;
        }

        /// <summary>Nothing to look up here; an address that is not empty counts as resolved.</summary>
        public bool Resolve()
        {
            return !string.IsNullOrEmpty(m_address);
        }
    }
}
