/*
 * Exercises the Search dialog opened from the tab menu on a fixed four-line text. It covers Find
 * Next and Previous with case matching and wrap-around, the prompts at the end or start of the
 * text when the search does not start from the top, and Replace mode with its layout and
 * replacements. WithFind opens the text in a fresh main form and runs each body inside the handler
 * for the dialog. It rethrows any failure after the dialog is closed, so asserts made inside the
 * dialog still fail the test. Buttons are pressed by calling their click handlers directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using WinTailMulti.Dialogs;
using Xunit;

namespace WinTailMulti.Tests
{
    public class FindTests
    {
        /// <summary>
        /// ERROR starts at 15 in line two and error at 37 in line four, so a search that ignores
        /// case has two matches, and only ERROR matches with case on.
        /// </summary>
        const string Text = "alpha one\nBeta ERROR two\ngamma three\nerror four\n";

        /// <summary>Opens Text in a main form and runs find with the Search dialog the tab menu opens.</summary>
        static void WithFind(Action<RichTextBox, DialogFind> find)
        {
            MainFormTail form = new MainFormTail();
            form.Show();
            try
            {
                form.OpenOneFile(Ui.TempFile("find.log", Text), null);
                RichTextBox box = form.ActiveOneFile.TextBox;
                // A failure is caught inside the handler so the dialog still closes, then rethrown
                // once Ui.Dialogs has returned.
                Exception failure = null;
                List<string> seen = Ui.Dialogs(() => Ui.Call(form, "toolStripTabSearch_Click", form, EventArgs.Empty), f =>
                {
                    // Any other form that shows up is closed unused.
                    if (!(f is DialogFind)) { f.Close(); return; }
                    try { find(box, (DialogFind)f); }
                    catch (Exception e) { failure = e; }
                    f.Close();
                });
                // The captured list must include the search dialog itself, proving the tab menu
                // opened it.
                Assert.Contains(seen, s => s.StartsWith("WinTailMulti - Search"));
                if (failure != null) throw failure;
            }
            finally
            {
                form.CloseAllFiles();
                form.Dispose();
            }
        }

        /// <summary>
        /// Fills the dialog fields; match case is off and fromTop is on unless a test asks
        /// otherwise.
        /// </summary>
        static void Set(DialogFind d, string what, bool matchCase = false, bool fromTop = true)
        {
            Ui.Get<QTextBox>(d, "qTextFindWhat").Text = what;
            Ui.Get<CheckBox>(d, "checkBoxMatchCase").Checked = matchCase;
            Ui.Get<CheckBox>(d, "checkBoxStartAtTop").Checked = fromTop;
        }

        /// <summary>Messages shown by a dialog button, by caption.</summary>
        static List<string> Click(DialogFind d, string handler)
        {
            return Ui.Dialogs(() => Ui.Call(d, handler, d, EventArgs.Empty));
        }

        [Fact]
        public void FindNextAndPreviousSelectMatchesWithCaseAndWrap()
        {
            WithFind((box, d) =>
            {
                int upper = Text.IndexOf("ERROR"), lower = Text.IndexOf("error");
                Set(d, "error");
                // The first Next finds ERROR at 15 with no message, the next finds error at 37, a
                // third wraps back to 15, and Previous from 15 wraps round to 37.
                Assert.Empty(Click(d, "qButtonFindNext_Click"));
                Assert.Equal(upper, box.SelectionStart);
                Assert.Equal(5, box.SelectionLength);
                Click(d, "qButtonFindNext_Click");
                Assert.Equal(lower, box.SelectionStart);
                Click(d, "qButtonFindNext_Click");
                Assert.Equal(upper, box.SelectionStart);
                Click(d, "qButtonFindPrevious_Click");
                Assert.Equal(lower, box.SelectionStart);

                Set(d, "ERROR", matchCase: true);
                // With match case on, only ERROR at 15 qualifies, so Next from a caret placed on
                // it lands there again.
                box.Select(upper, 0);
                Click(d, "qButtonFindNext_Click");
                Assert.Equal(upper, box.SelectionStart);

                Set(d, "zzz");
                // A word that is not in the text shows No Matches in both directions and leaves
                // the selection where it was.
                Assert.Equal(new[] { "No Matches: OK" }, Click(d, "qButtonFindNext_Click"));
                Assert.Equal(new[] { "No Matches: OK" }, Click(d, "qButtonFindPrevious_Click"));
                Assert.Equal(upper, box.SelectionStart);
            });
        }

        [Fact]
        public void WithoutFromTopTheEndOfTheTextAsksBeforeWrapping()
        {
            WithFind((box, d) =>
            {
                Set(d, "alpha", fromTop: false);
                // With the caret at the very end and From top off, Next asks before wrapping, and
                // the selection stays at the end once the prompt is answered.
                box.Select(box.TextLength, 0);
                Assert.Equal(new[] { "End of document reached.: Yes No" }, Click(d, "qButtonFindNext_Click"));
                Assert.Equal(box.TextLength, box.SelectionStart);
                box.Select(0, 0);
                Assert.Equal(new[] { "Start of document reached.: Yes No" }, Click(d, "qButtonFindPrevious_Click"));
                Assert.Equal(0, box.SelectionStart);
            });
        }

        /// <summary>
        /// The Replace item of the dialog's bar turns on replace mode: the dialog grows so the
        /// Replace-with box shows above the options, and Replace and Replace All act on the text.
        /// </summary>
        [Fact]
        public void ReplaceModeIsReachableAndReplaces()
        {
            WithFind((box, d) =>
            {
                Control bar = Ui.Get<Control>(d, "qRibbonLaunchBarHost2");
                Assert.True(bar.Visible, "mode bar shown");
                // Activating the Replace item directly switches the dialog to replace mode, which
                // makes it 272 high.
                Ui.Call(Ui.Get<QCompositeItemBase>(d, "qRibbonItemReplace"), "Activate");
                Control with = Ui.Get<QTextBox>(d, "qTextBoxReplaceWith");
                Assert.True(Ui.Get<Control>(d, "qButtonReplace").Visible, "Replace button shown");
                Assert.True(with.Bottom <= Ui.Get<Control>(d, "panelChoices").Top, "Replace-with box above the options");
                Assert.Equal(272, d.Height);

                Set(d, "error");
                with.Text = "issue";
                // Two presses from the caret at 0 change only ERROR and leave error selected at
                // 37, since 'issue' is as long as 'ERROR' and so the offset does not shift.
                box.Select(0, 0);
                Click(d, "qButtonReplace_Click");
                Click(d, "qButtonReplace_Click");
                Assert.Equal("alpha one\nBeta issue two\ngamma three\nerror four\n", box.Text);
                Assert.Equal(Text.IndexOf("error"), box.SelectionStart);

                // The result shows the padding spaces of both texts are dropped: only 'four'
                // becomes '4', which gives 'error 4'.
                Set(d, " four ");
                with.Text = " 4 ";
                Click(d, "qButtonReplaceAll_Click");
                // The text goes through RTF, which under Mono may add a last line break.
                Assert.StartsWith("alpha one\nBeta issue two\ngamma three\nerror 4\n", box.Text);

                Ui.Call(Ui.Get<QCompositeItemBase>(d, "qRibbonItemFind"), "Activate");
                Assert.False(Ui.Get<Control>(d, "qButtonReplace").Visible);
                // Back in find mode the Replace button hides and the dialog shrinks to 238, 34
                // less than in replace mode.
                Assert.Equal(238, d.Height);
            });
        }
    }
}
