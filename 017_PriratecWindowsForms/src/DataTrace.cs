/*
 * Packages a batch of field-level changes for one document and submits them through
 * CDataSetDataManager as a single update. SetDataHistory puts the document number, id, table name
 * and user into a side dictionary, while GetDataSet copies each ChangeInfo into one row of a table
 * named CHGDATA. ChangeInfo is a plain holder that the caller fills before the call, and nothing
 * is kept between calls.
 */
using System.Collections.Generic;
using Priratec.Common.Utility;
using System.Data;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    public class DataTrace
    {
        public DataTrace()
        { 
        }

        public void SetDataHistory(string UpdateUsr, string Bil_ID, string Bil_NO, string TableName, List<ChangeInfo> RenrafenList)
        {
            // Document-level values travel beside the dataset rather than in every row, so each
            // row carries only per-field data.
            Dictionary<string, object> AdditionParas = new Dictionary<string, object>();
            AdditionParas["BIL_NO"] = Bil_NO;
            AdditionParas["BIL_ID"] = Bil_ID;
            AdditionParas["TABLENAME"] = TableName;
            AdditionParas["USR"] = UpdateUsr;
            PriratecDataSet ds = GetDataSet(RenrafenList);
            // The dataset and the dictionary are handed over together in one call to the
            // "DataTrace.rem" target.
            CDataSetDataManager.UpdateDataSet("DataTrace.rem", ds, AdditionParas);
        }

        private PriratecDataSet GetDataSet(List<ChangeInfo> RenrafenList)
        { 
            PriratecDataSet ds = new PriratecDataSet();
            DataTable Dt = new DataTable();
            Dt.TableName = "CHGDATA";
            Dt.Columns.Add("ITM", typeof(int));
            Dt.Columns.Add("FIELDNAME", typeof(string));
            Dt.Columns.Add("OLDVALUE", typeof(string));
            Dt.Columns.Add("NEWVALUE", typeof(string));
            Dt.Columns.Add("CHGSTYLE", typeof(int));
            DataRow Dr;
            // An empty list still yields a CHGDATA table with no rows, and a null list throws
            // here.
            foreach(ChangeInfo Renrafen in RenrafenList)
            {
                Dr = Dt.NewRow();
                Dr["ITM"] = Renrafen.ITM;
                Dr["FIELDNAME"] = Renrafen.FieldName;
                Dr["OLDVALUE"] = Renrafen.OldValue;
                Dr["NEWVALUE"] = Renrafen.NewValue;
                Dr["CHGSTYLE"] = Renrafen.ChangeStyle;
                Dt.Rows.Add(Dr);
            }
            ds.Tables.Add(Dt);
            return ds;
        }
    }

    public class ChangeInfo
    {
        /// <summary>
        /// Until set, the item is -1, the strings are empty and the change kind is Mondify.
        /// </summary>
        private int _ITM = -1;
        private string _FieldName = string.Empty;
        private string _OldValue = string.Empty;
        private string _NewValue = string.Empty;
        private ChangeInfoStyle _ChangeStyle = ChangeInfoStyle.Mondify;

        public ChangeInfo()
        {
        }

        public int ITM
        {
            get { return _ITM; }
            set { _ITM = value; }
        }

        public string FieldName
        {
            get { return _FieldName; }
            set { _FieldName = value; }
        }

        public string OldValue
        {
            get { return _OldValue; }
            set { _OldValue = value; }
        }

        public string NewValue
        {
            get { return _NewValue; }
            set { _NewValue = value; }
        }

        public ChangeInfoStyle ChangeStyle
        {
            get { return _ChangeStyle; }
            set { _ChangeStyle = value; }
        }
 
    }
}
