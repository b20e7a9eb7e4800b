/*
 * Checks that the ribbon's help button passes the help file in the program's folder to xdg-open,
 * and that a message appears when no help file can be found. The test puts its own recording
 * script first on PATH to see the path that is handed over. PATH and the working directory are put
 * back in finally.
 */
using System;
using System.IO;
using Xunit;

namespace WinTailMulti.Tests
{
    public class HelpTests
    {
        [Fact]
        public void HelpButtonOpensTheShippedHelpFileFromTheProgramFolder()
        {
            // A stand-in for the desktop's opener records what it is handed.
            string bin = Ui.TempDir();
            string opened = Path.Combine(bin, "opened.txt");
            // The script writes its first argument to opened.txt, so the file's text is the path
            // the handler passed.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            // The script is made executable so a search along PATH will run it.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            string folder = Environment.CurrentDirectory;
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                MainFormTail form = new MainFormTail();
                // The working directory is set to the assembly's folder, because the handler looks
                // for Help relative to the current directory.
                Environment.CurrentDirectory = Path.GetDirectoryName(typeof(MainFormTail).Assembly.Location);
                Ui.Call(form, "qMainRibbon_HelpButtonActivated", form, EventArgs.Empty);
                // The opener runs as a separate process, so the test waits until its output file
                // appears.
                Assert.True(Ui.Until(() => File.Exists(opened)));
                string help = File.ReadAllText(opened).Trim();
                Assert.EndsWith("Help/WinTailMultiLunaBlue.chm", help);
                // The recorded path must exist, so it names a help file that really shipped.
                Assert.True(File.Exists(help));

                // Where no help file is, the handler says it could not handle the request.
                Environment.CurrentDirectory = bin;
                Assert.Contains(Ui.Dialogs(() => Ui.Call(form, "qMainRibbon_HelpButtonActivated", form, EventArgs.Empty)), d => d.StartsWith("Win Tail Multi"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Environment.CurrentDirectory = folder;
            }
        }
    }
}
