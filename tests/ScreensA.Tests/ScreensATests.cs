/*
 * Exercises WinForms screens and helpers by reaching their private fields and event handlers
 * through reflection. Field walks the type and its bases for an instance field, and Call invokes a
 * non-public handler as if the control raised it on itself. Tests that need layout or data binding
 * host the control in a shown Form. The last two tests have no asserts and pass when the handlers
 * return without throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using Priratec.Windows.Forms;
using Xunit;

namespace ScreensA.Tests
{
    public class ScreensATests
    {
        private static T Field<T>(object owner, string name)
        {
            // Walks up the hierarchy because GetField on a derived type does not return private
            // fields declared on a base class.
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                System.Reflection.FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        private static void Call(object owner, string method)
        {
            // Only non-public instance methods are searched; the owner is passed as sender with
            // empty event args, the usual handler signature.
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(owner, new object[] { owner, EventArgs.Empty });
        }

        // The user key gets the login text shifted by index+36, the last character of an odd text shifted back.
        [Fact]
        public void UKeyText_IsShiftedByIndex()
        {
            // Skips the constructor, so no controls are built; the encryption needs only its
            // argument.
            var form = (CMAuditingSubUKey)FormatterServices.GetUninitializedObject(typeof(CMAuditingSubUKey));
            // Worked: A (65) + 36 gives e and B (66) + 37 gives g, while the last C (67) of the
            // odd-length text becomes B (66).
            Assert.Equal("egB", form.UKeyEncryptStrUKey("ABC"));
            // Even length, so no character is treated specially.
            Assert.Equal("eg", form.UKeyEncryptStrUKey("AB"));
        }

        // Averages go to the average slot and leave the sums alone.
        [Fact]
        public void StatisBar_AverageHasItsOwnSlot()
        {
            DataTable table = new DataTable("T");
            table.Columns.Add("QTY", typeof(decimal));
            table.Rows.Add(1m);
            table.Rows.Add(2m);
            table.Rows.Add(3m);
            DataSet ds = new DataSet();
            ds.Tables.Add(table);
            using (Form host = new Form())
            {
                CDataGrid grid = new CDataGrid();
                grid.DataMember = "T";
                host.Controls.Add(grid);
                CDataGridStatisBar bar = new CDataGridStatisBar();
                host.Controls.Add(bar);
                bar.AverageFields = "QTY";
                bar.DataGrid = grid;
                // Showing the form creates handles, and DoEvents lets queued refresh work finish
                // before the fields are read.
                host.Show();
                grid.RefreshDBGrid(ds);
                Application.DoEvents();
                // The average of 1, 2 and 3 is 2, kept as text with three decimals.
                Assert.Equal("2.000", Field<Dictionary<string, string>>(bar, "_averageInfo")["QTY"]);
                Assert.False(Field<Dictionary<string, string>>(bar, "_summaryInfo").ContainsKey("QTY"));
            }
        }

        // A grid bound to an object list, not a table view, refreshes with its row count and no sums.
        [Fact]
        public void StatisBar_CountsAListThatIsNoDataView()
        {
            using (Form host = new Form())
            {
                CDataGrid grid = new CDataGrid();
                host.Controls.Add(grid);
                CDataGridStatisBar bar = new CDataGridStatisBar();
                host.Controls.Add(bar);
                bar.SummaryFields = "QTY";
                bar.DataGrid = grid;
                host.Show();
                // A string array is bound, which has no DataView behind it.
                grid.SetDataBinding(new[] { "a", "b" }, "");
                // The handler is called directly so the count is taken from the bound list.
                Call(bar, "_grid_AfterRefresh");
                Assert.Equal(2, Field<int>(bar, "_totalCount"));
            }
        }

        // Sheet columns are mapped to target fields by their header caption, one row per sheet line.
        [Fact]
        public void Def0ExcelImport_ReadsRowsByHeaderCaption()
        {
            string file = Path.Combine(Path.GetTempPath(), "screensa_" + Guid.NewGuid().ToString("N") + ".xlsx");
            Aspose.Cells.Workbook book = new Aspose.Cells.Workbook();
            Aspose.Cells.Cells cells = book.Worksheets[0].Cells;
            // The first column is unmapped and the mapped caption sits in the second, so matching
            // goes by caption, not position.
            cells[0, 0].PutValue("备注");
            cells[0, 1].PutValue("货品代号");
            for (int i = 1; i <= 5; i++)
            {
                cells[i, 0].PutValue("r" + i);
                cells[i, 1].PutValue("P" + i);
            }
            book.Save(file, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
            try
            {
                using (CMDef0ExcelImport form = new CMDef0ExcelImport())
                {
                    form.TargetDtFields = new Dictionary<string, string> { { "货品代号", "PRD_NO" } };
                    // The file button's text holds the path the import reads.
                    Field<Control>(form, "btnFile").Text = file;
                    Call(form, "btnSave_Click");
                    Assert.Single(form.MyDts);
                    DataTable result = form.MyDts[0];
                    Assert.Equal(5, result.Rows.Count);
                    Assert.Equal("P1", result.Rows[0]["PRD_NO"].ToString());
                    Assert.Equal("P5", result.Rows[4]["PRD_NO"].ToString());
                    // Columns without a target field are left out of the result.
                    Assert.False(result.Columns.Contains("备注"));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        // A text code column of the role table is exported as the name its row carries.
        [Fact]
        public void ExportGrid_RoleCodeColumnGetsItsName()
        {
            DataSet ds = new DataSet();
            DataTable roles = ds.Tables.Add("RG_ROLE");
            roles.Columns.Add("CUS_NO");
            roles.Columns.Add("CUS_NAME");
            roles.Rows.Add("C1", "Alpha");
            Priratec.Windows.Forms.Collections.CColumnStyleInfoCollection styles = new Priratec.Windows.Forms.Collections.CColumnStyleInfoCollection();
            styles.Add(new CColumnStyleInfo("CUS_NO"));
            using (CMExportGrid form = new CMExportGrid(ds, styles, "RG_ROLE"))
            {
                // GetContent is private, so it is called by reflection; the expected text is the
                // header line, CRLF, then one line per row.
                string text = (string)typeof(CMExportGrid).GetMethod("GetContent", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                Assert.Equal("CUS_NO\r\nAlpha", text);
            }
        }

        // A template saved as "data|***|schema" comes back with its tables, types and rows.
        [Fact]
        public void BillTemplate_XmlRoundTrip()
        {
            DataSet ds = new DataSet("BIL");
            DataTable mf = ds.Tables.Add("MF_POS");
            mf.Columns.Add("OS_NO", typeof(string));
            mf.Columns.Add("AMT", typeof(decimal));
            mf.Rows.Add("SO001", 12.5m);
            // Passing the text through the system default encoding mimics content stored as bytes
            // and read back.
            string content = Encoding.Default.GetString(Encoding.Default.GetBytes(ds.GetXml() + "|***|" + ds.GetXmlSchema()));
            DataSet back = CBilCopyBase.ConvertXMLToDataSet(content);
            // The schema part after the separator restores the decimal column type.
            Assert.Equal(typeof(decimal), back.Tables["MF_POS"].Columns["AMT"].DataType);
            Assert.Equal("SO001", back.Tables["MF_POS"].Rows[0]["OS_NO"]);
            Assert.Equal(12.5m, back.Tables["MF_POS"].Rows[0]["AMT"]);
        }
            // No currency means the local currency, whose rate is 1.
        [Fact]
        public void CurrencyEdit_NoCurrency_RateIsOne()
        {
            using (CMCurrencyEdit form = new CMCurrencyEdit())
            {
                // A set rate is ignored while CUR_ID is empty.
                form.EXC_RTO_O = 7.5m;
                form.CUR_ID = "";
                Assert.Equal(1m, form.GetExcRtoVal());
            }
        }

        // The template search takes a % in the remark text as a plain character.
        [Fact]
        public void BilMbSelector_RemarkWithPercentMatchesLiterally()
        {
            DataTable table = new DataTable();
            foreach (string c in new[] { "ITM_SHOW", "USR", "PGM", "ITM", "REM", "MB_TYPE" })
                table.Columns.Add(c, typeof(string));
            table.Columns.Add("CONTENT", typeof(byte[]));
            table.Rows.Add("1", "ADMIN", "DRPSO", "1", "50% off", "");
            // This remark differs from the first only by the percent sign, so taking % as a
            // wildcard would match both rows.
            table.Rows.Add("2", "ADMIN", "DRPSO", "2", "50 off", "");
            using (CMBilMbSelector form = new CMBilMbSelector())
            {
                // The source table is set directly through the private field.
                typeof(CMBilMbSelector).GetField("m_dtSource", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, table);
                Field<Control>(form, "txtRem").Text = "50% off";
                Call(form, "btnSearch_Click");
                Assert.Single(Field<DataRow[]>(form, "m_CurRows"));
            }
        }

        // A picture row without content leaves nothing to turn; the rotate buttons it enables do nothing.
        [Fact]
        public void ShowImage_RotateOnEmptyRow_DoesNothing()
        {
            DataTable pics = new DataTable();
            pics.Columns.Add("FILE_ID");
            pics.Columns.Add("FILE_NAME");
            pics.Columns.Add("CONTENT", typeof(byte[]));
            // CONTENT is DBNull, so there is no image to rotate.
            pics.Rows.Add("F1", "a.jpg", DBNull.Value);
            using (CMShowImage view = new CMShowImage { FILE_ID = "F1", Pic_Data = pics })
            {
                view.ShowPicture("F1");
                // No assert: the test passes if both handlers return without throwing.
                Call(view, "btnRight_Click");
                Call(view, "btnLeft_Click");
            }
        }

        // A search that finds no stock leaves the second quantity type with no row to fill.
        [Fact]
        public void MarkStore_SecondQtyTypeOnNoRows_DoesNothing()
        {
            DataSet ds = new DataSet();
            // PRDT1 has a QTY column but no rows.
            ds.Tables.Add("PRDT1").Columns.Add("QTY");
            using (CMPMarkStore store = new CMPMarkStore())
            {
                Field<CDataGrid>(store, "cdg").DataSource = ds;
                // Selecting the second item is the whole test; it passes if nothing throws while
                // the empty table is bound.
                Field<ComboBox>(store, "cmbQtyType").SelectedIndex = 1;
            }
        }
    }
}
