using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>Button with an XP style, a shape, a hint text and an image offset.</summary>
    public class CButtonXP : Button
    {
        public enum ControlState
        {
            Normal,
            Hover,
            Pressed
        }

        private XPStyle _btnStyle = XPStyle.Primary;
        private BtnShape _btnShape = BtnShape.Rectangle;
        private Point _adjustImageLocation = new Point(0, 0);
        private string _hintText = string.Empty;
        private Func<CButtonXP, Color?> _backColorProvider;
        private Color _normalBackColor = Color.Empty;
        private bool _drawingFace;

        [Category("OnlineERP"), Description("提示信息")]
        public event HintEventHandler ShowHint;

        [Category("OnlineERP"), DefaultValue(XPStyle.Primary)]
        public XPStyle BtnStyle { get { return _btnStyle; } set { _btnStyle = value; Invalidate(); } }

        [Category("OnlineERP"), DefaultValue(BtnShape.Rectangle)]
        public BtnShape BtnShape { get { return _btnShape; } set { _btnShape = value; Invalidate(); } }

        [Category("OnlineERP")]
        public Point AdjustImageLocation { get { return _adjustImageLocation; } set { _adjustImageLocation = value; Invalidate(); } }

        [Category("OnlineERP"), DefaultValue("")]
        public string HintText { get { return _hintText; } set { _hintText = value; } }

        /// <summary>Sets the provider of the back colour (null = the button's own colour).</summary>
        public void A(Func<CButtonXP, Color?> backColorProvider)
        {
            _backColorProvider = backColorProvider;
            ApplyBackColor();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            ApplyBackColor();
            base.OnEnabledChanged(e);
        }

        private void ApplyBackColor()
        {
            if (_backColorProvider == null)
                return;
            Color? color = _backColorProvider(this);
            if (color.HasValue)
            {
                if (_normalBackColor == Color.Empty)
                    _normalBackColor = BackColor;
                BackColor = color.Value;
            }
            else if (_normalBackColor != Color.Empty)
            {
                BackColor = _normalBackColor;
                _normalBackColor = Color.Empty;
            }
        }

        /// <summary>The caption (empty while Mono draws the face: the button draws its caption itself).</summary>
        public override string Text { get { return _drawingFace ? string.Empty : base.Text; } set { base.Text = value; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Mono draws a button's caption only when a whole line fits its text box; a Chinese caption in
            // the program font (AppTheme.Font, set at login) is taller than a 23-pixel button's, so the
            // caption is drawn here on one line.
            _drawingFace = true;
            try { base.OnPaint(e); }
            finally { _drawingFace = false; }
            TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, flags);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (ShowHint != null)
                ShowHint(this, new HintEventArgs(_hintText));
        }
    }
}
