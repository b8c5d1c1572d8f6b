/*
 * Holds the settings of one child table as four plain strings: the table name, filter fields,
 * relation fields and a resource ID. QueryWinItem keeps these in its ChildTables collection.
 * Nothing here reads or checks the values.
 */
namespace Priratec.Global
{
    public class ChildTable
    {
        /// <summary>
        /// Every field starts as an empty string, so a property read before any assignment returns
        /// empty rather than null.
        /// </summary>
        private string _tablename = string.Empty;
        private string _filterFields = string.Empty; 
        private string _relationFields = string.Empty;
        private string _resourceID = string.Empty;

        public ChildTable()
        {

        }


        public string Table
        {
            get { return _tablename; }
            set { _tablename = value; }
        }

        public string FilterFields
        {
            get { return _filterFields; }
            set { _filterFields = value; }
        }

        public string RelationFields
        {
            get { return _relationFields; }
            set { _relationFields = value; }
        }

        public string ResourceID
        {
            get { return _resourceID; }
            set { _resourceID = value; }
        }



    }
}
