using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;

namespace WinTailMulti.Tests
{
    public class ExploreTests
    {
        ITestOutputHelper o;
        public ExploreTests(ITestOutputHelper o) { this.o = o; }

        [Fact]
        public void Explore()
        {
            MainFormTail form = new MainFormTail();
            form.Show();
            string a = Ui.TempFile("a.log", "line a1\nline a2\n");
            string b = Ui.TempFile("b.log", "line b1\n");
            form.OpenOneFile(a, null);
            form.OpenOneFile(b, null);
            TabControl tabs = Ui.Get<TabControl>(form, "tabControlFiles");
            o.WriteLine("tabs " + tabs.TabCount + " sel " + tabs.SelectedIndex + " active " + form.ActiveOneFile.FullFileName);
            tabs.Selecting += (s, e) => o.WriteLine("Selecting idx " + e.TabPageIndex + " page " + (e.TabPage == null ? "null" : e.TabPage.Text) + " sel " + tabs.SelectedIndex + " seltab " + (tabs.SelectedTab == null ? "null" : tabs.SelectedTab.Text));
            tabs.SelectedIndex = 0;
            o.WriteLine("--- now close");
            form.CloseFile();
            o.WriteLine("after close: tabs " + tabs.TabCount + " sel " + tabs.SelectedIndex + " active " + (form.ActiveOneFile == null ? "null" : form.ActiveOneFile.FullFileName));
            var seen = Ui.Dialogs(() => form.OpenOneFile("/nonexistent.log", null));
            o.WriteLine("dialogs: " + string.Join(" | ", seen));
            Assert.True(false);
            Ui.Pump(1500);
            o.WriteLine("text a: [" + form.ActiveOneFile.TextBox.Text + "]");
        }
    }
}
