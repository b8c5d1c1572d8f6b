/*
 * Holds a shared CompInfo instance and a process-wide Unicode flag.
 */
using Priratec.Common.CommonVar;
namespace Priratec.Global
{
    public static class CompHelper
    {
        private static CompInfo _Information = null;

        /// <summary>
        /// The getter creates a CompInfo from an empty string on first read. Setting null makes the
        /// next read create a fresh one.
        /// </summary>
        public static CompInfo Information
        {
            get
            {
                if (_Information == null)
                {
                    _Information = new CompInfo("");
                }
                return _Information;
            }
            set { _Information = value; }
        }


        private static bool _EnableUnicode;

        public static bool EnableUnicode
        {
            get { return _EnableUnicode; }
            set { _EnableUnicode = value; }
        } 
    }
}
