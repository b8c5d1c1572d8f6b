/*
 * Holds the process-wide connection state, which starts OnLine, and an offline connection string.
 * LocalDataHelper.LoadXML reads the string when it decides CheckSpcPswd.
 */
using Priratec.Common.CommonVar;

namespace Priratec.Global
{
    public sealed class ConnectionHelper
    {
        static ConnectionState _current = ConnectionState.OnLine;
        public static ConnectionState CurrentState
        {
            get { return _current; }
            set { _current = value; }
        }

        static string _offlayconnstring;
        public static string OffLineConnString
        {
            get { return _offlayconnstring; }
            set { _offlayconnstring = value; }
        }

        /// <summary>
        /// The private constructor means no instances are created; all members are static.
        /// </summary>
        private ConnectionHelper() { }
    }
}
