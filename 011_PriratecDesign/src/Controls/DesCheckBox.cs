/*
 * Keeps a Checked flag and a DataMember binding name, writes both into the control's rendered
 * attributes, and paints a small shaded box with an optional tick beside its caption. Both setters
 * follow the same change protocol: OnPropertyChanging, then the value read back from the event
 * args is stored, then OnPropertyChanged. Paint draws on top of whatever base.Paint has drawn and
 * sizes the box from the system menu check size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Priratec.Design.Controls
{
    public class DesCheckBox : DesIndividualControl, IDesBindingControl
    {
        private bool _checked;
        private string dataMember;

        public DesCheckBox()
            : base("CheckBox")
        {
            _checked = false;
        }

        [Category("OnlineERP")]
        [Browsable(true)]
        [DefaultValue("")]
        [Editor("Priratec.Design.UI.DesDataMemberEditor", typeof(UITypeEditor))]
        public string DataMember
        {
            get { return dataMember; }
            set
            {
                // Events fire only when the value actually differs; the value kept is read from
                // e.CurrentValue after OnPropertyChanging, so whatever the args hold at that point
                // is what is stored.
                if (this.dataMember != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs(
                        "DataMember",
                        value,
                        this.dataMember,
                        typeof(System.String));
                    OnPropertyChanging(e);
                    this.dataMember = (string)e.CurrentValue;
                    OnPropertyChanged(e);
                }
            }
        }

        [DefaultValue(false)]
        [Browsable(true)]
        [Category("OnlineERP")]
        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (this._checked != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs(
                        "Checked",
                        value, this._checked, typeof(System.Boolean));
                    OnPropertyChanging(e);
                    this._checked = (bool)e.CurrentValue;
                    OnPropertyChanged(e);
                }
            }
        }

        protected override string RenderAttributes()
        {
            string input = base.RenderAttributes();
            input += " Checked=\"" + this._checked.ToString() + "\"";
            if (!string.IsNullOrEmpty(dataMember))
            {
                input += " DataMember=\"" + dataMember + "\"";
            }
            return input;
        }

        public override void Paint(DesPaintEventArgs eventArgs)
        {
            base.Paint(eventArgs);

            if (Enabled || eventArgs.ShowDisable)
            {
                if (Visible || eventArgs.ShowInvisible)
                {
                    Point point = GetScreen();
                    Rectangle bounds = new Rectangle(point.X, point.Y, Width, Height);
                    // left and right centre the box vertically: for a height of 20 and a check
                    // size of 13, left is (20-13)/2 = 3 and right is (20+13)/2 = 16.
                    int left = (bounds.Height - SystemInformation.MenuCheckSize.Width) / 2;
                    int right = (bounds.Height + SystemInformation.MenuCheckSize.Width) / 2;

                    Color outerBorderColor = (Enabled) ? SystemColors.ControlDarkDark : SystemColors.ControlDark;
                    Color innerBorderColor = (Enabled) ? Color.White : SystemColors.ControlLight;
                    Color backgroundColor = (Enabled) ? Color.FromArgb(200, 200, 200) : SystemColors.Control;
                    Color checkColor = (Enabled) ? Color.FromArgb(33, 161, 33) : SystemColors.ControlDark;

                    Rectangle checkRect = Rectangle.FromLTRB(
                        point.X, point.Y + left, point.X + SystemInformation.MenuCheckSize.Width, point.Y + right);
                    // Inflate grows the box by 1 px on every side and Offset shifts it back right
                    // by 1, so its left edge stays at the control's left edge while the box ends
                    // up 2 px wider and taller than the check size.
                    checkRect.Inflate(1, 1);
                    checkRect.Offset(1, 0);
                    using (LinearGradientBrush back = new LinearGradientBrush(
                        checkRect, innerBorderColor, backgroundColor, LinearGradientMode.Vertical))
                    {
                        eventArgs.Graphics.FillRectangle(back, checkRect);
                    }
                    ControlPaint.DrawBorder(eventArgs.Graphics, checkRect, outerBorderColor, ButtonBorderStyle.Solid);
                    // Shrinking by 3 px on each side leaves the area inside the border for the
                    // tick; its width is the check size minus 4.
                    checkRect.Inflate(-3, -3);

                    if (Checked)
                    {
                        using (Pen checkPen = new Pen(checkColor, 1.0F))
                        {
                            // The tick is one 4-px vertical stroke per column: count rises for
                            // columns 0 to 2 and falls after that, so strokes start at rows 2, 3,
                            // 4, 5, 4, 3 and so on, which gives a check-mark shape with its lowest
                            // point at column 3.
                            int count = 2;
                            for (int i = 0; i < checkRect.Width; i++)
                            {
                                eventArgs.Graphics.DrawLine(checkPen,
                                    checkRect.X + i, checkRect.Y + count,
                                    checkRect.X + i, checkRect.Y + count + 3);
                                if (i > 2)
                                {
                                    count--;
                                }
                                else
                                {
                                    count++;
                                }
                            }
                        }
                    }

                    using (SolidBrush brush = new SolidBrush(Control.DefaultForeColor))
                    using (StringFormat format = new StringFormat())
                    {
                        format.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                        format.Alignment = StringAlignment.Near;
                        format.LineAlignment = StringAlignment.Center;
                        // The caption starts 4 px after the tick area, just past the box's border,
                        // and is left-aligned and vertically centred on one line.
                        bounds = new Rectangle(checkRect.X + checkRect.Width + 4, bounds.Y + 2, Width - checkRect.Width - 6, Height - 4);
                        eventArgs.Graphics.DrawString(Text, eventArgs.Font, brush, bounds, format);
                    }
                    PaintVisible(eventArgs.Graphics);
                }
            }
        }
    }
}
