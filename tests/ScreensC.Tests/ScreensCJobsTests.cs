/*
 * ServerFixture starts the server process on a free loopback port with a fresh database folder,
 * then waits for its login page. It copies the client configuration files from the server and sets
 * up the client's configuration, logged-in user and start-up data once for ScreensCJobsTests. The
 * tests then call MRP helpers and the POS, formula, report, freight and invoice screens directly,
 * reaching private fields and handlers by reflection through Field and Click. Several tests write
 * process-wide state, such as ReportManager.FlagColumns or the remoting object cache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Priratec.Global;
using Priratec.Windows.Forms;
using Xunit;

/// <summary>Starts the ERP server stand-in on a free port and the client's configuration against it.</summary>
public class ServerFixture : IDisposable
{
    /// <summary>
    /// Kept only so that Dispose can stop the process.
    /// </summary>
    private readonly Process server;

    public ServerFixture()
    {
        // Binding port 0 asks the OS for a free port, which is released right away so the server
        // can bind it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        // A new folder per run holds both the database and the downloaded configuration, so runs
        // share no data.
        string folder = Path.Combine(Path.GetTempPath(), "erp-c-tests-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(folder);
        // Runs ErpServer.exe from the test assembly's folder under mono, with its path quoted and
        // the port and database file as arguments.
        server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Path.GetDirectoryName(typeof(ServerFixture).Assembly.Location), "ErpServer.exe") + "\" " + port + " --db \"" + folder + "erp.db\"") { UseShellExecute = false, RedirectStandardOutput = true });
        string site = "http://127.0.0.1:" + port + "/ERP/";
        using (WebClient client = new WebClient())
        {
            // Polls the login page up to 100 times, 200 ms apart, about 20 seconds in all. If the
            // server never answers, the loop just ends and the downloads below throw.
            for (int i = 0; i < 100; i++)
            {
                try { client.DownloadString(site + "Login.aspx"); break; }
                catch (WebException) { Thread.Sleep(200); }
            }
            // Each file is fetched from the server's UserControls path into the folder that
            // InitializeConfiguration is given next.
            foreach (string name in new[] { "RmProvider.xml", "app.xml", "ResourceData.xml", "CustomResourceData.xml", "QueryWin.xml", "QueryWinField.xml", "QueryWinSearch.xml", "LocalData.xml", "DefineInfo.xml", "MobileDefineInfo.xml" })
                File.WriteAllText(folder + name, client.DownloadString(site + "UserControls/" + name));
        }
        ApplicationHelper.InitializeConfiguration("ERP", site, folder, "ZH-CN");
        ApplicationHelper.InitializeLoginUser("C01", "########", "", "", "", "ADMIN", "ADMIN", "Administrator", "admin", "0", "1", "0000", "", false, "");
        Priratec.Windows.Forms.Helpers.CInitDataHelper.LoadInitData("", 0);
    }

    public void Dispose()
    {
        // Kill throws if the process has already exited, and that is ignored.
        try { server.Kill(); } catch { }
    }
}

public partial class ScreensCJobsTests : IClassFixture<ServerFixture>
{
    private static object Field(object o, string name)
    {
        // Looks the field up on the object's runtime type, so one helper serves every screen; a
        // wrong name throws NullReferenceException.
        return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    private static void Click(object o, string handler)
    {
        // Invokes an event handler with the object as sender and empty args, as the control would.
        o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });
    }

    [Fact]
    public void MrpPlansComponentsOfTheSeededBomLessStock()
    {
        List<decimal> need = new List<decimal>();
        // Each component row of BOM P100 is turned into a planning record for 10 pieces, and its
        // QTY_RSV is the need that is compared.
        foreach (DataRow row in MrpComm.GetDataBybomNo("P100->").Tables[0].Rows)
        {
            TVirtual rec;
            Assert.True(MrpComm.ChangeVirPrd("", row, 10m, 1m, 10m, 1m, out rec, 1, false, false));
            need.Add(rec.QTY_RSV);
        }
        // 2 per piece (base 0 read as 1) and 2 per 4 pieces, for 10 pieces.
        Assert.Equal(new[] { 20m, 5m }, need);
        decimal stock = MrpComm.GetQtyForPrdt1("P001", "0000", "", ";QTY_ON_WAY;QTY_ON_RSV;", DateTime.Today, "", 1);
        Assert.Equal(7m, stock);
        // The shortfall is 20 - 7 = 13, and with 5 as the second argument OrderQty gives 15, the
        // next multiple of 5 above 13.
        Assert.Equal(15m, MrpComm.OrderQty(need[0] - stock, 5m));
        Assert.Equal(0m, MrpComm.GetQtyForPrdt1("P003", "0000", "", "", DateTime.Today, "", 1));
    }

    [Fact]
    public void ComponentsOfAProductWithoutSecondUnitArePlannedByTheFirstUnit()
    {
        List<decimal> need = new List<decimal>();
        foreach (DataRow row in MrpComm.GetDataBybomNo("P100->").Tables[0].Rows)
        {
            TVirtual rec;
            // The last two values are 0 here, and the needs must still come out as 20 and 5, as in
            // the test above.
            Assert.True(MrpComm.ChangeVirPrd("", row, 10m, 1m, 0m, 0m, out rec, 1, false, false));
            need.Add(rec.QTY_RSV);
        }
        Assert.Equal(new[] { 20m, 5m }, need);
    }

    [Fact]
    public void RoundingDifferenceMovesFromTaxToNetAndKeepsTheTotal()
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("AMTN_NET", typeof(decimal));
        dt.Columns.Add("TAX", typeof(decimal));
        dt.Rows.Add(99.99m, 5.01m);
        // 99.99 + 5.01 is already 105, but the tax is 0.01 over 5. That 0.01 is expected to move
        // into the net, giving 100 and 5.00 with the total kept.
        MrpComm.AllotAmtns2(dt, 99.99m, 5.01m, 105m, 5m, 1m, "AMTN_NET", "TAX");
        Assert.Equal(100m, (decimal)dt.Rows[0]["AMTN_NET"]);
        Assert.Equal(105m, (decimal)dt.Rows[0]["AMTN_NET"] + (decimal)dt.Rows[0]["TAX"]);
    }

    [Fact]
    public void PromotionGiftsAreReadBackPerPromotion()
    {
        DataSet ds = new DataSet();
        ds.ExtendedProperties["GetPromoByRemoting"] = "T";
        DataTable dt = ds.Tables.Add("PROMO_ZP");
        foreach (string c in new[] { "AV_ID", "AV_NO", "ITM", "ITM1", "PRD_NO", "IDX_NO", "MRK", "QTY_MAX", "FIX_ZS" })
            dt.Columns.Add(c, c == "QTY_MAX" ? typeof(decimal) : typeof(string));
        // DZ001 has two A2 rows with FIX_ZS T, while JT001 is a single A3 row with FIX_ZS F and
        // IDX_NO set instead of a product.
        dt.Rows.Add("A2", "DZ001", "1", "1", "P001", "", "", 2m, "T");
        dt.Rows.Add("A2", "DZ001", "2", "1", "P002", "", "", 3m, "T");
        dt.Rows.Add("A3", "JT001", "1", "1", "", "STA", "", 1m, "F");
        using (POSPromoZP form = new POSPromoZP(dt))
        {
            form.Show();
            Assert.Contains("DZ001", ((Control)Field(form, "lblPromoMsg")).Text);
            // The fixed quantity starts with 5, the sum of QTY_MAX over the two DZ001 rows, 2 + 3.
            Assert.Equal("5", ((Control)Field(form, "lblFixQty")).Text.Substring(0, 1));
            Assert.StartsWith("Blue Pen", ((Control)Field(form, "lblFixContent")).Text);
            // Previous on the first promotion stays on DZ001; Next then moves on to JT001.
            Click(form, "btnPrevIndx_Click");
            Assert.Contains("DZ001", ((Control)Field(form, "lblPromoMsg")).Text);
            Click(form, "btnNextIndx_Click");
            Assert.Contains("Tiered", ((Control)Field(form, "lblPromoMsg")).Text);
            Assert.Equal("Stationery", ((Control)Field(form, "lblChoseContent")).Text);
            Click(form, "btnCancel_Click");
            // Cancel closes the form with Ignore rather than Cancel.
            Assert.Equal(DialogResult.Ignore, form.DialogResult);
        }
    }

    [Fact]
    public void DeletingASaleLineTakesOnlyItsOwnGifts()
    {
        Priratec.Common.CommonVar.PriratecDataSet ds = new Priratec.Common.CommonVar.PriratecDataSet();
        // TF_PSS gets only PRE_ITM and PRD_NO here. HAS_DZ and DZ_ITMS are set on rows below,
        // which works only because the assistant's constructor has added them; the row indexer
        // throws on an unknown column.
        ds.Tables.Add("MF_PSS").Columns.Add("TAX_ID");
        DataTable body = ds.Tables.Add("TF_PSS");
        body.Columns.Add("PRE_ITM", typeof(int));
        body.Columns.Add("PRD_NO");
        POSActAssistant act = new POSActAssistant(ds, "MF_PSS", "TF_PSS", "AMT", "AMTN_NET", "TAX", null, new CDataGrid());
        foreach (int line in new[] { 1, 12 })
        {
            body.Rows.Add(line, "P001")["HAS_DZ"] = "T";
            body.Rows.Add(line + 100, "P002")["DZ_ITMS"] = "-1," + line;
        }
        act.DeleteDz("1", null);
        // The gift of line 1 goes; line 12 keeps its gift and its mark.
        Assert.Empty(body.Select("PRE_ITM=101"));
        Assert.Single(body.Select("PRE_ITM=112"));
        Assert.Equal("T", body.Select("PRE_ITM=12")[0]["HAS_DZ"]);
    }

    [Fact]
    public void UncheckingAFunctionClearsItsOwnNumber()
    {
        DataTable tf = new DataTable("TF_PSS");
        foreach (string c in new[] { "ITM", "PRE_ITM", "FUN_ITM_HZ", "COR_NO", "RS_NO", "GRP_NO" })
            tf.Columns.Add(c, c.EndsWith("ITM") || c == "FUN_ITM_HZ" ? typeof(int) : typeof(string));
        DataRow row = tf.Rows.Add(1, 1, null, "C1", "R1", "G1");
        using (POSSetGNP form = new POSSetGNP(row) { preItmFieldName = "PRE_ITM", oCallBackHdl = delegate { } })
        {
            ((Dictionary<CCheckBox, Control>)Field(form, "m_chkBoxTxtPair")).Add(new CCheckBox { Name = "chkRS" }, new CTextBox());
            Click(form, "btnOK_Click");
        }
        // After OK, COR_NO and RS_NO are cleared to empty text while GRP_NO keeps G1.
        Assert.Equal("", row["COR_NO"]);
        Assert.Equal("", row["RS_NO"]);
        Assert.Equal("G1", row["GRP_NO"]);
    }

    [Fact]
    public void FormulaFormBuildsTheBalanceExpression()
    {
        using (SysFormulaForm form = new SysFormulaForm())
        {
            form.SetFormula(new List<CalculateParam>());
            ((RadioButton)Field(form, "rbQm")).Checked = true;
            CTextBox4Button acc = (CTextBox4Button)Field(form, "txtAccNoB");
            // With no account number, SetFormula() throws.
            Assert.Throws<Exception>(() => form.SetFormula());
            acc.Text = "1122";
            // Leaving the account box with 1122 in it points the object box at the CUST_ALL query
            // window.
            Click(form, "txtAccNoB_Leave");
            Assert.Equal("CUST_ALL", ((CTextBox4Button)Field(form, "txtObjNoB")).QueryWinID);
            acc.Text = "1001";
            ((CheckBox)Field(form, "chkD")).Checked = true;
            ((Control)Field(form, "txtCurID")).Text = "USD";
            Click(form, "btnSub_Click");
            // The expected text comes from rbQm, account 1001, the ticked chkD and the currency
            // USD; the currency is also kept in Cal_Param.
            Assert.Equal("$=QM[1001~D,,,,USD]", form.Result);
            Assert.Equal("USD", form.Cal_Param.CurId);
        }
    }

    [Fact]
    public void FormulaFormLoadsThePickedExpression()
    {
        using (SysFormulaForm form = new SysFormulaForm())
        {
            // Index 1 picks the second entry, QM[1002], which fills the account box from its
            // AccNoB.
            form.SetFormula(new List<CalculateParam>
            {
                new CalculateParam { Text = "", AccNoB = "1001" },
                new CalculateParam { Text = "QM[1002]", BaseText = "$=QM[1002]", AccNoB = "1002", Type = CalculateType.QM }
            });
            ((ComboBox)Field(form, "lstFormula")).SelectedIndex = 1;
            Assert.Equal("1002", ((Control)Field(form, "txtAccNoB")).Text);
        }
    }

    [Fact]
    public void ReportEditorSavesAChangedTypeField()
    {
        DataTable report = new DataTable();
        report.Columns.Add("CUS_NO");
        report.Columns.Add("AMTN", typeof(decimal));
        // FlagColumns is static and is given an empty list only when it is unset, so a list left
        // by an earlier test is kept.
        if (ReportManager.FlagColumns == null)
            ReportManager.FlagColumns = new List<CFlagColumn>();
        ReportManager manager = new ReportManager(new CReportKEY { Pgm = "RPT_SA", ReportViewer = new CDataGrid() }, null, null);
        Dictionary<string, string> heads = new Dictionary<string, string> { { "CUS_NO", "Customer" }, { "AMTN", "Amount" } };
        using (ReportEditor editor = new ReportEditor(manager) { PGM = "RPT_SA", ITM = 1, ReportDataTable = report, HeadTextResource = heads })
        {
            editor.Show();
            CHBKEY key = (CHBKEY)Field(editor, "chbkey1");
            // OnKeyInit is raised by hand so the key sets up its data set before LoadBill.
            typeof(CBaseKEY).GetMethod("OnKeyInit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(key, new object[] { new CKeyEventArgs(key.EditDataSet) });
            key.LoadBill();
            Assert.Equal("按客户", ((Control)Field(editor, "txtName")).Text);
            // After the find, a save with nothing changed returns false.
            Click(editor, "chbkey1_CmdFind");
            Assert.False(key.Save());
            // Rows.Find needs TF_RPT to have a primary key of program, item and field; otherwise
            // it throws MissingPrimaryKeyException.
            key.EditDataSet.Tables["TF_RPT"].Rows.Find(new object[] { "RPT_SA", 1, "AMTN" })["CHK_SUM"] = "T";
            Assert.True(key.Save());
        }
        Dictionary<string, object> pk = new Dictionary<string, object> { { "PGM", "RPT_SA" }, { "ITM", 1 } };
        // Loading again through Report.rem shows that the change reached the server, not only the
        // edited data set.
        DataTable saved = Priratec.RemotingManagement.Data.CHBDataManager.Load("Report.rem", pk, false).Tables["TF_RPT"];
        Assert.Equal("T", saved.Rows.Find(new object[] { "RPT_SA", 1, "AMTN" })["CHK_SUM"]);
    }

    // A report condition typed with an at-sign is matched as a value, not spliced in as SQL.
    [Fact]
    public void ReportConditionWithAnAtSignIsMatchedAsAValue()
    {
        if (ReportManager.FlagColumns == null)
            ReportManager.FlagColumns = new List<CFlagColumn>();
        CReportKEY key = new CReportKEY { Pgm = "RPT_SA", ReportViewer = new CDataGrid() };
        typeof(CReportKEY).GetField("mDataSet", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(key, new DataSet { Tables = { new DataTable("T") } });
        ReportManager manager = new ReportManager(key, null, null);
        ((Dictionary<string, List<Control>>)Field(manager, "_conditionCtrls"))["MAIL"] = new List<Control> { new TextBox { Text = "a@b" } };
        DataSet found = (DataSet)typeof(ReportManager).GetMethod("GetData", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(manager, new object[] { DateTime.MinValue, DateTime.MinValue, "SELECT 'a@b' AS MAIL", null, null });
        Assert.Equal(1, found.Tables[0].Rows.Count);
    }

    [Fact]
    public void FreightDialogOkReturnsTheAmount()
    {
        using (INVSdmthPay form = new INVSdmthPay())
        {
            ((Control)Field(form, "txtAMT_EXPR")).Text = "16.00";
            // A click on OK, as the button raises it.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field(form, "btnXpOK"), new object[] { EventArgs.Empty });
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("16.00", form.KdPayment);
        }
    }

    /// <summary>Answers one server object's queries in place of the stand-in.</summary>
    private class FakeObject : Priratec.Interface.IDataSetData
    {
        /// <summary>
        /// Each GetDataSet call is answered by this delegate from its parameters. UpdateDataSet
        /// throws, so any save through the fake ends the test.
        /// </summary>
        public Func<Dictionary<string, object>, Priratec.Common.CommonVar.PriratecDataSet> Answer;
        public Priratec.Common.CommonVar.PriratecDataSet GetDataSet(string compDep, string loginId, Dictionary<string, object> parameters) { return Answer(parameters); }
        public Priratec.Common.CommonVar.PriratecDataSet UpdateDataSet(string compDep, string loginId, Priratec.Common.CommonVar.PriratecDataSet changeData, Dictionary<string, object> parameters) { throw new NotSupportedException(); }
    }

    [Fact]
    public void InvoiceFormReadsTheSellerAndCheckerOfATextMachineNumber()
    {
        // The queries of device 1's values answer one row of them; the department lists are empty.
        Dictionary<string, object> cache = (Dictionary<string, object>)typeof(Priratec.RemotingManagement.Data.CDataSetDataManager).Assembly
            .GetType("RemotingAccess.RemotingFactory").GetField("RemotingObjectList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        // The form's queries for this object go through the cache, so the fake is put in before
        // the form is built and removed in finally.
        cache["IDataSetData_SYSINV_PARAM.rem"] = new FakeObject { Answer = p =>
        {
            Priratec.Common.CommonVar.PriratecDataSet answer = new Priratec.Common.CommonVar.PriratecDataSet();
            DataTable device = answer.Tables.Add("T");
            foreach (string c in new[] { "cropName", "TaxCode", "sAddress", "sAddressTel", "sBank", "sBankCode", "cashier", "checker" })
                device.Columns.Add(c);
            // Only a query naming machine 1 gets a row; every other query, such as the department
            // lists, gets the columns with no rows.
            if (p["SQLSTRING"].ToString().Contains("TAX_MACHINENO='1'"))
                device.Rows.Add("Demo Trading", "91000000000000000X", "", "", "", "", "Li", "Wang");
            return answer;
        } };
        try
        {
            using (Priratec.Windows.Forms.UC.MonInteTicket1 form = new Priratec.Windows.Forms.UC.MonInteTicket1 { DEP = "0000" })
            {
                DataTable machines = new DataTable();
                machines.Columns.Add("TAX_MACHINENO");
                machines.Rows.Add("1");
                ComboBox machine = (ComboBox)Field(form, "cmb_machineNO");
                // The machine combo is bound to a single row, 1, so the two steps below read that
                // machine.
                machine.DataSource = machines.DefaultView;
                machine.ValueMember = machine.DisplayMember = "TAX_MACHINENO";
                foreach (string step in new[] { "GetXHDW", "GetChecker" })
                    form.GetType().GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                Assert.Equal("Demo Trading", ((Control)Field(form, "cLab_cropName")).Text);
                Assert.Equal("Wang", ((Control)Field(form, "cLab_HH")).Text);
            }
        }
        finally
        {
            // The entry is removed so that later tests in the run don't get the fake.
            cache.Remove("IDataSetData_SYSINV_PARAM.rem");
        }
    }
}
