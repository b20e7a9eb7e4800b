/*
 * Checks the tail window's visible behaviour by opening real temporary log files in a form,
 * changing them on disk and asserting what the tabs and text boxes show. Each test starts the form
 * with the files it needs and always ends it in a finally block. Private event handlers are called
 * by name through Ui.Call, and Ui.Until and Ui.Pump run the message loop so that file changes can
 * reach the text boxes between steps.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WinTailMulti.Tests
{
    public class TailTests
    {
        [Fact]
        public void AppendedLinesShowInTheTabAndSwitchingTabsCatchesUp()
        {
            // Each TempFile gets its own fresh directory, so both files can be created without
            // clashing with other tests.
            string a = Ui.TempFile("a.log", "a1\n"), b = Ui.TempFile("b.log", "b1\n");
            MainFormTail form = App.Start(a, b);
            try
            {
                File.AppendAllText(b, "b2\nb3\n");
                // The form has to keep its message loop running while it picks up the appended
                // lines, which is why Until pumps rather than sleeping; the failure message shows
                // the text actually seen.
                Assert.True(Ui.Until(() => form.ActiveOneFile.TextBox.Text == "b1\nb2\nb3\n"), form.ActiveOneFile.TextBox.Text);
                // A caret at the very end shows that following the tail is on by default.
                Assert.Equal(form.ActiveOneFile.TextBox.TextLength, form.ActiveOneFile.TextBox.SelectionStart);

                // Tail off: new lines still come, but the caret stays where it is.
                Ui.Call(form, "qriTail_ItemActivated", null, null);
                Assert.False(form.ActiveOneFile.ScrollToTheEnd);
                // The caret is moved away from the end so the next assertion can show that new
                // text no longer moves it.
                form.ActiveOneFile.TextBox.SelectionStart = 0;
                File.AppendAllText(b, "b4\n");
                Assert.True(Ui.Until(() => form.ActiveOneFile.TextBox.Text.EndsWith("b4\n")));
                Assert.Equal(0, form.ActiveOneFile.TextBox.SelectionStart);
                // Activating the same item a second time turns tail following back on.
                Ui.Call(form, "qriTail_ItemActivated", null, null);
                Assert.True(form.ActiveOneFile.ScrollToTheEnd);

                File.AppendAllText(a, "a2\n");
                // No pumping happens between the switch and the assertion, so the selected tab
                // must already show "a2" when it becomes active.
                App.Tabs(form).SelectedIndex = 0;
                Assert.Equal(a, form.ActiveOneFile.FullFileName);
                Assert.Equal("a1\na2\n", form.ActiveOneFile.TextBox.Text);
            }
            finally { App.End(form); }
        }

        /// <summary>
        /// The test runs twice, once deleting the second file and once renaming it.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DeletedOrRenamedFileLosesItsTab(bool rename)
        {
            string a = Ui.TempFile("a.log", "a1\n"), b = Ui.TempFile("b.log", "b1\n");
            MainFormTail form = App.Start(a, b);
            try
            {
                if (rename) File.Move(b, b + ".1");
                else File.Delete(b);
                Assert.True(Ui.Until(() => App.Tabs(form).TabCount == 1));
                Assert.Equal(a, form.ActiveOneFile.FullFileName);
                // The remaining tab is titled with the full path of its file.
                Assert.Equal(a, App.Tabs(form).SelectedTab.Text);
            }
            finally { App.End(form); }
        }

        [Fact]
        public void FileGrowingOrDeletedAfterItsTabsAreClosedLeavesTheProgramRunning()
        {
            string a = Ui.TempFile("a.log", "a1\n"), b = Ui.TempFile("b.log", "b1\n");
            MainFormTail form = App.Start(a);
            try
            {
                // The first round closes one tab and the second round closes all of them.
                foreach (Action close in new Action[] { form.CloseFile, form.CloseAllFiles })
                {
                    // Thirty appends 30 ms apart keep the file growing for about 0.9 s, so the tab
                    // is closed partway through the writing.
                    Thread writer = new Thread(() => { for (int i = 0; i < 30; i++) { File.AppendAllText(a, "more " + i + "\n"); Thread.Sleep(30); } });
                    writer.Start();
                    Ui.Pump(300);
                    close();
                    Assert.Equal(0, App.Tabs(form).TabCount);
                    Assert.Null(form.ActiveOneFile);
                    while (writer.IsAlive) Ui.Pump(50);
                    Ui.Pump(500);
                    // Reopening b and a means the CloseAllFiles round starts with two tabs.
                    form.OpenOneFile(b, null);
                    form.OpenOneFile(a, null);
                }
                form.CloseAllFiles();
                File.Delete(a);
                Ui.Pump(500);
                Assert.Equal(0, App.Tabs(form).TabCount);
            }
            finally { App.End(form); }
        }

        [Fact]
        public void DroppedFilesOpenAndDroppedTextGoesIntoTheActiveTab()
        {
            string a = Ui.TempFile("a.log", "a1\n"), b = Ui.TempFile("b.log", "b1\n");
            MainFormTail form = App.Start();
            try
            {
                // The effect starts as None, so a changed Effect can only come from the handler.
                DragEventArgs text = new DragEventArgs(new DataObject(DataFormats.Text, "dropped"), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                Ui.Call(form, "MainFormTail_DragEnter", form, text);
                // Text is refused while there is no tab to put it in.
                Assert.Equal(DragDropEffects.None, text.Effect);

                DragEventArgs files = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { a, b }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                Ui.Call(form, "MainFormTail_DragEnter", form, files);
                Assert.Equal(DragDropEffects.Copy, files.Effect);
                Ui.Call(form, "MainFormTail_DragDrop", form, files);
                Assert.Equal(new[] { a, b }, App.Tabs(form).TabPages.Cast<TabPage>().Select(t => t.Text));

                Ui.Call(form, "MainFormTail_DragEnter", form, text);
                Assert.Equal(DragDropEffects.Copy, text.Effect);
                Ui.Call(form, "MainFormTail_DragDrop", form, text);
                // The dropped text goes into the last opened tab, b, and is added right after its
                // content with no newline.
                Assert.Equal("b1\ndropped", form.ActiveOneFile.TextBox.Text);
            }
            finally { App.End(form); }
        }
    }
}
