/*
 * Exercises SaveAsFile on the main window for TXT, LOG and RTF targets, and the FileType class
 * that maps an extension to a name and a kind. With no open file, Save As reports a failure. With
 * a file open, each save shows a file dialog whose suggested name is the source's base name plus
 * the chosen type. The test types a path into that dialog and presses Save, then checks that the
 * text files hold the tab's text and that the RTF file starts with an RTF header.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinTailMulti.Utils;
using Xunit;

namespace WinTailMulti.Tests
{
    public class SaveAsTests
    {
        [Fact]
        public void SaveAsWritesTheTabAsTextOrRtf()
        {
            MainFormTail form = new MainFormTail();
            form.Show();
            try
            {
                Assert.Equal(new[] { "Save As Failed.: OK" }, Ui.Dialogs(() => form.SaveAsFile(new FileType("TXT"))));
                form.OpenOneFile(Ui.TempFile("save.log", "alpha one\nbeta two\n"), null);
                string dir = Ui.TempDir();
                foreach (string type in new[] { "TXT", "LOG", "RTF" })
                {
                    string seenName = null;
                    var seen = Ui.Dialogs(() => form.SaveAsFile(new FileType(type)), f =>
                    {
                        // Mono's file dialog is a form with a file name box and a Save button.
                        Control name = Ui.AllControls(f).First(c => c is ComboBox && c.Parent == f && c.Enabled && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown);
                        seenName = name.Text;
                        name.Text = Path.Combine(dir, "out." + type.ToLower());
                        ((Button)Ui.AllControls(f).First(c => c is Button && c.Text.Replace("&", "") == "Save")).PerformClick();
                    });
                    Assert.Single(seen);
                    // The suggested name keeps the type in upper case, such as save.TXT on the TXT
                    // run, while the path typed in uses lower case.
                    Assert.Equal("save." + type, seenName);
                }
                // Carriage returns are dropped before comparing, so the check holds whatever line
                // endings the writer used.
                Assert.Equal("alpha one\nbeta two\n", File.ReadAllText(Path.Combine(dir, "out.txt")).Replace("\r", ""));
                Assert.Equal("alpha one\nbeta two\n", File.ReadAllText(Path.Combine(dir, "out.log")).Replace("\r", ""));
                Assert.StartsWith("{\\rtf", File.ReadAllText(Path.Combine(dir, "out.rtf")));
            }
            finally
            {
                form.CloseAllFiles();
                form.Dispose();
            }
        }

        /// <summary>
        /// The extension is upper-cased but otherwise kept, leading dot included (".Log" becomes
        /// ".LOG"). The kind is matched ignoring case and the dot, and an unknown extension reports
        /// Unknown with a name ending in "file file".
        /// </summary>
        [Theory]
        [InlineData("txt", "TXT", "TEXT file", "Text")]
        [InlineData(".Log", ".LOG", "LOG file", "Log")]
        [InlineData("RTF", "RTF", "RTF file", "RTF")]
        [InlineData("doc", "DOC", "UNKNOWN file file", "Unknown")]
        public void FileTypeFollowsTheExtension(string extension, string kept, string name, string type)
        {
            FileType fileType = new FileType(extension);
            Assert.Equal(kept, fileType.Extension);
            Assert.Equal(name, fileType.Name);
            Assert.Equal(type, fileType.FType.ToString());
        }
    }
}
