/*
 * Checks that SetPrinterInfo sets the printer name only on the document that the current TypeId
 * selects, so two calls with different TypeId values leave each document with its own printer.
 */
using System.Drawing.Printing;
using GrapeCity.ActiveReports.Document;
using Priratec.Windows.Forms;
using Xunit;

namespace Print.Tests
{
    public class PrintTests
    {
        // The layout's TYPE_ID picks the document the printer goes to: "4" a section report, others a page report.
        [Fact]
        public void SetPrinterInfoFollowsTypeId()
        {
            PrintStanderCls print = new PrintStanderCls { TypeId = "4", PrintSessionDocV9 = new SectionDocument(), PrintPageDocV9 = new PageDocument() };
            print.SetPrinterInfo("P1", 1, PaperKind.Custom);
            Assert.Equal("P1", print.PrintSessionDocV9.Printer.PrinterName);
            // The page document's name is still empty, so the first call did not reach it.
            Assert.Equal("", print.PrintPageDocV9.Printer.PrinterName);
            print.TypeId = "2";
            print.SetPrinterInfo("P2", 1, PaperKind.Custom);
            Assert.Equal("P2", print.PrintPageDocV9.Printer.PrinterName);
            // Switching TypeId leaves the section document's earlier printer in place.
            Assert.Equal("P1", print.PrintSessionDocV9.Printer.PrinterName);
        }
    }
}
