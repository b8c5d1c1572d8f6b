/*
 * A text/value pair for combo box lists: the box shows Text through ToString, and Value carries
 * the data that ConditionType reads for COMP_NO.
 */
namespace Priratec.Windows.Forms
{
    internal class ComboBoxItem
    {
        private string _text;
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        private object _value;
        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public override string ToString()
        {
            return _text;
        }
    }
}
