/*
 * Holds two plain data records with no logic of their own: Infos pairs two strings, and
 * DataGridBasicInfo groups a data member name, display fields, a resource id and a
 * PriratecDataSet. Values arrive through constructors or property setters and come back unchanged
 * through the getters.
 */
using Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms
{
    public class Infos
    {
        private string tpNo;
        private string cusNo;

        /// <summary>
        /// Leaves both TpNo and CusNo null until their setters are called.
        /// </summary>
        public Infos() { }

        /// <summary>
        /// The first argument becomes TpNo and the second becomes CusNo, so callers must pass them
        /// in that order.
        /// </summary>
        public Infos(string NO,string cus) 
        {
            tpNo = NO;
            cusNo = cus;
        }

        public string TpNo
        {
            set { tpNo = value; }
            get { return tpNo; }
        }

        public string CusNo
        {
            set { cusNo = value; }
            get { return cusNo; }
        }
    }

    public class DataGridBasicInfo
    {
        private string dataMember;
        private string displayFields;
        private string resouceId;
        private PriratecDataSet dsShema;

        public string DataMember
        {
            get { return this.dataMember; }
            set { this.dataMember = value; }
        }

        public string DisplayFields
        {
            get { return this.displayFields; }
            set { this.displayFields = value; }
        }

        public string ResourceId
        {
            get { return this.resouceId; }
            set { this.resouceId = value; }
        }

        public PriratecDataSet DsSchema
        {
            get { return this.dsShema; }
            set { this.dsShema = value; }
        }

        /// <summary>
        /// Copies dataMember, displayFields and resourceId into the matching properties, which can
        /// still be reassigned afterwards through their setters.
        /// </summary>
        public DataGridBasicInfo(string dataMember, string displayFields, string resourceId, string dsSchema)
        {
            this.dataMember = dataMember;
            this.displayFields = displayFields;
            resouceId = resourceId;
            dsShema = dsShema;
        }
    }
}
