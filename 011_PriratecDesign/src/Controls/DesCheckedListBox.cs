/*
 * Holds three binding names for a list-style control, DataMember, DisplayField and ValueField,
 * each changed through the OnPropertyChanging / OnPropertyChanged pair, with the stored value read
 * back from the event args. On the design surface it is painted only as a filled rectangle with a
 * black border, and its rendered attributes carry the binding names.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Priratec.Design.Controls
{
    public class DesCheckedListBox : DesIndividualControl, IDesBindingControl
    {
        private string dataMember;
        /// <summary>
        /// DisplayField and ValueField start as empty strings, matching their DefaultValue.
        /// </summary>
        private string dis = string.Empty;
        private string val = string.Empty;

        public DesCheckedListBox()
            : base("CheckedListBox")
        { }

        [DefaultValue("")]
        [Category("OnlineERP")]
        [Browsable(true)]
        public string DataMember
        {
            get { return dataMember; }
            set
            {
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

        [DefaultValue("")]
        [Category("OnlineERP")]
        [Browsable(true)]
        public string DisplayField
        {
            get { return dis; }
            set
            {
                // Assigning the same string again does nothing: no change events are raised.
                if (dis != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs(
                        "DisplayField", value, dis, typeof(System.String));
                    OnPropertyChanging(e);
                    dis = (string)e.CurrentValue;
                    OnPropertyChanged(e);
                }
            }
        }

        [Category("OnlineERP")]
        [DefaultValue("")]
        [Browsable(true)]
        public string ValueField
        {
            get { return val; }
            set
            {
                if (this.val != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs(
                        "ValueField", value, this.val, typeof(System.String));
                    OnPropertyChanging(e);
                    this.val = (string)e.CurrentValue;
                    OnPropertyChanged(e);
                }
            }
        }

        public override void Paint(DesPaintEventArgs eventArgs)
        {
            if (Enabled || eventArgs.ShowDisable)
            {
                if (Visible || eventArgs.ShowInvisible)
                {
                    Point point = GetScreen();
                    Rectangle bounds = new Rectangle(point.X, point.Y, Width, Height);
                    // Enabled lists are filled white and disabled ones with the system control
                    // colour; no entries are drawn, only the fill and a 1-px black border.
                    using (SolidBrush brush = new SolidBrush(Enabled ? Color.White : SystemColors.Control))
                    {
                        eventArgs.Graphics.FillRectangle(brush, bounds);
                    }
                    ControlPaint.DrawBorder(eventArgs.Graphics, bounds, Color.Black, ButtonBorderStyle.Solid);
                    // PaintVisible is called after the border, so its output lies on top.
                    PaintVisible(eventArgs.Graphics);
                }
            }
        }

        protected override string RenderAttributes()
        {
            string str = base.RenderAttributes();
            // DataMember is written only when non-empty, while DisplayField and ValueField are
            // always written, as empty quotes when blank.
            if (!string.IsNullOrEmpty(this.dataMember))
            {
                str = str + " DataMember=\"" + this.dataMember + "\"";
            }
            str = str + " DisplayField=\"" + dis + "\"";
            str = str + " ValueField=\"" + this.val + "\"";
            return str;
        }
    }
}
