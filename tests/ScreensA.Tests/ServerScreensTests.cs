/*
 * Starts a local ERP server process on a free port for the test class, copies the client's XML
 * configuration files from it into a new temporary folder, and configures the client with an ADMIN
 * login before any test runs. Each test then builds one screen, reaches its private fields and
 * handlers through reflection, and drives it as a user would: it loads a formula row, imports an
 * Excel sheet into a bill body, presses F7 on a query window, types into a search box, and picks,
 * clears and saves an image. A WinForms timer closes any modal box a screen raises, so a test
 * cannot block on it. xUnit builds the fixture once for the class and disposes it after the last
 * test, which kills the server.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Priratec.Windows.Forms;
using Xunit;

namespace ScreensA.Tests
{
    /// <summary>Starts the ERP server stand-in on a free port with its seed rows, and the client logged in as ADMIN of C01.</summary>
    public class ServerFixture : IDisposable
    {
        /// <summary>
        /// The server child process, held so that Dispose can kill it.
        /// </summary>
        private readonly Process server;

        public ServerFixture()
        {
            // Binding to port 0 makes the OS choose a free loopback port. The listener is stopped
            // at once so that the server can bind the same number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // A GUID-named folder per run keeps each run's database and downloaded files apart.
            // The trailing separator lets later code join file names by plain concatenation.
            string folder = Path.Combine(Path.GetTempPath(), "erp-screensa-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            // Runs ErpServer.exe from the test assembly's folder under mono, passing the port and
            // the database path. Both paths are quoted so that spaces in them survive, and the
            // server's output is redirected rather than shown.
            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Path.GetDirectoryName(typeof(ServerFixture).Assembly.Location), "ErpServer.exe") + "\" " + port + " --db \"" + folder + "erp.db\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Every later request and the client configuration use this base address.
            string site = "http://127.0.0.1:" + port + "/ERP/";
            using (WebClient client = new WebClient())
            {
                // Polls the login page up to 100 times, 200 ms apart (about 20 seconds in all),
                // until the server answers. A WebException means it is not listening yet. If every
                // try fails, the loop just ends, and the first download below throws instead.
                for (int i = 0; i < 100; i++)
                {
                    try { client.DownloadString(site + "Login.aspx"); break; }
                    catch (WebException) { Thread.Sleep(200); }
                }
                // Each file is fetched from the server's UserControls folder and written into the
                // local folder. This happens before InitializeConfiguration is pointed at that
                // folder.
                foreach (string name in new[] { "RmProvider.xml", "app.xml", "ResourceData.xml", "CustomResourceData.xml", "QueryWin.xml", "QueryWinField.xml", "QueryWinSearch.xml", "LocalData.xml", "DefineInfo.xml", "MobileDefineInfo.xml" })
                    File.WriteAllText(folder + name, client.DownloadString(site + "UserControls/" + name));
            }
            // Points the client at the server's ERP site and the local folder, with the ZH-CN
            // culture.
            ApplicationHelper.InitializeConfiguration("ERP", site, folder, "ZH-CN");
            // Sets company C01 and user ADMIN as the logged-in user directly, without a login
            // screen.
            ApplicationHelper.InitializeLoginUser("C01", "########", "", "", "", "ADMIN", "ADMIN", "Administrator", "admin", "0", "1", "0000", "", false, "");
            // The start-up data (company, options, rights) as a bill screen's key control loads it.
            Priratec.Windows.Forms.Helpers.CInitDataHelper.LoadInitData("SO", 0);
        }

        /// <summary>
        /// Disposal kills the server. Any exception, such as the one thrown when the process has
        /// already exited, is swallowed so that cleanup never fails a test.
        /// </summary>
        public void Dispose()
        {
            try { server.Kill(); } catch { }
        }
    }

    public class ServerScreensTests : IClassFixture<ServerFixture>
    {
        /// <summary>
        /// Reads a private instance field by name. A misspelt name yields a null FieldInfo, and the
        /// resulting NullReferenceException fails the test.
        /// </summary>
        private static object Get(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void Call(object owner, string method)
        {
            // Invokes a private event handler with the owner as sender and EventArgs.Empty, the
            // same arguments the wired-up event would pass.
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { owner, EventArgs.Empty });
        }

        // A two-formula row (type 1) opens with its formulas in the two formula boxes.
        [Fact]
        public void UnitFormula_TypeOneFormulasLoadIntoTheirBoxes()
        {
            DataTable table = new DataTable();
            table.Columns.Add("FORMULA", typeof(string));
            // The FORMULA value is split on semicolons. The leading 1 is the row type, and the
            // sixth and seventh parts are the two formulas expected in the boxes.
            DataRow row = table.Rows.Add("1;0;0;0;0;QTY*2;QTY1/2");
            using (CMUnitFormula form = new CMUnitFormula())
            {
                form.Row = row;
                // The form is never shown, so the load handler is called by hand after Row has
                // been set.
                Call(form, "CMUnitFormula_Load");
                Assert.Equal("QTY*2", ((Control)Get(form, "txtFormula1")).Text);
                Assert.Equal("QTY1/2", ((Control)Get(form, "txtFormula2")).Text);
            }
        }

        // The user's saved mapping (A=PRD_NO, B=QTY) reads the sheet's lines under its header row into the bill body;
        // a quantity that is no number goes to the error list, and Submit hands the good lines on.
        [Fact]
        public void BilExcelImport_ReadsMappedLines_AndListsBadOnes()
        {
            string file = Path.Combine(Path.GetTempPath(), "screensa_" + Guid.NewGuid().ToString("N") + ".xlsx");
            Aspose.Cells.Workbook book = new Aspose.Cells.Workbook();
            Aspose.Cells.Cells cells = book.Worksheets[0].Cells;
            // A header row plus three lines. QTY "abc" on the middle line cannot become a number,
            // so two good lines (P001, P003) and one error line are expected.
            string[,] lines = { { "PRD_NO", "QTY" }, { "P001", "2" }, { "P002", "abc" }, { "P003", "5" } };
            for (int i = 0; i < 4; i++)
            {
                cells[i, 0].PutValue(lines[i, 0]);
                cells[i, 1].PutValue(lines[i, 1]);
            }
            // The workbook is written as xlsx to the temporary path, and the form reads it from
            // there.
            book.Save(file, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
            // The bill holds only TF_POS, with a string PRD_NO and a decimal QTY. The decimal type
            // is why "abc" fails to convert.
            DataSet bill = new Priratec.Common.CommonVar.PriratecDataSet();
            DataTable body = bill.Tables.Add("TF_POS");
            body.Columns.Add("PRD_NO", typeof(string));
            body.Columns.Add("QTY", typeof(decimal));
            try
            {
                using (CBaseKEY key = new CBaseKEY())
                using (CDataGrid grid = new CDataGrid())
                {
                    key.EditDataSet = bill;
                    // The grid's Name and DataMember both match the body table the import fills.
                    // DisplayFields lists its columns separated by newlines.
                    grid.Name = "TF_POS";
                    grid.DataMember = "TF_POS";
                    grid.DisplayFields = "PRD_NO\nQTY";
                    using (CMBilExcelImport form = new CMBilExcelImport(key, grid, "SO"))
                    {
                        DataTable handedOn = null;
                        // A copy is taken so that the assertions see the rows exactly as they were
                        // handed on.
                        form.ValidateImport += (s, e) => handedOn = e.ImportDataTable.Copy();
                        // Showing the form and pumping messages lets its load handlers run before
                        // the path is set.
                        form.Show();
                        Application.DoEvents();
                        ((Control)Get(form, "txtExcelPath")).Text = file;
                        Call(form, "btnImportData_Click");
                        Application.DoEvents();
                        // dsError keeps each rejected line with its raw cell text, which is why
                        // QTY still reads "abc" there.
                        DataTable errors = ((DataSet)Get(form, "dsError")).Tables["TF_POS"];
                        Assert.Single(errors.Rows);
                        Assert.Equal("abc", errors.Rows[0]["QTY"]);
                        // Submit closes with OK and raises ValidateImport with the good lines
                        // only. P001 is at index 0 and P003 at index 1, with its QTY converted to
                        // the decimal 5.
                        Call(form, "btnSubmit_Click");
                        Assert.Equal(DialogResult.OK, form.DialogResult);
                        Assert.Equal(2, handedOn.Rows.Count);
                        Assert.Equal("P003", handedOn.Rows[1]["PRD_NO"]);
                        Assert.Equal(5m, handedOn.Rows[1]["QTY"]);
                    }
                }
            }
            finally
            {
                // The workbook is deleted even when an assertion fails.
                File.Delete(file);
            }
        }

        // Defaults given only for the bill header (MF_POS) leave the body lines' import working.
        [Fact]
        public void BilExcelImport_HeaderOnlyDefaults_StillImportsBody()
        {
            string file = Path.Combine(Path.GetTempPath(), "screensa_" + Guid.NewGuid().ToString("N") + ".xlsx");
            Aspose.Cells.Workbook book = new Aspose.Cells.Workbook();
            Aspose.Cells.Cells cells = book.Worksheets[0].Cells;
            cells[0, 0].PutValue("PRD_NO");
            cells[0, 1].PutValue("QTY");
            cells[1, 0].PutValue("P001");
            cells[1, 1].PutValue("2");
            book.Save(file, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
            DataSet bill = new Priratec.Common.CommonVar.PriratecDataSet();
            DataTable body = bill.Tables.Add("TF_POS");
            body.Columns.Add("PRD_NO", typeof(string));
            body.Columns.Add("QTY", typeof(decimal));
            try
            {
                using (CBaseKEY key = new CBaseKEY { EditDataSet = bill })
                using (CDataGrid grid = new CDataGrid { Name = "TF_POS", DataMember = "TF_POS", DisplayFields = "PRD_NO\nQTY" })
                using (CMBilExcelImport form = new CMBilExcelImport(key, grid, "SO"))
                using (System.Windows.Forms.Timer dismiss = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    // An error box, if one shows, is closed so that the test does not hang.
                    dismiss.Tick += (s, e) => { foreach (Form f in Application.OpenForms) if (f != form && f.Modal) { f.Close(); break; } };
                    // The timer starts before the import so that a modal box raised during it is
                    // closed on the next tick.
                    dismiss.Start();
                    // Defaults are keyed by table name. Only MF_POS gets one, a table the bill
                    // does not even hold, so TF_POS has no entry of its own.
                    form.FieldDefaultDict["MF_POS"] = new System.Collections.Generic.Dictionary<string, object> { { "OS_NO", "SO1" } };
                    form.Show();
                    Application.DoEvents();
                    ((Control)Get(form, "txtExcelPath")).Text = file;
                    Call(form, "btnImportData_Click");
                    Application.DoEvents();
                    // dsSource holds the lines read from the sheet. The single data line, P001,
                    // must reach it despite the header-only defaults.
                    DataTable imported = ((DataSet)Get(form, "dsSource")).Tables["TF_POS"];
                    Assert.Single(imported.Rows);
                    Assert.Equal("P001", imported.Rows[0]["PRD_NO"]);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        // F7 before any search, with its button shown but not yet enabled, selects nothing.
        [Fact]
        public void QwinEdit_F7BeforeSearch_DoesNothing()
        {
            // Setting the property shows the select button. No search has run, so the button is
            // not enabled yet.
            using (CMQwinEdit form = new CMQwinEdit { ButtonSelectUnReturnVisiable = true })
            {
                form.Show();
                // ProcessCmdKey takes the message by ref, so the arguments go in an array. The
                // test passes as long as the invoke does not throw.
                object[] args = { new Message(), Keys.F7 };
                typeof(CMQwinEdit).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
            }
        }

        // The search box keeps the rows whose code or name holds the typed text.
        [Fact]
        public void LogiComp_SearchFiltersByCodeOrName()
        {
            // Two companies, so that a filter on one code visibly drops the other.
            DataTable dt = new DataTable("LOGI_COMP");
            dt.Columns.Add("company_code");
            dt.Columns.Add("company_name");
            dt.Rows.Add("SF", "顺丰");
            dt.Rows.Add("YTO", "圆通");
            using (CMLogiComp form = new CMLogiComp(dt))
            {
                CDataGrid grid = (CDataGrid)Get(form, "cDataGrid1");
                ((Control)Get(form, "txtSearch")).Text = "SF";
                // The count comes from the grid's currency manager, so it reflects the filtered
                // view rather than the table's two rows.
                Assert.Equal(1, form.BindingContext[grid.DataSource, grid.DataMember].Count);
            }
        }

        // The image field's viewer saves a picked picture only while it is kept: not once cleared, after a cancelled pick or when too large.
        [Fact]
        public void ImageShow_SavesOnlyAKeptPicture()
        {
            // The large file's name is the small one's with a second .jpg appended.
            string small = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg"), large = small + ".jpg";
            using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(8, 8)) b.Save(small, System.Drawing.Imaging.ImageFormat.Jpeg);
            Random noise = new Random(1);
            using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(800, 800))
            {
                // Random colours compress poorly, so the 800x800 JPEG comes out large. The fixed
                // seed 1 makes the file the same on every run.
                for (int i = 0; i < 640000; i++) b.SetPixel(i % 800, i / 800, System.Drawing.Color.FromArgb(noise.Next(256), noise.Next(256), noise.Next(256)));
                b.Save(large, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            // Read by the timer on each tick: true answers the file dialog with Open, false closes
            // it as a cancel.
            bool accept = true;
            System.Collections.Generic.List<object> saved = new System.Collections.Generic.List<object>();
            using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 })
            using (CMImageShow viewer = new CMImageShow())
            {
                // The file dialog is answered Open, or closed when not accepting; the size message is closed.
                answer.Tick += (s, e) => { foreach (Form f in Application.OpenForms) if (f.Modal) { if (accept && f.AcceptButton != null) f.AcceptButton.PerformClick(); else f.Close(); break; } };
                // Started before the first double-click so that the file dialog it opens gets
                // answered.
                answer.Start();
                // Every SaveImage event records the image it carries, null included.
                viewer.SaveImage += (s, e) => saved.Add(e.CImage);
                // Setting FileName preselects the file that the timer's Open click will accept.
                OpenFileDialog dialog = (OpenFileDialog)Get(viewer, "dialogPic");
                dialog.FileName = small;
                Call(viewer, "cImage_DoubleClick");
                Assert.NotNull(((PictureBox)Get(viewer, "cImage")).Image);
                // Clearing after a successful pick, then saving, is the save that should carry no
                // picture.
                Call(viewer, "btnClear_Click");
                Call(viewer, "xpBtnSave_Click");
                accept = false;
                Call(viewer, "cImage_DoubleClick");
                // A cancelled pick leaves the cleared box empty.
                Assert.Null(((PictureBox)Get(viewer, "cImage")).Image);
                accept = true;
                dialog.FileName = large;
                // The large file is picked with Open, and the viewer's size check is expected to
                // refuse it. The timer closes the message that follows.
                Call(viewer, "cImage_DoubleClick");
                Call(viewer, "xpBtnSave_Click");
                // Exactly one entry, null: the save after clearing sent no picture, and the save
                // after the over-size pick raised nothing.
                Assert.Equal(new object[] { null }, saved);
            }
            // Both temporary images are removed after the viewer is disposed.
            File.Delete(small);
            File.Delete(large);
        }
    }
}
