/*
 * Describes a search across query windows. It holds a list of window IDs, titles in CN, TW and EN,
 * and a list of LocateField entries.
 */
using System.Collections.Generic;

namespace Priratec.Global
{
    public class QueryWinSearch
    {
        /// <summary>
        /// There is no constructor, so both lists and all titles are null until assigned.
        /// </summary>
        private List<string> _querywinid;
        private string _titlecn;
        private string _titletw;
        private string _titleen;
        private List<LocateField> _lcocatesfield;

        public List<string> QueryWinId
        {
            get { return _querywinid; }
            set { _querywinid = value; }
        }

        public string TitleCN
        {
            get { return _titlecn; }
            set { _titlecn = value; }
        }

        public string TitleTW
        {
            get { return _titletw; }
            set { _titletw = value; }
        }

        public string TitleEN
        {
            get { return _titleen; }
            set { _titleen = value; }
        }

        public List<LocateField> LocateFields
        {
            get { return _lcocatesfield; }
            set { _lcocatesfield = value; }
        }
    }
}
