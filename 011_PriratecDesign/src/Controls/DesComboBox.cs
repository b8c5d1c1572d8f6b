/*
 * Models a drop-down selector: it keeps binding names (DataMember, DisplayMember, ValueMember), a
 * SelectedIndex and an ordered collection of DesComboBoxItem entries. Render writes the control's
 * own tag with its attributes and nests each item's markup between the begin and end tags, and
 * Clone rebuilds the item list from item clones. Paint draws a filled box with a flat drop button
 * at its right and the caption to the left of the button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Web;

namespace Priratec.Design.Controls
{
    public class DesComboBox : DesControl, IDesBindingControl
    {
        private string dataMember;
        private int selectedIndex;

        private string displayMember;
        private string valueMember;

        private DesComboBoxItemCollection items;

        public DesComboBox()
            : base("ComboBox")
        {
            // -1 stands for no selection and matches the property's DefaultValue, so a new
            // instance starts with nothing selected.
            selectedIndex = -1;
            items = new DesComboBoxItemCollection();
        }

        [Editor("Priratec.Design.UI.DesDataMemberEditor", typeof(UITypeEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        [Category("OnlineERP")]
        public string DataMember
        {
            get { return dataMember; }
            set
            {
                if (this.dataMember != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("DataMember",
                        value, this.dataMember, typeof(System.String));
                    OnPropertyChanging(e);
                    this.dataMember = (string)e.CurrentValue;
                    OnPropertyChanged(e);
                }
            }
        }

        [Category("OnlineERP")]
        [DefaultValue("")]
        [Editor("Priratec.Design.UI.DesDataMemberEditor", typeof(UITypeEditor))]
        [Browsable(true)]
        public string DisplayMember
        {
            get { return displayMember; }
            set
            {
                if (displayMember != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("DisplayMember",
                        value, displayMember, typeof(System.String));
                    OnPropertyChanging(e);
                    displayMember = (string)e.CurrentValue;
                    OnPropertyChanged(e);
                }
            }
        }

        [Category("OnlineERP")]
        [Browsable(true)]
        [DefaultValue("")]
        [Editor("Priratec.Design.UI.DesDataMemberEditor", typeof(UITypeEditor))]
        public string ValueMember
        {
            get { return valueMember; }
            set
            {
                if (this.valueMember != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("ValueMember",
                        value, this.valueMember, typeof(System.String));
                    OnPropertyChanging(e);
                    valueMember = (string)e.CurrentValue;
                    OnPropertyChanged(e);
                }
            }
        }

        [Category("OnlineERP")]
        [DefaultValue(-1)]
        [Browsable(true)]
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (selectedIndex != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("SelectedIndex",
                        value, selectedIndex, typeof(System.Int32));
                    OnPropertyChanging(e);
                    this.selectedIndex = (int)e.CurrentValue;
                    OnPropertyChanged(e);
                }
            }
        }

        [Category("OnlineERP")]
        [Browsable(true)]
        public DesComboBoxItemCollection Items
        {
            // Items has no setter, so the list is changed only through the collection's own
            // methods.
            get { return items; }
        }

        public override DesObject Clone()
        {
            // Each item is cloned and appended to the copy's Items, so the copy's list holds the
            // items' Clone results in the original order rather than the original item objects.
            DesComboBox obj = base.Clone() as DesComboBox;
            foreach (DesComboBoxItem item in Items)
            {
                obj.Items.Add(item.Clone() as DesComboBoxItem);
            }
            return obj;
        }

        protected override string RenderAttributes()
        {
            string str = base.RenderAttributes();
            // SelectedIndex is always written (as -1 when nothing is selected), DataMember only
            // when non-empty, and DisplayMember and ValueMember always, as empty quotes when
            // unset.
            str += " SelectedIndex=\"" + selectedIndex + "\"";
            if (!string.IsNullOrEmpty(this.dataMember))
            {
                str += " DataMember=\"" + this.dataMember + "\"";
            }
            str += " DisplayMember=\"" + displayMember + "\"";
            str += " ValueMember=\"" + this.valueMember + "\"";
            return str;
        }

        /// <summary>
        /// Items are written between the begin and end tags in collection order, each through its
        /// own RenderControl, so the output nests one Item element per entry.
        /// </summary>
        protected override void Render(System.IO.TextWriter writer)
        {
            RenderBeginTag(writer);
            if (items.Count > 0)
            {
                foreach (DesComboBoxItem item in items)
                {
                    item.RenderControl(writer);
                }
            }
            RenderEndTag(writer);
        }

        public override void Paint(DesPaintEventArgs eventArgs)
        {
            // base.Paint runs before anything here, so this control's drawing lies over it.
            base.Paint(eventArgs);

            if (Enabled || eventArgs.ShowDisable)
            {
                if (Visible || eventArgs.ShowInvisible)
                {
                    Point point = GetScreen();
                    // The drop button takes a fixed 18-px strip at the right edge, at full height;
                    // for a control 120 px wide it starts 102 px in.
                    int right = 18;
                    Rectangle indicator = new Rectangle(point.X + this.Width - right, point.Y, right, this.Height);
                    Rectangle bounds = new Rectangle(point.X, point.Y, Width, Height);

                    using (SolidBrush brush = new SolidBrush(Enabled ? Color.White : SystemColors.Control))
                    {
                        eventArgs.Graphics.FillRectangle(brush, bounds);
                    }

                    ControlPaint.DrawComboButton(eventArgs.Graphics, indicator, ButtonState.Flat);
                    // The border is drawn after the button, so it stays visible over the button's
                    // outer edge.
                    ControlPaint.DrawBorder(eventArgs.Graphics, bounds, Color.Black, ButtonBorderStyle.Solid);

                    using (SolidBrush brush = new SolidBrush(Control.DefaultForeColor))
                    using (StringFormat format = new StringFormat())
                    {
                        format.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                        format.Alignment = StringAlignment.Near;
                        format.LineAlignment = StringAlignment.Center;
                        // The caption area is inset 2 px and stops 2 px short of the button: for a
                        // width of 120 it runs from x+2 for 98 px and ends at x+100.
                        bounds = new Rectangle(point.X + 2, point.Y + 2, Width - right - 4, Height - 4);
                        eventArgs.Graphics.DrawString(Text, eventArgs.Font, brush, bounds, format);
                    }
                    PaintVisible(eventArgs.Graphics);
                }
            }
        }
    }
}
