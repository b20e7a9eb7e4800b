/*
 * Drives the filter feature end to end through the main form and its filter dialog. It covers the
 * message shown with no file open, adding filters with empty and duplicate names refused, applying
 * a filter to colour matching lines, clearing the formatting, reading the filters back after a new
 * FilterMan loads the saved settings, and removing a filter. Dialog buttons are pressed by calling
 * the horizontal bar's OnItemActivated with the wanted item. Every form or message that appears is
 * caught by Ui.Dialogs, so no user has to answer it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using WinTailMulti.ConfigItems;
using WinTailMulti.Dialogs;
using WinTailMulti.ListManagers;
using Xunit;

namespace WinTailMulti.Tests
{
    public class FilterTests
    {
        /// <summary>
        /// Calls the bar's activation with the chosen item, so the dialog's own handler for that
        /// item runs just as it would on a click.
        /// </summary>
        static void Press(DialogFilter d, Func<QccHorizonta, QCompositeItemBase> item)
        {
            QccHorizonta bar = Ui.Get<QccHorizonta>(d, "qccHorizontalFilter");
            Ui.Call(bar, "OnItemActivated", item(bar));
        }

        /// <summary>Presses New, fills name and keyword in and presses Save; returns the messages shown.</summary>
        static string[] AddFilter(DialogFilter d, string name, string keyword)
        {
            Press(d, b => b.HNew);
            Ui.Get<TextBox>(d, "textBoxFilterName").Text = name;
            Ui.Get<TextBox>(d, "textBoxKeyword").Text = keyword;
            // Only the Save press is wrapped, so the result holds the messages Save raised; an
            // empty array means the filter was accepted.
            return Ui.Dialogs(() => Press(d, b => b.HSave)).ToArray();
        }

        static string[] MenuNames(MainFormTail form)
        {
            // The Filter menu holds one item per filter, then an item with empty text, then Manage
            // and Clear, which is the order the asserts below expect.
            return Ui.Get<ToolStripMenuItem>(form, "toolStripFilter").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>Colour and font of the text; Mono's box keeps no background per character.</summary>
        static string LookOf(RichTextBox box, string text)
        {
            // Selecting the first occurrence makes SelectionColor and SelectionFont report the
            // look of that run.
            box.Select(box.Text.IndexOf(text), text.Length);
            return box.SelectionColor.ToArgb() + " " + box.SelectionFont;
        }

        [Fact]
        public void ManagedFilterColoursMatchingLinesClearsAndSurvivesRestart()
        {
            MainFormTail form = new MainFormTail();
            form.Show();
            try
            {
                // Applying a filter before any file is open only shows a message.
                Assert.Equal(new[] { "No file to apply filter.: OK" }, Ui.Dialogs(() => Ui.Call(form, "filterToolStripMenuItem_Click", new ToolStripMenuItem("x"), EventArgs.Empty)));
                form.OpenOneFile(Ui.TempFile("filter.log", "alpha one\nBeta ERROR two\ngamma three\n"), null);
                RichTextBox box = form.ActiveOneFile.TextBox;
                // The unfiltered look is kept so later checks can prove a line came back to it.
                string plain = LookOf(box, "alpha");
                Font big = new Font(FontFamily.GenericSansSerif, 15, FontStyle.Bold);

                string[] errors = null, duplicate = null, added = null;
                Color newLook = Color.Empty;
                Ui.Dialogs(() => Ui.Call(form, "manageFiltersToolStripMenuItem_Click", form, EventArgs.Empty), f =>
                {
                    DialogFilter d = (DialogFilter)f;
                    // An empty name and keyword must be refused with the configuration error.
                    errors = AddFilter(d, "", "");
                    Press(d, b => b.HNew);
                    // Read right after New, the example box's background is the look a new filter
                    // starts with, which must be yellow.
                    newLook = Ui.Get<TextBox>(d, "textBoxExample").BackColor;
                    // What picking colours and font in their dialogs leaves behind.
                    Ui.Call(d, "ShowFilterLook", Color.Red, Color.Yellow, big);
                    Ui.Get<TextBox>(d, "textBoxFilterName").Text = "Errors";
                    Ui.Get<TextBox>(d, "textBoxKeyword").Text = "error";
                    added = Ui.Dialogs(() => Press(d, b => b.HSave)).ToArray();
                    // A second filter with the same name but another keyword must be refused.
                    duplicate = AddFilter(d, "Errors", "other");
                    f.Close();
                });
                Assert.Equal(new[] { "Filter Configuration Error: OK" }, errors);
                Assert.Equal(Color.Yellow, newLook);
                Assert.Empty(added);
                Assert.Equal(new[] { "Filter Configuration Error: OK" }, duplicate);
                Assert.Equal(new[] { "Errors", "", "Manage", "Clear" }, MenuNames(form));

                ToolStripItem apply = Ui.Get<ToolStripMenuItem>(form, "toolStripFilter").DropDownItems[0];
                // The first menu item is the Errors filter, and passing it as the sender applies
                // that filter.
                Ui.Call(form, "filterToolStripMenuItem_Click", apply, EventArgs.Empty);
                // Beta sits on the matching line but is not the keyword, yet it takes the
                // foreground colour; the keyword itself also takes the font, and the other lines
                // keep the plain look.
                box.Select(box.Text.IndexOf("Beta"), 4);
                Assert.Equal(Color.Red.ToArgb(), box.SelectionColor.ToArgb());
                Assert.Equal(Color.Red.ToArgb() + " " + big, LookOf(box, "ERROR"));
                Assert.Equal(plain, LookOf(box, "alpha"));
                Assert.Equal(plain, LookOf(box, "gamma"));

                // A font set by hand on 'two' shows that Clear resets all formatting, not only
                // what the filter applied.
                box.Select(box.Text.IndexOf("two"), 3);
                box.SelectionFont = big;
                Ui.Call(form, "clearFilterToolStripMenuItem_Click", apply, EventArgs.Empty);
                Assert.Equal(plain, LookOf(box, "ERROR"));
                Assert.Equal(plain, LookOf(box, "two"));

                // What the program does on exit: the filters go into the settings, which are saved.
                FilterMan.Instance.Dispose();
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
                // CreateInstance with nonPublic true builds a fresh FilterMan through its
                // non-public constructor, so it reads the filters back from the reloaded settings
                // the way a new start would.
                FilterMan restarted = (FilterMan)Activator.CreateInstance(typeof(FilterMan), true);
                FilterConfig saved = restarted.GetConfig("Errors");
                Assert.Equal("error", saved.Keyword);
                Assert.Equal(Color.Yellow.ToArgb(), saved.TextBackground.ToArgb());
                Assert.Equal(Color.Red.ToArgb(), saved.TextForeground.ToArgb());
                Assert.Equal(big.ToString(), saved.TextFont.ToString());

                Ui.Dialogs(() => Ui.Call(form, "manageFiltersToolStripMenuItem_Click", form, EventArgs.Empty), f =>
                {
                    Ui.Get<ComboBox>(f, "comboBoxFilterName").SelectedItem = "Errors";
                    Press((DialogFilter)f, b => b.HRemove);
                    f.Close();
                });
                // With the only filter removed, the menu keeps just the empty-text item, Manage
                // and Clear.
                Assert.Equal(new[] { "", "Manage", "Clear" }, MenuNames(form));
            }
            finally
            {
                // Done in finally so a failed assert still removes the filter and closes the files
                // before other tests run.
                FilterMan.Instance.RemoveFilterConfig("Errors");
                form.CloseAllFiles();
                form.Dispose();
            }
        }
    }
}
