/*
 * Defines a design-time radio button list that binds to data through DataMember, DisplayMember and
 * ValueMember and holds one item collection for its whole life. Its setters store the value left
 * in the change args after OnPropertyChanging rather than the raw input, then raise
 * OnPropertyChanged. RenderAttributes writes the selection and binding names, Render writes each
 * item inside the list's element, and Clone gives the copy its own clones of the items. Paint runs
 * the base painting, then draws a single-line box with a drop-down button and the control's text.
 */
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using Priratec.Design.Data;
using System.Drawing.Design;

namespace Priratec.Design.Controls
{
    public class DesRadioButtonList : DesControl, IDesBindingControl
    {
        private DesRadioButtonListItemCollection items;
        /// <summary>
        /// -1 means no item starts selected, matching DefaultValue(-1). Other values are not
        /// checked against the number of items.
        /// </summary>
        int selectedIndex = -1;
        private string displayMember;
        private string valueMember;
        private string dataMember;

        /// <summary>
        /// DesRadioButtonList构造函数
        /// </summary>
        public DesRadioButtonList()
            : base("RadioButtonList")
        {
            // Items is created here and has no setter, so this collection instance stays with the
            // control for its whole life.
            selectedIndex = -1;
            items = new DesRadioButtonListItemCollection();
        }

        /// <summary>
        /// 数据源成员名称
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue("")]
        [Editor("Priratec.Design.UI.DesDataMemberEditor", typeof(UITypeEditor))]
        public string DataMember
        {
            get
            {
                return dataMember;
            }
            set
            {
                if (this.dataMember != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("DataMember", value, this.dataMember, typeof(string));
                    OnPropertyChanging(e);
                    // Stores e.CurrentValue instead of value, so the stored name is whatever the
                    // args hold once OnPropertyChanging returns. DisplayMember and ValueMember
                    // below work the same way.
                    this.dataMember = (string)e.CurrentValue;
                    OnPropertyChanged(e);
                }
            }
        }

        /// <summary>
        /// 显示字段名称
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue("")]
        [Editor("Priratec.Design.UI.DesDataMemberEditor", typeof(UITypeEditor))]
        public string DisplayMember
        {
            get
            {
                return displayMember;
            }
            set
            {
                if (this.displayMember != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("DisplayMember", value, this.displayMember, typeof(string));
                    OnPropertyChanging(e);
                    this.displayMember = (string)e.CurrentValue;
                    OnPropertyChanged(e);
                }
            }
        }

        /// <summary>
        /// 值字段名称
        /// </summary>
        [DefaultValue("")]
        [Category("OnlineERP")]
        [Editor("Priratec.Design.UI.DesDataMemberEditor", typeof(UITypeEditor))]
        [Browsable(true)]
        public string ValueMember
        {
            get
            {
                return valueMember;
            }
            set
            {
                if (this.valueMember != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("ValueMember", value, this.valueMember, typeof(string));
                    OnPropertyChanging(e);
                    this.valueMember = (string)e.CurrentValue;
                    OnPropertyChanged(e);
                }
            }
        }

        /// <summary>
        /// 初始选中项
        /// </summary>
        [Browsable(true)]
        [DefaultValue(-1)]
        [Category("OnlineERP")]
        public int SelectedIndex
        {
            get
            {
                return this.selectedIndex;
            }
            set
            {
                if (this.selectedIndex != value)
                {
                    DesPropertyEventArgs e = new DesPropertyEventArgs("SelectedIndex", value, this.selectedIndex, typeof(int));
                    OnPropertyChanging(e);
                    // Unboxes CurrentValue as an int, matching the typeof(int) the args were
                    // created with.
                    this.selectedIndex = (int)e.CurrentValue;
                    OnPropertyChanged(e);
                }
            }
        }

        /// <summary>
        /// 选项
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        public DesRadioButtonListItemCollection Items
        {
            get
            {
                return items;
            }
        }

        /// <summary>
        /// 克隆自身
        /// </summary>
        /// <returns></returns>
        public override DesObject Clone()
        {
            // Each item is cloned and added to the copy's collection, so the copy never holds the
            // original's item objects.
            DesRadioButtonList control = base.Clone() as DesRadioButtonList;
            foreach (DesRadioButtonListItem item in this.Items)
            {
                control.Items.Add(item.Clone() as DesRadioButtonListItem);
            }
            return control;
        }

        /// <summary>
        /// 输出到客户端属性
        /// </summary>
        /// <returns></returns>
        protected override string RenderAttributes()
        {
            string result = base.RenderAttributes();
            // Always written, e.g. SelectedIndex="-1" when nothing is selected.
            result += " SelectedIndex=\"" + this.selectedIndex + "\"";
            // DataMember is left out when it is null or empty. DisplayMember and ValueMember are
            // always written, and a null value gives an empty attribute value.
            if (!string.IsNullOrEmpty(dataMember))
            {
                result += " DataMember=\"" + this.dataMember + "\"";
            }
            result += " DisplayMember=\"" + displayMember + "\"";
            result += " ValueMember=\"" + this.valueMember + "\"";
            return result;
        }

        /// <summary>
        /// 输出到客户端html
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(TextWriter writer)
        {
            RenderBeginTag(writer);

            // With no items, only the begin and end tags are written.
            if (items.Count > 0)
            {
                foreach (DesRadioButtonListItem item in items)
                {
                    item.RenderControl(writer);
                }
            }

            RenderEndTag(writer);
        }

        /// <summary>
        /// 设计模式下的绘制控件
        /// </summary>
        /// <param name="eventArgs"></param>
        public override void Paint(DesPaintEventArgs eventArgs)
        {
            // Base painting runs before the enabled and visible checks, so it happens even when
            // the rest of the drawing is skipped.
            base.Paint(eventArgs);

            if (!Enabled && !eventArgs.ShowDisable) return;
            if (!Visible && !eventArgs.ShowInvisible) return;

            // Example: at screen point (0,0) with size 120x22, the button box is (102,0,18,22) and
            // the outer box is (0,0,120,22).
            Point screenPoint = GetScreen();
            int comboWidth = 18;
            Rectangle comboRectangle = new Rectangle(screenPoint.X + this.Width - comboWidth, screenPoint.Y, comboWidth, this.Height);
            Rectangle textRectangle = new Rectangle(screenPoint.X, screenPoint.Y, this.Width, this.Height);

            // An enabled list gets a white background and a disabled one gets the system control
            // colour; the button and a black border are drawn over it.
            using (Brush brush = new SolidBrush(this.Enabled ? Color.White : SystemColors.Control))
            {
                eventArgs.Graphics.FillRectangle(brush, textRectangle);
            }
            ControlPaint.DrawComboButton(eventArgs.Graphics, comboRectangle, ButtonState.Flat);
            ControlPaint.DrawBorder(eventArgs.Graphics, textRectangle, Color.Black, ButtonBorderStyle.Solid);

            using (Brush brush = new SolidBrush(Control.DefaultForeColor))
            {
                using (StringFormat format = new StringFormat())
                {
                    format.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    // The text area leaves out the button and a 2-pixel margin, giving (2,2,98,18)
                    // in the example. Text is left-aligned, vertically centred and kept on one
                    // line.
                    textRectangle = new Rectangle(screenPoint.X + 2, screenPoint.Y + 2, this.Width - comboWidth - 4, this.Height - 4);
                    eventArgs.Graphics.DrawString(this.Text, eventArgs.Font, brush, textRectangle, format);
                }
            }
            PaintVisible(eventArgs.Graphics);
        }
    }
}
