/*
 * Drives the settings dialog opened on a main window. It covers the vertical bar that switches
 * pages, the general settings fields, and the font and colour dialogs. It also covers the FTP and
 * mail target editors with their New, Save, List, Edit and Remove bar items. Typed values are
 * checked after the dialog closes and the settings reload, or through FTPMan and MailMan, and the
 * window's Send To - FTP menu must follow the saved targets. Dispose closes what is left open,
 * disposes the window and resets the settings and the logger, so each test starts from defaults.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using WinTailMulti.ConfigItems;
using WinTailMulti.ListManagers;
using WinTailMulti.Properties;
using WinTailMulti.Utils;
using Xunit;

namespace WinTailMulti.Tests
{
    /// <summary>Application menu - Settings / FTP Targets / Mail Targets: the settings dialog.</summary>
    public class SettingsTests : IDisposable
    {
        private MainFormTail m_form = new MainFormTail();
        private DialogConfig m_dialog;

        public SettingsTests()
        {
            m_dialog = new DialogConfig(m_form);
        }

        public void Dispose()
        {
            // Close is skipped when the dialog is already disposed, as happens once a test has
            // closed a dialog it showed itself.
            if (!m_dialog.IsDisposed) m_dialog.Close();
            m_dialog.Dispose();
            // After a test's own CloseAll the window may be disposed or have no tabs, and then
            // CloseAllFiles is skipped.
            if (!m_form.IsDisposed && Ui.Get<TabControl>(m_form, "tabControlFiles").TabCount > 0) m_form.CloseAllFiles();
            m_form.Dispose();
            Settings.Default.Reset();
            Logger.Reset();
        }

        /// <summary>
        /// C looks up a member of the dialog by name through Ui.Get, and Text sets the Text of the
        /// control that C returns for that name.
        /// </summary>
        private T C<T>(string field) { return Ui.Get<T>(m_dialog, field); }
        private void Text(string field, string text) { C<Control>(field).Text = text; }

        /// <summary>Clicks an item of one of the dialog's bars, recording the message boxes it shows.</summary>
        private System.Collections.Generic.List<string> Bar(string bar, string handler, string item)
        {
            // The item is picked by ItemName, so First throws if the bar has no item of that name;
            // the handler then gets that item as sender and in its event args.
            QCompositeItemBase part = C<QCompositeControl>(bar).Items.First(i => i.ItemName == item);
            return Ui.Dialogs(() => Ui.Call(m_dialog, handler, part, new QCompositeEventArgs(part)));
        }

        [Fact]
        public void EachPageIsReachedAndChangedValuesAreKeptAfterARestart()
        {
            // a first run: none of the tests' own user settings stored yet
            string store = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Each user.config in a WinTailMulti.Tests_* folder under LocalApplicationData is
            // deleted, so Reload falls back to defaults; File.Delete does nothing where a folder
            // holds no such file.
            foreach (string dir in Directory.Exists(store) ? Directory.GetDirectories(store) : new string[0])
                foreach (string own in Directory.GetDirectories(dir, "WinTailMulti.Tests_*"))
                    File.Delete(Path.Combine(own, "user.config"));
            Settings.Default.Reload();
            m_form.Show();
            m_dialog.Show();
            // Each pair names a vertical-bar item and the tab page that item must make active.
            foreach (string[] page in new[] { new[] { "ConfigTailFile", "qTabPageTailFile" }, new[] { "ConfigMisc", "qTabPageMisc" },
                new[] { "ConfigSendToFTP", "qTabPageSendToFTP" }, new[] { "ConfigSendToMail", "qTabPageSendToMail" },
                new[] { "ConfigAbout", "qTabPageAbout" }, new[] { "ConfigApplication", "qTabPageApplication" } })
            {
                Bar("qccVerticalBar", "qccVerticalBar_ItemActivated", page[0]);
                Assert.Same(C<QTabPage>(page[1]), C<QTabControl>("qTabControlConfig").ActiveTabPage);
            }
            // The check box is set to the opposite of the stored value, so the test changes it
            // whichever way it starts.
            bool openAfterDuplicate = !Settings.Default.OpenAfterDuplicate;
            // The check box must first show the stored value.
            Assert.Equal(Settings.Default.OpenAfterDuplicate, C<CheckBox>("checkBoxOpenAfterDuplicate").Checked);
            Text("textBoxLogFileANdPath", "/tmp/wtm.log");
            Text("comboBoxLogLevel", "Debug");
            Text("comboBoxLogTo", "Console");
            Text("textBoxMaxDuplicateNumber", "7");
            Text("comboBoxDuplicateWill", "Prefix with running index");
            Text("textBoxMaxRecentDocuments", "5");
            Text("comboBoxDefaultSaveAs", "RTF");
            C<CheckBox>("checkBoxOpenAfterDuplicate").Checked = openAfterDuplicate;
            // The values are checked only after the dialog and the window have closed and the
            // settings have reloaded, as after a restart.
            m_dialog.Close();
            m_form.CloseAll();
            Settings.Default.Reload();

            // The two number boxes come back as ints (7 and 5), and the combo boxes as the text
            // chosen.
            Assert.Equal(new object[] { "/tmp/wtm.log", "Debug", "Console", 7, "Prefix with running index", 5, "RTF", openAfterDuplicate },
                new object[] { Settings.Default.LogFileAndPath, Settings.Default.LogLevel, Settings.Default.LogTo, Settings.Default.MaximumNumberOfDuplicates,
                    Settings.Default.DuplicateWill, Settings.Default.RecentDocumentsNumber, Settings.Default.DefaultSaveAsType, Settings.Default.OpenAfterDuplicate });
            // settings left alone keep their defaults
            Assert.Equal(new object[] { ".\\Help", SystemColors.Window }, new object[] { Settings.Default.HelpFilePath, Settings.Default.TextBackground });
        }

        [Fact]
        public void TextFontAndColoursApplyToAllTabs()
        {
            // Two files are opened, so the font and colours must reach more than one tab.
            DocsMan docs = Ui.Get<DocsMan>(Ui.Get<QRibbonApplicationButton>(m_form, "qRibbonApplicationButton").CustomChildWindow, "m_docsMan");
            m_form.OpenOneFile(Ui.TempFile("a.log", "a\n"), docs);
            m_form.OpenOneFile(Ui.TempFile("b.log", "b\n"), docs);
            m_dialog.Show();
            C<FontDialog>("fontDialog").Font = new Font(FontFamily.GenericMonospace, 12f);
            C<FontDialog>("fontDialog").Color = Color.Red;
            // The Apply handler is called directly after the font dialog's Font and Color are
            // preset.
            Ui.Call(m_dialog, "fontDialog_Apply", null, null);
            C<ColorDialog>("colorDialog").Color = Color.Yellow;
            // The colour button handler runs with the colour dialog preset to yellow, and that
            // yellow is expected as every tab's background and in the settings.
            Ui.Dialogs(() => Ui.Call(m_dialog, "buttonColorOpen_Click", null, null));

            foreach (TabPage tab in Ui.Get<TabControl>(m_form, "tabControlFiles").TabPages)
            {
                RichTextBox box = ((OneFile)tab.Tag).TextBox;
                // Each tab's Tag holds its OneFile, whose text box must show size 12, red text and
                // a yellow background.
                Assert.Equal(new object[] { 12f, Color.Red, Color.Yellow }, new object[] { box.Font.Size, box.ForeColor, box.BackColor });
            }
            Assert.Equal(12f, Settings.Default.TextFont.Size);
            Assert.Equal(Color.Yellow, Settings.Default.TextBackground);
        }

        [Fact]
        public void FTPTargetsNewWithChecksEditRemoveAndTheMenuFollows()
        {
            m_dialog.OpenFTPConfig();
            m_dialog.Show();
            Bar("qccHorizontalFTP", "qccHorizontalFTP_ItemActivated", "HNew");
            Text("textBoxFTPServerName", "127.0.0.1");
            Text("textBoxFTPServerAlias", "box");
            Text("textBoxFTPRemoteDir", "in");
            Text("textBoxUserName", "user");
            Text("textBoxTimeout", "5");
            // Save must fail both with SFTP and with plain FTP while the password is empty, and no
            // target may be stored; only after a password is typed does Save add the target.
            C<RadioButton>("radioButtonSFTP").Checked = true;
            Assert.Equal(new[] { "FTP Configuration Error: OK" }, Bar("qccHorizontalFTP", "qccHorizontalFTP_ItemActivated", "HSave"));
            C<RadioButton>("radioButtonFTP").Checked = true;
            Assert.Equal(new[] { "FTP Configuration Error: OK" }, Bar("qccHorizontalFTP", "qccHorizontalFTP_ItemActivated", "HSave"));
            Assert.False(FTPMan.Instance.FTPConfigExists("box"));
            Text("textBoxPassword", "secret");
            // A successful save shows one "Add Add Config" message and stores the remote directory
            // as typed.
            Assert.Equal(new[] { "Add Add Config: OK" }, Bar("qccHorizontalFTP", "qccHorizontalFTP_ItemActivated", "HSave"));
            Assert.Equal("in", FTPMan.Instance.GetConfig("box").m_textBoxFTPRemoteDir);

            // After HList, choosing the alias in the combo box fills the fields from the stored
            // target.
            Bar("qccHorizontalFTP", "qccHorizontalFTP_ItemActivated", "HList");
            C<ComboBox>("comboBoxFTPServerAlias").SelectedItem = "box";
            Assert.Equal("127.0.0.1", C<TextBox>("textBoxFTPServerName").Text);
            // After HEdit and Save there must be exactly one target with alias box, now pointing
            // at localhost, rather than a second copy.
            Bar("qccHorizontalFTP", "qccHorizontalFTP_ItemActivated", "HEdit");
            Text("textBoxFTPServerName", "localhost");
            Bar("qccHorizontalFTP", "qccHorizontalFTP_ItemActivated", "HSave");
            Assert.Equal(new[] { "localhost" }, FTPMan.Instance.FTPAddresses.Where(c => c.m_textBoxFTPServerAlias == "box").Select(c => c.m_textBoxFTPServerName));
            m_dialog.Close();
            // Closing the dialog must leave box among the items of the window's Send To - FTP
            // menu.
            QCompositeItemBase ftpMenu = Ui.Get<QCompositeMenuItem>(Ui.Get<QRibbonApplicationButton>(m_form, "qRibbonApplicationButton").CustomChildWindow, "m_qcmiSendToFTP");
            Assert.Contains("box", ftpMenu.ChildItems.Select(i => i.ItemName));

            // A fresh dialog selects the stored alias again, and HRemove must drop it both from
            // FTPMan and from the alias combo box.
            m_dialog = new DialogConfig(m_form);
            m_dialog.OpenFTPConfig();
            m_dialog.Show();
            C<ComboBox>("comboBoxFTPServerAlias").SelectedItem = "box";
            Bar("qccHorizontalFTP", "qccHorizontalFTP_ItemActivated", "HRemove");
            Assert.False(FTPMan.Instance.FTPConfigExists("box"));
            Assert.DoesNotContain("box", C<ComboBox>("comboBoxFTPServerAlias").Items.Cast<string>());
        }

        [Fact]
        public void MailTargetsNewWithChecksEditRemoveAndSavedOnClose()
        {
            m_dialog.OpenMailConfig();
            m_dialog.Show();
            Bar("qccHorizontalMail", "qccHorizontalMail_ItemActivated", "HNew");
            Text("comboBoxMailServerName", "Outlook");
            Text("mailTextBoxEmailAlias", "desk");
            Text("mailTextBoxAddressToSendFrom", "me@example.org");
            // A To value without an @ must make Save fail with one message and store nothing.
            Text("mailTextBoxAddressToSendTo", "you at example.org");
            Text("mailTextBoxUserName", "me");
            Text("mailTextBoxPassword", "pw");
            Assert.Equal(new[] { "Mail Configuration Error: OK" }, Bar("qccHorizontalMail", "qccHorizontalMail_ItemActivated", "HSave"));
            Assert.False(MailMan.Instance.MailConfigExists("desk"));
            Text("mailTextBoxAddressToSendTo", "you@example.org");
            Assert.Equal(new[] { "Add Add Config: OK" }, Bar("qccHorizontalMail", "qccHorizontalMail_ItemActivated", "HSave"));

            // Selecting the new alias in the combo box picks the target that HEdit then changes.
            C<ComboBox>("comboBoxEmailAlias").SelectedItem = "desk";
            Bar("qccHorizontalMail", "qccHorizontalMail_ItemActivated", "HEdit");
            Text("mailTextBoxAddressToSendTo", "boss@example.org");
            Bar("qccHorizontalMail", "qccHorizontalMail_ItemActivated", "HSave");
            Assert.Equal("boss@example.org", MailMan.Instance.GetConfig("desk").m_mailTextBoxMailAddressToSendTo);
            // Closing the dialog must write the mail targets into
            // Settings.Default.MailConfigurations, where the edited To address then appears.
            m_dialog.Close();
            Assert.Contains("boss@example.org", Settings.Default.MailConfigurations);

            m_dialog = new DialogConfig(m_form);
            m_dialog.OpenMailConfig();
            m_dialog.Show();
            C<ComboBox>("comboBoxEmailAlias").SelectedItem = "desk";
            // Removal is checked after a close, both in MailMan and in the stored settings text.
            Bar("qccHorizontalMail", "qccHorizontalMail_ItemActivated", "HRemove");
            m_dialog.Close();
            Assert.False(MailMan.Instance.MailConfigExists("desk"));
            Assert.DoesNotContain("desk", Settings.Default.MailConfigurations);
        }
    }
}
