/*
 * Builds a small Aspose.Cells workbook with a bold header, saves it as xlsx to a temp file and
 * reads it back to check values, bounds and a DataTable export. The file is deleted even when an
 * assert fails.
 */
using System;
using System.Data;
using System.IO;
using Aspose.Cells;
using Xunit;

public class SpreadsheetTests
{
    [Fact]
    public void WorkbookSavedAsXlsxOpensWithItsValues()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
        Workbook wk = new Workbook();
        Cells cells = wk.Worksheets[0].Cells;
        Style head = wk.Styles[wk.Styles.Add()];
        head.Font.IsBold = true;
        head.Pattern = BackgroundType.Solid;
        head.ForegroundColor = System.Drawing.Color.Silver;
        cells[0, 0].PutValue("PRD_NO");
        cells[0, 0].SetStyle(head);
        cells[0, 1].PutValue("QTY");
        cells[1, 0].PutValue("P1");
        // The true flag converts the text to a number, so the cell reads back as the double 12.5.
        cells[1, 1].PutValue("12.5", true);
        wk.Save(path, new XlsSaveOptions(SaveFormat.Xlsx));
        try
        {
            Workbook back = new Workbook(path, new LoadOptions(LoadFormat.Xlsx));
            Worksheet sheet = back.Worksheets["Sheet1"];
            Assert.Equal(1, sheet.Cells.MaxDataRow);
            Assert.Equal(1, sheet.Cells.MaxDataColumn);
            Assert.Equal("PRD_NO", sheet.Cells[0, 0].StringValue);
            Assert.Equal(12.5, sheet.Cells[1, 1].Value);
            // With false, the header row is not used for column names, so it becomes row 0 and P1
            // lands in row 1.
            DataTable dt = sheet.Cells.ExportDataTable(0, 0, sheet.Cells.MaxRow + 1, sheet.Cells.MaxColumn + 1, false);
            Assert.Equal("P1", dt.Rows[1][0]);
        }
        finally
        {
            File.Delete(path);
        }
    }
}
