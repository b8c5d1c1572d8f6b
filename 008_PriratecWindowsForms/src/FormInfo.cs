/*
 * Records one open form by program name, key and title together with its control; Dispose releases
 * that control and does nothing when none is held.
 */
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public class FormInfo
    {
        private string _pgm;
        private string _key;
        private string _title;
        private Control _control;

        public string PGM { get { return _pgm; } set { _pgm = value; } }
        public string Key { get { return _key; } set { _key = value; } }
        public string Title { get { return _title; } set { _title = value; } }
        public Control Control { get { return _control; } set { _control = value; } }

        public void Dispose()
        {
            if (_control != null)
                _control.Dispose();
        }

        // The window list's text box shows this: Mono fills an editable combo box's text from
        // ToString rather than from its DisplayMember (Title).
        public override string ToString()
        {
            return _title;
        }



    }
}
