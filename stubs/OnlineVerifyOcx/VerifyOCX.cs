// Stand-in for the OnlineVerify.ocx USB-key (U-Key) control, CLSID B1B19B9D-4768-489B-8191-5AAA7A83F4CF,
// which cannot be created here: it answers as the control does when no key is plugged in, so
// VerifyUser, WriteAuthContent and ChangePWD return -2 and the approver check stays in force.
// Its properties hold what the host sets.
using OnlineVerify;

namespace OnlineVerifyOcx
{
    public class VerifyOCX : IVerifyOCX
    {
        private const int NoKey = -2;
        private stdole.IFontDisp font;

        public stdole.IFontDisp Font
        {
            get { return this.font; }
        }

        public void let_Font(stdole.IFontDisp Value)
        {
            this.font = Value;
        }

        public void set_Font(ref stdole.IFontDisp Value)
        {
            this.font = Value;
        }

        public int ChangePWD()
        {
            return NoKey;
        }

        public int VerifyUser()
        {
            return NoKey;
        }

        public int WriteAuthContent()
        {
            return NoKey;
        }

        public bool Visible { get; set; } = true;
        public bool AutoScroll { get; set; }
        public bool AutoSize { get; set; }
        public TxActiveFormBorderStyle AxBorderStyle { get; set; }
        public string Caption { get; set; } = "";
        public uint Color { get; set; }
        public bool KeyPreview { get; set; }
        public int PixelsPerInch { get; set; } = 96;
        public TxPrintScale PrintScale { get; set; }
        public bool Scaled { get; set; }
        public bool Active
        {
            get { return false; }
        }
        public bool DropTarget { get; set; }
        public string HelpFile { get; set; } = "";
        public bool ScreenSnap { get; set; }
        public int SnapBuffer { get; set; }
        public bool DoubleBuffered { get; set; }
        public bool AlignDisabled
        {
            get { return false; }
        }
        public int VisibleDockClientCount
        {
            get { return 0; }
        }
        public bool Enabled { get; set; } = true;
        public string AuthContent { get; set; } = "";
        public string PWD { get; set; } = "";
        public string N_PWD { get; set; } = "";
    }
}
