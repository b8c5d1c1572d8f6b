/*
 * Holds four hint texts: one for each of the red, yellow and blue warnings, and one plain hint.
 * The constructor sets each to an empty string and every setter ignores null, so none of the
 * getters can return null. Assigning null leaves the previous text in place. The type converter
 * attribute decides how a property grid shows the object.
 */
namespace Priratec.Windows.Forms
{	
    [global::System.ComponentModel.TypeConverter(typeof(Priratec.Windows.Forms.CWarnHintInfoTypeConverter))]
    public sealed class CWarnHintInfo
    {
        private string _HintRed;
        [global::System.ComponentModel.Description("红色警告提示内容")]
        public string HintRed
        {
            get { return this._HintRed; }
            // An empty string does clear the text; only null is skipped.
            set { if (value != null) { this._HintRed = value; } }
        }

        private string _HintYellow;
        [global::System.ComponentModel.Description("黄色警告提示内容")]
        public string HintYellow
        {
            get { return this._HintYellow; }
            set { if (value != null) { this._HintYellow = value; } }
        }

        private string _HintBlue;
        [global::System.ComponentModel.Description("蓝色警告提示内容")]
        public string HintBlue
        {
            get { return this._HintBlue; }
            set { if (value != null) { this._HintBlue = value; } }
        }

        private string _HintNormal;
        [global::System.ComponentModel.Description("一般提示内容")]
        public string HintNormal
        {
            get { return this._HintNormal; }
            set { if (value != null) { this._HintNormal = value; } }
        }


        public CWarnHintInfo()
        {
            this._HintRed = string.Empty;
            this._HintYellow = string.Empty;
            this._HintBlue = string.Empty;
            this._HintNormal = string.Empty;
        }

    }
}
