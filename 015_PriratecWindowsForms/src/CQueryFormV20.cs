namespace Priratec.Windows.Forms
{
    /// <summary>Quick-lookup window used when QueryWinHelper.Version is "2.0": the CQueryForm window with a bill number and a public data hook.</summary>
    public class CQueryFormV20 : CQueryForm
    {
        public string BilNo { get; set; }

        public event CustomQueryWinDataEventHandler CustomQueryWinData
        {
            add { AddCustomQueryWinDataHandler(value); }
            remove { RemoveCustomQueryWinDataHandler(value); }
        }
    }
}
