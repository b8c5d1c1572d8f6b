namespace Priratec.Windows.Forms
{
    /// <summary>
    /// One report column in the sort / merge / page-break dialogs of CMRptPrinter and CMRptPrinter1:
    /// its caption (Text), its field name (Value) and the group it is merged into (MergeId).
    /// </summary>
    public class CMRptSettingInfo
    {
        private string _text;
        private string _value;
        private string _mergeId;

        public CMRptSettingInfo(string text, string value)
            : this(text, value, string.Empty)
        {
        }

        public CMRptSettingInfo(string text, string value, string mergeId)
        {
            _text = text;
            _value = value;
            _mergeId = mergeId ?? string.Empty;
        }

        public string Text
        {
            get { return _text; }
        }

        public string Value
        {
            get { return _value; }
        }

        public string MergeId
        {
            get { return _mergeId; }
        }
    }
}
