/*
 * Prints a 300-line file through the window's print handler into a preview controller and counts
 * the pages. It also checks that a window with no open file reports a failure instead of printing.
 * The same document is printed twice: the second run must yield as many pages as the first, and
 * the handler's position must end at the length of the text.
 */
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using WinTailMulti.Dialogs.Print;
using Xunit;

namespace WinTailMulti.Tests
{
    public class PrintTests
    {
        [Fact]
        public void PrintLaysOutTheWholeTextOverAsManyPagesAsItNeeds()
        {
            MainFormTail form = new MainFormTail();
            string text = string.Join("\n", Enumerable.Range(1, 300).Select(i => "line " + i)) + "\n";
            form.OpenOneFile(Ui.TempFile("long.log", text), null);

            // The handler PrintFile builds, printed to a preview controller instead of the printer.
            PrintHandler handler = new PrintHandler(form.ActiveOneFile, form);
            PrintDocument document = Ui.Get<PrintDocument>(handler, "m_document");
            // PreviewPrintController renders the pages to images, so no printer is needed.
            document.PrintController = new PreviewPrintController();
            int pages = 0;
            document.PrintPage += delegate { pages++; };
            document.Print();
            int firstRun = pages;
            document.Print();

            Assert.True(firstRun > 2, "300 lines fit on " + firstRun + " pages");
            Assert.Equal(2 * firstRun, pages);
            Assert.Equal(form.ActiveOneFile.TextBox.Text.Length, Ui.Get<int>(handler, "m_position"));
        }

        [Fact]
        public void PrintWithNoOpenFileSaysSo()
        {
            MainFormTail form = new MainFormTail();
            Assert.Contains(Ui.Dialogs(() => form.PrintFile("QuickPrint")), d => d.StartsWith("QuickPrint Failed."));
        }
    }
}
