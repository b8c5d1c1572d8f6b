/*
 * Models a data grid that holds a DataMember, a SortFields string and an ordered column
 * collection. Render nests each column's markup between the grid's own tags, and Clone rebuilds
 * the column list from clones that are wired to the new grid. Paint draws a sunken box with a
 * header strip, in which each visible, enabled column takes its width until the strip runs out.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Priratec.Design.Controls
{
    public class DesDataGrid : DesControl, IDesBindingControl
    {
        private DesGridColumnCollection columns;
        private string dataMember;
        private string sortFields = string.Empty;

        public DesDataGrid()
            : base("DataGrid")
        {
            this.columns = new DesGridColumnCollection();
            Width = 200;
            Height = 200;
        }

        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue("")]
        [Editor("Priratec.Design.UI.DesDataMemberEditor", typeof(UITypeEditor))]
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

        [Browsable(true)]
        [Category("OnlineERP")]
        [Editor("Priratec.Design.UI.DesGridColumnEditor", typeof(UITypeEditor))]
        public DesGridColumnCollection Columns
        {
            get { return columns; }
        }

        /// <summary>
        /// SortFields is a plain property: unlike the bound properties, setting it raises no change
        /// events, and it is always written to the attributes.
        /// </summary>
        public string SortFields
        {
            get { return sortFields; }
            set { sortFields = value; }
        }

        protected override void Render(System.IO.TextWriter writer)
        {
            RenderBeginTag(writer);

            if (columns.Count > 0)
            {
                foreach (DesGridColumn col in columns)
                {
                    col.RenderControl(writer);
                }
            }

            RenderEndTag(writer);
        }

        public override void Paint(DesPaintEventArgs eventArgs)
        {
            if (Enabled || eventArgs.ShowDisable)
            {
                if (Visible || eventArgs.ShowInvisible)
                {
                    Point point = GetScreen();
                    Rectangle bounds = new Rectangle(point.X, point.Y, Width, Height);
                    using (SolidBrush brush = new SolidBrush(Global.GridBackColor))
                    {
                        eventArgs.Graphics.FillRectangle(brush, bounds);
                    }
                    ControlPaint.DrawBorder3D(eventArgs.Graphics, bounds, Border3DStyle.Sunken);


                    // The header strip is inset 2 px inside the 3D border and fixed at 21 px high;
                    // for a grid 200 px wide it is 196 px wide.
                    Rectangle rect = new Rectangle(
                        point.X + 2, point.Y + 2, Width - 4, 21);

                    using (SolidBrush brush = new SolidBrush(Global.GridHeaderBackColor))
                    {
                        eventArgs.Graphics.FillRectangle(brush, rect);
                    }

                    foreach (DesGridColumn gridCol in Columns)
                    {
                        // Hidden or disabled columns take no header space at all.
                        if (gridCol.Visible && gridCol.Enabled)
                        {
                            // Each header gets the smaller of its column width and what is left of
                            // the strip: with a 196-px strip and columns of 100, 80 and 50, the
                            // headers get 100, 80 and 16, and then the loop stops because nothing
                            // remains.
                            Rectangle headerRect = new Rectangle(rect.X, rect.Y, rect.Width > gridCol.Width ? gridCol.Width : rect.Width, rect.Height);
                            ControlPaint.DrawBorder3D(eventArgs.Graphics, headerRect, Border3DStyle.Raised);

                            using (SolidBrush brush = new SolidBrush(Global.GridLineColor))
                            using (StringFormat format = new StringFormat())
                            {
                                format.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                                format.Alignment = StringAlignment.Near;
                                format.LineAlignment = StringAlignment.Center;

                                // Header text uses the grid line colour, left-aligned and
                                // vertically centred in its cell, and NoClip lets a long title run
                                // past the cell.
                                eventArgs.Graphics.DrawString(gridCol.HeaderText, eventArgs.Font, brush, headerRect, format);
                            }

                            rect.X += headerRect.Width;
                            rect.Width -= headerRect.Width;
                            // Stopping once no width is left keeps later columns from being drawn
                            // past the grid's right edge.
                            if (rect.Width <= 0)
                            {
                                break;
                            }
                        }
                    }

                    PaintVisible(eventArgs.Graphics);
                }
            }
        }

        public override DesObject Clone()
        {
            DesDataGrid obj = base.Clone() as DesDataGrid;
            foreach (DesGridColumn col in Columns)
            {
                // Each column is cloned and its ParentGrid is set to the copy, so the cloned
                // columns refer to the new grid rather than the original one.
                DesGridColumn newCol = col.Clone() as DesGridColumn;
                newCol.ParentGrid = obj;
                obj.Columns.Add(newCol);
            }
            return obj;
        }

        protected override string RenderAttributes()
        {
            string str = base.RenderAttributes();
            // DataMember is written only when non-empty; SortFields is always written, as empty
            // quotes by default.
            if (!string.IsNullOrEmpty(dataMember))
            {
                str += " DataMember=\"" + dataMember + "\"";
            }

            str += " SortFields=\"" + sortFields + "\"";
            return str;
        }
    }
}
