/*
 * Tests the field lists stored through FieldMng.rem and the two editors over them, against the
 * server shared by the "server" collection. The test writes rows directly with the data managers,
 * then exercises FieldEditor's duplicate check or MobileFieldEditor's grid and ordering button
 * through private members reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms;
using Xunit;

namespace ScreensB.Tests
{
    // Field editors (FieldMng.rem): a saved field list is found again by the duplicate check and its
    // mobile list fills the mobile editor's grid.
    [Collection("server")]
    public class FieldTests
    {
        /// <summary>
        /// Reads a private instance field. A wrong name fails the test with a
        /// NullReferenceException.
        /// </summary>
        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        [Fact]
        public void SavedRecordBlocksADuplicate()
        {
            using (FieldEditor editor = new FieldEditor())
            {
                // The object URI is taken from the editor's own key, so the test saves where the
                // editor reads.
                string uri = ((CHBKEY)Field(editor, "chbkey1")).ObjectUri;
                PriratecDataSet ds = CHBDataManager.Load(uri, new Dictionary<string, object>(), true);
                // A GUID number keeps this record distinct from those of earlier runs.
                string no = Guid.NewGuid().ToString();
                DataRow mf = ds.Tables["MF_FLD"].NewRow();
                mf["FLD_NO"] = no; mf["PGM"] = "RPTGRP"; mf["NS_NO"] = "SYS";
                ds.Tables["MF_FLD"].Rows.Add(mf);
                DataRow tf = ds.Tables["TF_FLD"].NewRow();
                tf["FLD_NO"] = no; tf["FLD_FLAG"] = "1"; tf["FLD_NAME"] = "GROUPNO"; tf["TABLE_NAME"] = "RPT_GRP";
                ds.Tables["TF_FLD"].Rows.Add(tf);
                CHBDataManager.Save(uri, (PriratecDataSet)ds.GetChanges());
                // Loading by FLD_NO must return the one saved field line.
                Assert.Single(CHBDataManager.Load(uri, new Dictionary<string, object> { { "FLD_NO", no } }, false).Tables["TF_FLD"].Rows);
                // The check names PGM and NS_NO of the saved record. With FLD_NO set to another
                // number it returns true, because a record with that PGM and NS_NO exists.
                Dictionary<string, object> check = new Dictionary<string, object> { { "CHK_NS_NO", "T" }, { "PGM", "RPTGRP" }, { "NS_NO", "SYS" }, { "FLD_NO", "other" } };
                Assert.True(CBooleanDataManager.GetBoolean(uri, check));
                // With the saved record's own number, the check returns false, so a record is not
                // counted as a duplicate of itself.
                check["FLD_NO"] = no;
                Assert.False(CBooleanDataManager.GetBoolean(uri, check));
            }
        }

        [Fact]
        public void StoredMobileListFillsTheGrid()
        {
            // GET_DATA_MOBILE with PGM MOBT asks for that program's mobile field list, which gives
            // the TF_FLD_M table to add to.
            PriratecDataSet ds = CDataSetDataManager.GetDataSet("FieldMng.rem", new Dictionary<string, object> { { "GET_DATA_MOBILE", "" }, { "PGM", "MOBT" } });
            // The values follow TF_FLD_M's column order. QTY is given index 2.
            ds.Tables["TF_FLD_M"].Rows.Add("MOBT", "SO", "QTY", 2, "F", "F", "数量", "", "");
            // UPDATE_DATA_MOBILE makes the update store the mobile list.
            CDataSetDataManager.UpdateDataSet("FieldMng.rem", ds, new Dictionary<string, object> { { "UPDATE_DATA_MOBILE", "" } });
            using (MobileFieldEditor editor = new MobileFieldEditor())
            {
                ((CTextBox4Button)Field(editor, "txtPGM")).Text = "MOBT";
                // InitData loads the list for the program typed into txtPGM into
                // _dsMobileSysField.
                editor.GetType().GetMethod("InitData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { "" });
                DataTable rows = ((DataSet)Field(editor, "_dsMobileSysField")).Tables["TF_FLD_M"];
                Assert.Equal("QTY", rows.Rows[0]["FLD_NAME"]);
                Assert.Equal(2, rows.Rows[0]["FLD_INDEX"]);
            }
        }

        [Fact]
        public void BottomOnTheLastFieldKeepsItsIndex()
        {
            // Program MOBB gets two fields, QTY at index 1 and UP at index 2, so UP is already
            // last.
            PriratecDataSet ds = CDataSetDataManager.GetDataSet("FieldMng.rem", new Dictionary<string, object> { { "GET_DATA_MOBILE", "" }, { "PGM", "MOBB" } });
            ds.Tables["TF_FLD_M"].Rows.Add("MOBB", "SO", "QTY", 1, "F", "F", "数量", "", "");
            ds.Tables["TF_FLD_M"].Rows.Add("MOBB", "SO", "UP", 2, "F", "F", "单价", "", "");
            CDataSetDataManager.UpdateDataSet("FieldMng.rem", ds, new Dictionary<string, object> { { "UPDATE_DATA_MOBILE", "" } });
            using (MobileFieldEditor editor = new MobileFieldEditor())
            {
                ((CTextBox4Button)Field(editor, "txtPGM")).Text = "MOBB";
                editor.GetType().GetMethod("InitData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { "" });
                // The editor's currency manager tracks which grid row is current, and the bottom
                // button acts on that row.
                CurrencyManager cm = (CurrencyManager)editor.GetType().GetMethod("GetCurrencyManager", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, null);
                DataView view = (DataView)cm.List;
                // Moves the current position to UP, wherever the view's sort places it.
                for (int i = 0; i < view.Count; i++)
                    if (view[i]["FLD_NAME"].ToString() == "UP")
                        cm.Position = i;
                // The row is held directly, so its index can be read after the move whatever the
                // view then shows.
                DataRow up = ((DataRowView)cm.Current).Row;
                editor.GetType().GetMethod("btnBottom_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { editor, EventArgs.Empty });
                // Bottom on the last field must leave index 2. Convert.ToInt32 accepts whatever
                // numeric type the column holds.
                Assert.Equal(2, Convert.ToInt32(up["FLD_INDEX"]));
            }
        }
    }
}
