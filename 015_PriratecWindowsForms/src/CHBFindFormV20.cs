using System;

namespace Priratec.Windows.Forms
{
    /// <summary>Find window (V2.0) of a head/body bill key: the CQueryForm window; while MultiSelect is on,
    /// each load of rows is handed on through MultiSelectDataLoad (the rows are in QueryWinDS).</summary>
    public class CHBFindFormV20 : CQueryForm
    {
        public event EventHandler MultiSelectDataLoad;

        public CHBFindFormV20()
        {
            this.DataLoad += delegate (object sender, EventArgs e)
            {
                if (this.MultiSelect && this.MultiSelectDataLoad != null)
                    this.MultiSelectDataLoad(this, e);
            };
        }
    }
}
