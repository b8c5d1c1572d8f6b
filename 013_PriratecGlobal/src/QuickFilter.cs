/*
 * Holds three independent values, each property simply reading and writing its own backing field
 * with no checks or side effects.
 */
namespace Priratec.Global
{
    //快選名稱、快選條件
    public class QuickFilter
    {
        /// <summary>
        /// Both strings start empty rather than null, so a new instance reads safely; setters still
        /// store null if assigned.
        /// </summary>
        private string _Title = string.Empty;
        private string _Condition = string.Empty;
        /// <summary>
        /// A new filter starts unselected.
        /// </summary>
        private bool _Checked = false;

        public string Title
        {
            get
            {
                return this._Title;
            }
            set
            {
                this._Title = value;
            }
        }

        public string Condition
        {
            get
            {
                return this._Condition;
            }
            set
            {
                this._Condition = value;
            }
        }

        public bool Checked
        {
            get
            {
                return _Checked;
            }
            set
            {
                _Checked = value;
            }
        }
    }
}
