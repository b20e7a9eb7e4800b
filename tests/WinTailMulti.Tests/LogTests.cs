/*
 * Checks that the program's own logger takes its file path and minimum level from the saved
 * settings, and that a log path inside a directory that does not exist does not make logging
 * throw. Each test calls Logger.Reset after changing the settings, because the log reads them only
 * when it starts. Dispose resets both the settings and the logger, so the next test starts from
 * defaults.
 */
using System;
using System.IO;
using System.Windows.Forms;
using WinTailMulti.ConfigItems;
using WinTailMulti.Properties;
using WinTailMulti.Utils;
using Xunit;

namespace WinTailMulti.Tests
{
    /// <summary>The program's own log: the file and level come from the settings when the log starts.</summary>
    public class LogTests : IDisposable
    {
        public void Dispose()
        {
            Settings.Default.Reset();
            Logger.Reset();
        }

        [Fact]
        public void LogFileAndLevelFromTheSettingsDialogRuleTheLogAfterARestart()
        {
            string log = Path.Combine(Ui.TempDir(), "own.log");
            MainFormTail form = new MainFormTail();
            DialogConfig dialog = new DialogConfig(form);
            dialog.Show();
            Ui.Get<TextBox>(dialog, "textBoxLogFileANdPath").Text = log;
            Ui.Get<ComboBox>(dialog, "comboBoxLogLevel").Text = "Warning";
            dialog.Close();
            form.Dispose();
            // Saving and then reloading means the logger sees the dialog's values as it would
            // after a restart, not just the in-memory copy.
            Settings.Default.Save();
            Settings.Default.Reload();
            Logger.Reset();

            Logger.Instance.Info("info-line");
            Logger.Instance.Warning("warning-line");
            Logger.Instance.Error("error-line");
            string text = File.ReadAllText(log);
            // At level Warning the info line must be missing while the warning and error lines
            // appear, and the error line is expected with an "Error: " prefix.
            Assert.Contains("with Log Level: Warning", text);
            Assert.Contains("warning-line", text);
            Assert.Contains("Error: error-line", text);
            Assert.DoesNotContain("info-line", text);
        }

        [Fact]
        public void ALogFileThatCannotBeWrittenDoesNotStopTheProgram()
        {
            Settings.Default.LogFileAndPath = Path.Combine(Ui.TempDir(), "missing", "own.log");
            Logger.Reset();
            Assert.Null(Record.Exception(() => Logger.Instance.Error("lost")));
        }
    }
}
