/*
 * Checks that closing the main window after opening a file and adding a filter writes the
 * recent-file list and the filters into the settings, and that settings nobody touched still hold
 * their defaults after a reload from storage.
 */
using System.Drawing;
using WinTailMulti.ListManagers;
using WinTailMulti.Properties;
using WinTailMulti.Utils;
using Xunit;

namespace WinTailMulti.Tests
{
    public class ExitTests
    {
        [Fact]
        public void ClosingTheWindowSavesListsAndSettingsForTheNextStart()
        {
            MainFormTail form = new MainFormTail();
            form.Show();
            string file = Ui.TempFile("kept.log", "kept\n");
            // The menu window is reached through the application button's CustomChildWindow so its
            // document manager can be handed to OpenOneFile, which is what puts the file into the
            // recent list checked below.
            QrmwMainMenuWindow menu = (QrmwMainMenuWindow)Ui.Get<object>(form, "qRibbonApplicationButton").GetType().GetProperty("CustomChildWindow").GetValue(Ui.Get<object>(form, "qRibbonApplicationButton"));
            form.OpenOneFile(file, Ui.Get<DocsMan>(menu, "m_docsMan"));
            FilterMan.Instance.AddNewFilterConfig(new FilterConfig("kept filter", "kept", true, false, Color.Red, Color.Yellow, null));

            form.Close();
            // Reload drops the values held in memory, so the asserts below see only what Close
            // wrote to storage.
            Settings.Default.Reload();

            Assert.True(form.IsDisposed);
            // The file opened last must lead the stored recent list.
            Assert.StartsWith(file, Settings.Default.RecentFileNames);
            Assert.Contains("kept filter", Settings.Default.FilterConfigurations);
            // Values never changed come back as they were, not empty.
            Assert.Equal(".\\Help", Settings.Default.HelpFilePath);
            Assert.Equal(SystemColors.WindowText.ToArgb(), Settings.Default.TextForeground.ToArgb());
            // FilterMan.Instance is shared by every test, so the filter is removed to keep it out
            // of later runs.
            FilterMan.Instance.RemoveFilterConfig("kept filter");
        }
    }
}
