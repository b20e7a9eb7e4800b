/*
 * Runs the Send To entries of the ribbon application menu against real targets. These are copies
 * into the personal and desktop folders, an upload to a local FTP server started as a python3
 * pyftpdlib process, and mail written into an outbox folder named by an environment variable. Each
 * test gets a fresh window with one uniquely named temp file opened through the menu's m_docsMan.
 * Dispose kills the FTP server if it is still running and closes the window. The mail-kind theory
 * calls MailMan directly to show which server kinds are tried and which are refused as
 * unsupported.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using WinTailMulti.ListManagers;
using WinTailMulti.Utils;
using Xunit;

namespace WinTailMulti.Tests
{
    /// <summary>Application menu - Send To: My Documents, Desktop, FTP and mail targets by alias.</summary>
    public class SendToTests : IDisposable
    {
        private MainFormTail m_form = new MainFormTail();
        private QrmwMainMenuWindow m_menu;
        private string m_file;
        private Process m_server;

        public SendToTests()
        {
            m_menu = (QrmwMainMenuWindow)Ui.Get<QRibbonApplicationButton>(m_form, "qRibbonApplicationButton").CustomChildWindow;
            // The unique name lets the first copy into a shared folder succeed, since no file of
            // that name is there yet.
            m_file = Ui.TempFile("send-" + Guid.NewGuid().ToString("N") + ".log", "line one\nline two\n");
            m_form.OpenOneFile(m_file, Ui.Get<DocsMan>(m_menu, "m_docsMan"));
        }

        public void Dispose()
        {
            if (m_server != null && !m_server.HasExited) m_server.Kill();
            m_form.CloseAllFiles();
            m_form.Dispose();
        }

        /// <summary>Runs a menu entry; alias entries under Send To - FTP/Mail are found by their title.</summary>
        private System.Collections.Generic.List<string> Menu(string itemName, string under = null)
        {
            // Top-level Send To entries sit directly under SendToMenu, while alias entries sit one
            // level deeper, under SendToFTP or SendToMail.
            QCompositeItemBase item = under == null
                ? m_menu.Items.First(i => i.ItemName == "SendToMenu").ChildItems.First(i => i.ItemName == itemName)
                : m_menu.Items.First(i => i.ItemName == "SendToMenu").ChildItems.First(i => i.ItemName == under).ChildItems.First(i => i.ItemName == itemName);
            // Alias entries have their own handlers on the menu window, and every other entry goes
            // through the menu's general ItemActivated handler.
            string handler = under == "SendToFTP" ? "sendToFTP_ItemActivated" : under == "SendToMail" ? "sendToMail_ItemActivated" : "QrmwMainMenuWindow_ItemActivated";
            return Ui.Dialogs(() => Ui.Call(m_menu, handler, item, new QCompositeEventArgs(item)));
        }

        [Theory]
        [InlineData("SendToMyDocuments", Environment.SpecialFolder.Personal)]
        [InlineData("SendToDesktop", Environment.SpecialFolder.Desktop)]
        public void SendToFolderCopiesTheActiveFileAndAnExistingCopyGivesAMessage(string item, Environment.SpecialFolder folder)
        {
            string target = Path.Combine(Environment.GetFolderPath(folder), Path.GetFileName(m_file));
            // The target folder is created first in case it does not exist on the machine running
            // the tests.
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            try
            {
                Assert.Empty(Menu(item));
                Assert.Equal(File.ReadAllText(m_file), File.ReadAllText(target));
                // A second send finds the copy already there and must end in exactly one failure
                // message.
                Assert.Equal(new[] { "Send file to " + item + " failed.: OK" }, Menu(item));
            }
            finally
            {
                File.Delete(target);
            }
        }

        [Fact]
        public void SendToFTPAliasUploadsTheFileAndAWrongPasswordGivesTheReason()
        {
            string root = Ui.TempDir();
            // Binding port 0 lets the operating system pick a free port; the listener is stopped
            // at once so the FTP server can take that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // Both output streams are redirected and read asynchronously, so the server process
            // does not block on a full pipe.
            m_server = Process.Start(new ProcessStartInfo("/usr/bin/python3", string.Format("-m pyftpdlib -i 127.0.0.1 -p {0} -u user -P secret -d {1} -w", port, root)) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            m_server.ErrorDataReceived += delegate { };
            m_server.BeginErrorReadLine();
            m_server.BeginOutputReadLine();
            // The test goes on only once a TCP connection to the port succeeds; a SocketException
            // means the server is not listening yet.
            Assert.True(Ui.Until(() => { try { using (new TcpClient("127.0.0.1", port)) return true; } catch (SocketException) { return false; } }, 10000));

            string alias = "ftp-" + port;
            // The alias carries the port, so it is unique per run. UpdateDynamicSendData is called
            // so that the menu has an entry for the new alias.
            FTPMan.Instance.AddNewFTPConfig(new FTPConfig("127.0.0.1", alias, port.ToString(), true, "FTP", "", "user", "secret", "10"));
            m_form.UpdateDynamicSendData();
            try
            {
                Assert.Empty(Menu(alias, "SendToFTP"));
                Assert.Equal(File.ReadAllText(m_file), File.ReadAllText(Path.Combine(root, Path.GetFileName(m_file))));

                File.Delete(Path.Combine(root, Path.GetFileName(m_file)));
                // The same alias is added again with a wrong password, and the direct SendToFTP
                // call must return text containing the FTP reply code 530, not logged in.
                FTPMan.Instance.AddNewFTPConfig(new FTPConfig("127.0.0.1", alias, port.ToString(), true, "FTP", "", "user", "wrong", "10"));
                Assert.Contains("530", FTPMan.Instance.SendToFTP(m_file, alias));
                Assert.Equal(new[] { "Send file failed.: OK" }, Menu(alias, "SendToFTP"));
                // The uploaded file was deleted before the failing send, so its absence shows that
                // nothing was uploaded this time.
                Assert.False(File.Exists(Path.Combine(root, Path.GetFileName(m_file))));
            }
            finally
            {
                FTPMan.Instance.RemoveFTPConfig(alias);
            }
        }

        [Fact]
        public void SendToMailAliasPutsTheFileInTheOutbox()
        {
            string outbox = Ui.TempDir();
            // The outbox is named by WINTAILMULTI_OUTBOX, which the finally block clears again so
            // it does not reach other tests.
            Environment.SetEnvironmentVariable("WINTAILMULTI_OUTBOX", outbox);
            MailMan.Instance.AddNewMailConfig(new MailConfig("Outlook", "office", "me@example.org", "me", "pw", "you@example.org"));
            m_form.UpdateDynamicSendData();
            try
            {
                Assert.Empty(Menu("office", "SendToMail"));
                // Exactly one file must appear in the outbox, because Single throws on none or
                // several.
                string message = File.ReadAllText(Directory.GetFiles(outbox).Single());
                Assert.Contains("To: you@example.org", message);
                Assert.Contains("Attachment: " + m_file, message);
            }
            finally
            {
                MailMan.Instance.RemoveMailConfig("office");
                Environment.SetEnvironmentVariable("WINTAILMULTI_OUTBOX", null);
            }
        }

        /// <summary>
        /// The server kind picks the way of sending; a From address that is no address stops an SMTP
        /// kind before it connects, so its own reason comes back instead of the unsupported message.
        /// </summary>
        [Theory]
        [InlineData("Gmail", false)]
        [InlineData("Yahoo", false)]
        [InlineData("AOL", false)]
        [InlineData("Hotmail", false)]
        [InlineData("Pigeon", true)]
        public void SendToEmailSmtpKindsFailOnABadSenderAndUnknownKindsAreUnsupported(string server, bool unsupported)
        {
            MailMan.Instance.AddNewMailConfig(new MailConfig(server, "kind", "not an address", "me", "pw", "you@example.org"));
            try
            {
                string result = MailMan.Instance.SendToEmail(m_file, "kind");
                Assert.NotEqual("", result);
                // The unsupported text must come back exactly for the unknown kind only; the named
                // kinds must fail earlier with some other reason.
                Assert.Equal(unsupported, result == "Unsupported mail configuration!. Mail not sent");
            }
            finally
            {
                MailMan.Instance.RemoveMailConfig("kind");
            }
        }
    }
}
