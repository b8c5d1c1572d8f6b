/*
 * Flat button whose border colour follows the mouse. Enter, leave, left press and release move it
 * between the Normal, Hover and Pressed states, and SetState repaints only when the state actually
 * changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Design.UI
{
    /// <summary>
    /// 设计器对话框使用的平面按钮（悬停、按下时改变底色）
    /// </summary>
    public class FlatButton : Button
    {
        private EButtonState m_state = EButtonState.Normal;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FlatButton()
        {
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderColor = SystemColors.ControlDark;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            SetState(EButtonState.Hover);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            SetState(EButtonState.Normal);
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button counts as a press.
            if (e.Button == MouseButtons.Left) SetState(EButtonState.Pressed);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Releasing over the button returns to Hover; releasing after dragging off it returns
            // to Normal.
            SetState(this.ClientRectangle.Contains(e.Location) ? EButtonState.Hover : EButtonState.Normal);
            base.OnMouseUp(e);
        }

        private void SetState(EButtonState state)
        {
            // Repeated events in the same state cause no repaint.
            if (m_state == state) return;
            m_state = state;
            // Only Normal has its own colour. Hover and Pressed both use the highlight colour.
            this.FlatAppearance.BorderColor = (state == EButtonState.Normal) ? SystemColors.ControlDark : SystemColors.Highlight;
            Invalidate();
        }
    }
}
