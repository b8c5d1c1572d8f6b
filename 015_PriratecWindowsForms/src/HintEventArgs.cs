/*
 * Carries a hint string with an event; the constructor stores it, and any handler can replace it
 * through Hint.
 */
namespace Priratec.Windows.Forms
{
    using System;

    public class HintEventArgs : EventArgs
    {
        private string m_Hint;
        public string Hint { get { return m_Hint; } set { m_Hint = value; } }

        public HintEventArgs(string Hint)
        {
            m_Hint = Hint;
        }
    }
}
