/*
 * Wraps one print job in one of four forms. A non-empty PrintCode means raw printer output.
 * Otherwise TypeId picks the report document: empty or "1" for the V3 Document, "4" for the V9
 * SectionDocument, and anything else for the V9 PageDocument. Only the document matching TypeId is
 * read, so the other two may stay null. For raw output, SetPrinterInfo stores the printer name and
 * copy count in private fields, and Print sends PrintCode that many times. Preview ignores
 * PrintCode and goes by TypeId alone.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using Priratec.Common.Utility;

namespace Priratec.Windows.Forms
{
    public class PrintStanderCls
    {
        public string TypeId { get; set; }

        /// <summary>
        /// activeReport V3
        /// </summary>
        public DataDynamics.ActiveReports.Document.Document PrintDocV3 { get; set; }

        /// <summary>
        /// activeReport V9,ARSS 報表
        /// </summary>
        public GrapeCity.ActiveReports.Document.SectionDocument PrintSessionDocV9 { get; set; }

        /// <summary>
        /// activeReport V9,ARNL 報表
        /// </summary>
        public GrapeCity.ActiveReports.Document.PageDocument PrintPageDocV9 { get; set; }

        /// <summary>
        /// 直打打印的code
        /// </summary>
        public string PrintCode { get; set; }

        public void SetPrinterInfo(string pPrintName, short pCopys, PaperKind pPaperKind)
        {
            // 設置打印機信息
            if (!string.IsNullOrEmpty(PrintCode))
            {
                // The raw path does not touch any document; without this call, Print uses an empty
                // printer name and one copy.
                _printName = pPrintName;
                _copies = pCopys;
                return;
            }
            if (string.IsNullOrEmpty(this.TypeId) || this.TypeId == "1")
            {
                this.PrintDocV3.Printer.PrinterName = pPrintName;
                this.PrintDocV3.Printer.PrinterSettings.Copies = pCopys;
                // PaperKind.Custom leaves the document's current paper size unchanged.
                if (pPaperKind != PaperKind.Custom)
                {
                    this.PrintDocV3.Printer.PaperKind = pPaperKind;
                }
            }
            else if (this.TypeId == "4")
            {
                this.PrintSessionDocV9.Printer.PrinterName = pPrintName;
                this.PrintSessionDocV9.Printer.PrinterSettings.Copies = pCopys;
                if (pPaperKind != PaperKind.Custom)
                {
                    this.PrintSessionDocV9.Printer.PaperKind = pPaperKind;
                }
            }
            else
            {
                this.PrintPageDocV9.Printer.PrinterName = pPrintName;
                this.PrintPageDocV9.Printer.PrinterSettings.Copies = pCopys;
                if (pPaperKind != PaperKind.Custom)
                {
                    this.PrintPageDocV9.Printer.PaperKind = pPaperKind;
                }
            }
        }

        public void Print(bool showPrintDialog, bool showPrintProgressDialog, bool usePrintingThread)
        {
            // 調用打印方法
            if (!string.IsNullOrEmpty(PrintCode))
            {
                // The full code is sent once per copy; a copy count of zero or less sends nothing.
                for (int i = 0; i < _copies; i++)
                {
                    RawPrinterHelper.SendStringToPrinter(_printName, this.PrintCode);
                }
                return;
            }
            if (string.IsNullOrEmpty(this.TypeId) || this.TypeId == "1")
            {
                //V3報表
                this.PrintDocV3.Print(showPrintDialog, showPrintProgressDialog, usePrintingThread);
            }
            else if (this.TypeId == "4") //V9 ARSS
            {
                GrapeCity.ActiveReports.PrintExtension.Print(this.PrintSessionDocV9, showPrintDialog, showPrintProgressDialog, usePrintingThread);
            }
            else
            {
                // v9 ARNL
                GrapeCity.ActiveReports.PrintExtension.Print(this.PrintPageDocV9, showPrintDialog, showPrintProgressDialog, usePrintingThread);
            }
        }

        private string _printName = "";
        private short _copies = 1;
        
        public void Preview(CMPrintShow pViewShowFrm, PrintEventHandler pEndPrintEvent)
        {
            // 預覽報表
            try 
	        {
                if (string.IsNullOrEmpty(this.TypeId) || this.TypeId == "1")
                {
                    pViewShowFrm.rptView.Document = this.PrintDocV3;
                    pViewShowFrm.rptView.Document.Printer.EndPrint += pEndPrintEvent;
                }
                else
                {
                    // V9 documents go to arViewer inside cPanel4, and the V3 rptView is hidden.
                    pViewShowFrm.cPanel4.Visible = true;
                    pViewShowFrm.rptView.Visible = false;
                    
                    if (this.TypeId == "4")
                    {
                        pViewShowFrm.arViewer.LoadDocument(this.PrintSessionDocV9);
                        // The handler is attached to the document's printer, so the caller hears
                        // when printing from the preview ends.
                        this.PrintSessionDocV9.Printer.EndPrint += pEndPrintEvent;
                    }
                    else
                    {
                        pViewShowFrm.arViewer.LoadDocument(this.PrintPageDocV9);
                        this.PrintPageDocV9.Printer.EndPrint += pEndPrintEvent;
                    }
                }
            }
	        catch (Exception err)
	        {
		        // Failures are shown to the user in a message box and not rethrown.
		        CMessageBox.Show(err.Message);
	        }
        }
    }
}
