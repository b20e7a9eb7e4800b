/*
 * Tests the tab context-menu handlers of the main window by calling them through their private
 * names. These close this tab, the tabs to its right or left, or all but it, copy a tab's whole
 * text, and duplicate its file, with the copy opened or not per OpenAfterDuplicate. A theory calls
 * the private static IsBrowsableLink by reflection to check which link texts may go to the
 * browser.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WinTailMulti.Tests
{
    public class TabMenuTests
    {
        static string[] Shown(MainFormTail form)
        {
            // Tabs are compared by file name only, because each tab's Text is the full path.
            return App.Tabs(form).TabPages.Cast<TabPage>().Select(t => Path.GetFileName(t.Text)).ToArray();
        }

        [Fact]
        public void CloseThisRightLeftAndAllButThis()
        {
            string dir = Ui.TempDir();
            string[] f = Enumerable.Range(0, 4).Select(i => Path.Combine(dir, i + ".log")).ToArray();
            // Each file holds its own path, so every tab's content differs.
            foreach (string file in f) File.WriteAllText(file, file + "\n");
            MainFormTail form = App.Start(f);
            try
            {
                // With 1.log selected, closing the files at the right leaves 0.log and 1.log, and
                // closing those at the left then leaves only 1.log.
                App.Tabs(form).SelectedIndex = 1;
                Ui.Call(form, "filesAtRightToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "0.log", "1.log" }, Shown(form));
                Ui.Call(form, "filesAtLeftToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "1.log" }, Shown(form));

                form.OpenOneFile(f[2], null);
                form.OpenOneFile(f[3], null);
                App.Tabs(form).SelectedIndex = 1;
                // Reopening 2 and 3 gives tabs 1, 2, 3; selecting index 1 (2.log) and closing all
                // but it leaves 2.log as the only and active tab.
                Ui.Call(form, "allButThisToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "2.log" }, Shown(form));
                Assert.Equal(f[2], form.ActiveOneFile.FullFileName);

                form.OpenOneFile(f[3], null);
                // 3.log is reopened as the last and active tab, so closing this file removes it
                // and 2.log is active again; closing once more empties the window.
                Ui.Call(form, "thisFileToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "2.log" }, Shown(form));
                Assert.Equal(f[2], form.ActiveOneFile.FullFileName);
                Ui.Call(form, "thisFileToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Empty(Shown(form));
                Assert.Null(form.ActiveOneFile);
            }
            finally { App.End(form); }
        }

        [Fact]
        public void CopyAllTextPutsTheWholeTabOnTheClipboard()
        {
            MainFormTail form = App.Start(Ui.TempFile("a.log", "alpha\nbeta\n"));
            try
            {
                // Tailing has left the caret at the end, after the last line break.
                Ui.Call(form, "toolStripTabCopyAll_Click", null, EventArgs.Empty);
                Assert.Equal("alpha\nbeta\n", Clipboard.GetText());
                // Copy All must take the whole text yet leave no selection behind.
                Assert.Equal(0, form.ActiveOneFile.TextBox.SelectionLength);
            }
            finally { App.End(form); }
        }

        [Fact]
        public void DuplicateWritesTheCopyAndOpensItPerSetting()
        {
            string a = Ui.TempFile("a.log", "alpha\nbeta\n"), b = Ui.TempFile("b.txt", "b\n");
            MainFormTail form = App.Start(b, a);
            try
            {
                Properties.Settings.Default.OpenAfterDuplicate = true;
                Ui.Call(form, "toolStripTabDuplicate_Click", null, EventArgs.Empty);
                // The copy of a.log is written beside it with its extension appended again,
                // a.log.log, and is opened as a third, active tab.
                Assert.Equal("alpha\nbeta\n", File.ReadAllText(a + ".log"));
                Assert.Equal(new[] { "b.txt", "a.log", "a.log.log" }, Shown(form));
                Assert.Equal(a + ".log", form.ActiveOneFile.FullFileName);

                App.Tabs(form).SelectedIndex = 0;
                Properties.Settings.Default.OpenAfterDuplicate = false;
                Ui.Call(form, "toolStripTabDuplicate_Click", null, EventArgs.Empty);
                // With OpenAfterDuplicate off, the copy b.txt.txt is still written, but the tab
                // count stays at 3.
                Assert.Equal("b\n", File.ReadAllText(b + ".txt"));
                Assert.Equal(3, App.Tabs(form).TabCount);
            }
            finally
            {
                Properties.Settings.Default.OpenAfterDuplicate = true;
                App.End(form);
            }
        }

        [Theory]
        [InlineData("http://example.com/a?b=c", true)]
        [InlineData("https://example.com", true)]
        [InlineData("ftp://127.0.0.1/x.log", true)]
        [InlineData("mailto:someone@example.com", true)]
        [InlineData("file:///etc/passwd", false)]
        [InlineData("javascript:alert(1)", false)]
        [InlineData("www.example.com", false)]
        [InlineData("", false)]
        [InlineData(null, false)]
        public void OnlyWebFtpAndMailLinksAreHandedToTheBrowser(string link, bool browsable)
        {
            // Only http, https, ftp and mailto links pass; the file and javascript schemes, a bare
            // host without a scheme, empty text and null are all refused.
            MethodInfo rule = typeof(MainFormTail).GetMethod("IsBrowsableLink", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.Equal(browsable, (bool)rule.Invoke(null, new object[] { link }));
        }
    }
}
