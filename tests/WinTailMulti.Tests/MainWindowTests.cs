/*
 * Drives the main tail window through its public methods and its private handlers. App opens a
 * window with the given files, ends it, and reaches the ribbon application menu, the files tab
 * control and the status bar panels by field name. The tests check the start-up layout and give
 * each opened file its own tab. They check that the status panels follow the last file opened and
 * that a missing file brings an error message. They also check the recent-documents list: newest
 * first, capped at the configured count, saved into the settings on close and reopened from the
 * menu.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using WinTailMulti.Utils;
using Xunit;

namespace WinTailMulti.Tests
{
    /// <summary>Starts and ends the main window as the program does, and works its application menu.</summary>
    static class App
    {
        public static MainFormTail Start(params string[] files)
        {
            MainFormTail form = new MainFormTail();
            form.Show();
            foreach (string file in files) form.OpenOneFile(file, DocsMan.Instance);
            return form;
        }

        /// <summary>Closes the files (which stops the shared watcher) and disposes the window.</summary>
        public static void End(MainFormTail form)
        {
            form.CloseAllFiles();
            form.Dispose();
        }

        public static QrmwMainMenuWindow Menu(MainFormTail form)
        {
            // The application menu is the button's CustomChildWindow, and the cast throws
            // InvalidCastException if that is any other window type.
            return (QrmwMainMenuWindow)Ui.Get<QRibbonApplicationButton>(form, "qRibbonApplicationButton").CustomChildWindow;
        }

        public static void Activate(QrmwMainMenuWindow menu, QCompositeItemBase item)
        {
            Ui.Call(menu, "QrmwMainMenuWindow_ItemActivated", menu, new QCompositeEventArgs(item));
        }

        public static TabControl Tabs(MainFormTail form)
        {
            return Ui.Get<TabControl>(form, "tabControlFiles");
        }

        public static string Panel(MainFormTail form, string panel)
        {
            // The panel is read through reflection, so any panel type with a public Text property
            // works; without one, GetProperty returns null and the call throws.
            object part = Ui.Get<object>(form, panel);
            return (string)part.GetType().GetProperty("Text").GetValue(part);
        }
    }

    public class MainWindowTests
    {
        [Fact]
        public void StartShowsRibbonTabsAndStatusBar()
        {
            MainFormTail form = App.Start();
            try
            {
                Assert.Contains(Ui.Get<Control>(form, "qMainRibbon"), form.Controls.Cast<Control>());
                Assert.Contains(App.Tabs(form), form.Controls.Cast<Control>());
                Assert.Contains(Ui.Get<Control>(form, "qsbStatusBar"), form.Controls.Cast<Control>());
                // A fresh window has no tabs and therefore no active file.
                Assert.Equal(0, App.Tabs(form).TabCount);
                Assert.Null(form.ActiveOneFile);
            }
            finally { App.End(form); }
        }

        [Fact]
        public void OpenOneFileGivesEachFileATabAndAMissingFileAMessage()
        {
            string a = Ui.TempFile("a.log", "alpha\n"), b = Ui.TempFile("b.txt", "beta 1\nbeta 2\n");
            MainFormTail form = App.Start(a, b);
            try
            {
                Assert.Equal(new[] { a, b }, App.Tabs(form).TabPages.Cast<TabPage>().Select(t => t.Text));
                Assert.Equal("beta 1\nbeta 2\n", form.ActiveOneFile.TextBox.Text);
                // The status bar follows the last opened file, b. Its text is "beta 1\n" twice, 7
                // characters each, so the size panel reads 14.00 bytes, and its two lines give
                // line number 2.
                Assert.Equal(" " + b + " ", App.Panel(form, "qspFileName"));
                Assert.Equal("File Size: 14.00 bytes", App.Panel(form, "qspFileSize"));
                Assert.Equal(" Line Number: 2", App.Panel(form, "qspCurrentLine"));

                // A missing file gets exactly one message and no tab, and the active file stays b,
                // the last one that opened.
                var seen = Ui.Dialogs(() => form.OpenOneFile(a + ".missing", null));
                Assert.Equal(new[] { "Open Log File error.: OK" }, seen);
                Assert.Equal(2, App.Tabs(form).TabCount);
                Assert.Equal(b, form.ActiveOneFile.FullFileName);
            }
            finally { App.End(form); }
        }
            [Fact]
        public void RecentDocumentsAreNewestFirstCappedKeptAndReopened()
        {
            string a = Ui.TempFile("a.log", "a\n"), b = Ui.TempFile("b.log", "b\n"), c = Ui.TempFile("c.log", "c\n");
            // An empty list and a cap of 2 let four opens of three files show both the cap and the
            // move of a reopened file to the front.
            Properties.Settings.Default.RecentFileNames = "";
            Properties.Settings.Default.RecentDocumentsNumber = 2;
            MainFormTail form = App.Start(), again = null;
            try
            {
                QrmwMainMenuWindow menu = App.Menu(form);
                foreach (string file in new[] { a, b, c, b }) form.OpenOneFile(file, Ui.Get<DocsMan>(menu, "m_docsMan"));
                // Opening a, b, c, b leaves b, c: b moves back to the front on its second open,
                // and a falls off the two-entry list.
                Assert.Equal(new[] { b, c }, menu.DocumentItems.Cast<QCompositeItemBase>().Select(i => i.ItemName));

                // Closing the window writes the list into the settings and saves them.
                form.CloseAll();
                Properties.Settings.Default.Reload();
                // The stored form is the names joined by commas, newest first.
                Assert.Equal(b + "," + c, Properties.Settings.Default.RecentFileNames);

                again = App.Start();
                menu = App.Menu(again);
                Assert.Equal(new[] { b, c }, menu.DocumentItems.Cast<QCompositeItemBase>().Select(i => i.ItemName));
                // Activating the second entry, c, opens it as the active file and moves it to the
                // front of the list.
                App.Activate(menu, (QCompositeItemBase)menu.DocumentItems[1]);
                Assert.Equal(c, again.ActiveOneFile.FullFileName);
                Assert.Equal(new[] { c, b }, menu.DocumentItems.Cast<QCompositeItemBase>().Select(i => i.ItemName));
            }
            finally
            {
                if (again != null) App.End(again);
                // The finally block puts back a cap of 12 and an empty list, so later tests start
                // from those values.
                Properties.Settings.Default.RecentDocumentsNumber = 12;
                Properties.Settings.Default.RecentFileNames = "";
            }
        }
    }
}
