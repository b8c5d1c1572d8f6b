/*
 * Keeps an ordered set of child DesControls and carries the container's own work down to them.
 * Clone copies each child and reparents the copy. Render writes the child markup between this
 * control's begin and end tags. Paint fills the background, draws a grid and then paints each
 * child on top. AutoLayout cuts the area into fixed-height rows and walks the visible children
 * recursively, in top-then-left order, snapping each into a row and recording the space it takes
 * so later controls line up or move aside. OnResize and OnRelocation pass this control's size or
 * position change on to its children.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Collections;

namespace Priratec.Design.Controls
{
    /// <summary>
    /// Summary description for DesContainerControl.
    /// </summary>
    public abstract class DesContainerControl : DesControl
    {
        /// <summary>
        /// Created once in the constructor and never reassigned, so Controls is never null.
        /// </summary>
        private DesControlCollection controls;
        private System.Windows.Forms.ContextMenuStrip pgmSelector;
        /// <summary>
        /// Internal, so only types in this assembly can derive from the container; the tag key is
        /// passed on to DesControl.
        /// </summary>
        internal DesContainerControl(string tagKey)
            : base(tagKey)
        {
            controls = new DesControlCollection();
        }

        [System.ComponentModel.Category("OnlineERP")]
        [System.ComponentModel.Browsable(false)]
        public DesControlCollection Controls
        {
            get { return controls; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Category("OnlineERP")]
        public System.Windows.Forms.ContextMenuStrip PGMSelector
        {
            get { return this.pgmSelector; }
            set { this.pgmSelector = value; }
        }

        /// <summary>
        /// Each child copy gets the new container as Parent before it is added, so the cloned tree
        /// points to the copy rather than to the source container.
        /// </summary>
        public override DesObject Clone()
        {
            DesContainerControl dest = base.Clone() as DesContainerControl;
            DesControl clone;
            foreach (DesControl src in Controls)
            {
                clone = src.Clone() as DesControl;
                clone.Parent = dest;
                dest.Controls.Add(clone);
            }
            return dest;
        }

        protected override void Render(TextWriter writer)
        {
            RenderBeginTag(writer);
            // Children write their markup in collection order, so the order of Controls is the
            // order of the output.
            foreach (DesControl item in Controls)
                item.RenderControl(writer);
            RenderEndTag(writer);
        }

        public override void Paint(DesPaintEventArgs eventArgs)
        {
            // Nothing is drawn unless the control is enabled or disabled controls are requested,
            // and it is visible or invisible ones are requested.
            if (Enabled || eventArgs.ShowDisable)
                if (Visible || eventArgs.ShowInvisible)
                {
                    Point p = GetScreen();
                    Rectangle rect = new Rectangle(p.X, p.Y, Width, Height);
                    // The using covers only the fill; the grid and the children are drawn after
                    // it, so they sit over the background.
                    using (SolidBrush brush = new SolidBrush(BackColor))
                        eventArgs.Graphics.FillRectangle(brush, rect);
                    {
                        Size grid = new Size(GridSize, GridSize);
                        System.Windows.Forms.ControlPaint.DrawGrid(eventArgs.Graphics, rect, grid, BackColor);
                        // Children get the same event args and apply their own enabled and visible
                        // checks.
                        foreach (DesControl item in Controls)
                            item.Paint(eventArgs);
                    }
                }
        }

        /// <summary>
        /// Used as the height of each layout row and as the step between rows in AutoLayout.
        /// </summary>
        private const int MinigridWidth = 20;
        /// <summary>
        /// Spacing of the painted grid, and the offset from a row's top at which AutoLayout places
        /// a control.
        /// </summary>
        private const int GridSize = 8;
        /// <summary>
        /// Smallest Left that AutoLayout gives a control it places in the first row.
        /// </summary>
        private const int MinimumAutoWidth = 8;
        /// <summary>
        /// Builds the row table once and hands it to AutoLayoutCore, which shares it across the
        /// whole child tree.
        /// </summary>
        public void AutoLayout()
        {
            Rectangle canvas = new Rectangle(0, 0, Width, Height);

            ArrayList rowRects = new ArrayList();
            Size rowSize = new Size(Width, MinigridWidth);
            Point rowLoc = new Point(0, 0);
            Rectangle rowRect;
            // Rows are added while their top-left corner lies inside the canvas, so a container 50
            // pixels high gets rows at Y 0, 20 and 40. A width or height of 0 gives no rows and
            // leaves every control where it is.
            while (canvas.Contains(rowLoc))
            {
                rowRect = new Rectangle(rowLoc, rowSize);
                rowLoc.Offset(0, MinigridWidth);
                rowRects.Add(rowRect);
            }

            // Maps each row index to the rectangles already placed in that row; every row starts
            // with an empty list, so later lookups never return null.
            Hashtable usedRects = new Hashtable();
            for (int i = 0; i < rowRects.Count; i++)
                usedRects[i] = new ArrayList();

            AutoLayoutCore(this, rowRects, usedRects);
        }

        /// <summary>
        /// Places one control and then recurses into its visible children; for the container itself
        /// only the recursion runs. Nested children are matched against the same rows and the same
        /// lists of used rectangles.
        /// </summary>
        private void AutoLayoutCore(DesControl target, ArrayList rowRects, Hashtable usedRects)
        {
            if (target != this)
            {
                int rowIndex = 0;
                // Only the row holding the control's top-left corner acts; a control whose corner
                // lies outside every row is neither moved nor recorded.
                foreach (Rectangle rowRect in rowRects)
                {
                    if (rowRect.Contains(target.Left, target.Top))
                    {
                        // Stays true while no rectangle already placed in this row covers the
                        // control's top-left corner.
                        bool reorderedYet = true;
                        ArrayList usedRect = (ArrayList)usedRects[rowIndex];
                        foreach (Rectangle rect in usedRect)
                        {
                            if (rect.Contains(target.Left, target.Top))
                            {
                                reorderedYet = false;
                                break;
                            }
                        }
                        // When the spot is free, the control is snapped into the row and recorded.
                        // Otherwise (the else below) Top moves just below this row: row 0 spans Y
                        // 0 to 20, so Top becomes 21, row 1 contains that point, and the next pass
                        // of the loop tries again there.
                        if (reorderedYet)
                        {
                            // Snaps the control to a fixed offset inside its row; row 2 (Y 40 to
                            // 60) puts Top at 48.
                            target.Top = rowRect.Top + GridSize;

                            if (rowIndex > 0)
                            {
                                // Looks back for the nearest earlier row that holds placed
                                // controls. The walk does not go below row 1 unless it starts
                                // there. For row 3 with rows 2 and 1 empty, it ends on row 1's
                                // empty list and no column alignment happens.
                                int fix = 1;
                                ArrayList prev = (ArrayList)usedRects[rowIndex - fix++];
                                while (rowIndex - fix > 0 && null != prev && prev.Count == 0)
                                    prev = (ArrayList)usedRects[rowIndex - fix++];

                                // Takes the first control above whose horizontal span contains
                                // this control's Left, so the control can line up in that column.
                                foreach (Rectangle prevRect in prev)
                                {
                                    Point checkLoc = new Point(target.Left, prevRect.Top);
                                    if (prevRect.Contains(checkLoc))
                                    {//prevRect's top row can lay down target.
                                        if (usedRect.Count > 0)
                                        {//find the instersactions exist of usedRects(row) and target
                                            bool arrangementNeeded = false;
                                            foreach (Rectangle existsRect in usedRect)
                                            {
                                                // The column start counts as taken when a control
                                                // already placed in this row covers the column's
                                                // left edge at the control's new Top.
                                                if (existsRect.Contains(prevRect.Left, target.Top))
                                                {
                                                    arrangementNeeded = true;
                                                    break;
                                                }
                                            }
                                            if (arrangementNeeded)
                                            {//if so then set target's left coordinator to the last available usedRect's right corrdinator.
                                                // Uses the control placed most recently in this row,
                                                // in placement order.
                                                Rectangle latestUsedRect = (Rectangle)usedRect[usedRect.Count - 1];
                                                target.Left = latestUsedRect.Right;
                                                break;
                                            }
                                            else
                                            {//else set coordinator to prevRect's left
                                                target.Left = prevRect.Left;
                                                break;
                                            }
                                        }
                                        else //if no other used rect then set target's left coordinator to the prevRect's left.
                                        {
                                            target.Left = prevRect.Left;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // First row only: keeps the control at least 8 pixels from the
                                // left edge.
                                if (target.Left < MinimumAutoWidth) target.Left = MinimumAutoWidth;
                            }
                            //add target rect to usedRects.
                            usedRect.Add(new Rectangle(target.Left, target.Top, target.Width, target.Height));
                            // A control is placed in one row only, so the scan stops here.
                            break;
                        }
                        else
                            target.Top = rowRect.Bottom + 1;
                    }
                    ++rowIndex;
                }
            }//end if target != this

            if (target is DesContainerControl)
            {//clild-first
                // The key orders children by Top, then Left, then their visible position; Top 24,
                // Left 8 and index 2 give 002400080002. The index keeps keys unique, so
                // SortedList.Add does not throw when two children share a position. The four-digit
                // fields keep this order only for values from 0 to 9999.
                SortedList sorted = new SortedList();
                int index = 0;
                string key;
                foreach (DesControl ctrl in ((DesContainerControl)target).Controls)
                {
                    // Invisible children are neither moved nor recursed into.
                    if (ctrl.Visible)
                    {
                        key = string.Format("{0:D4}{1:D4}{2:D4}", ctrl.Top, ctrl.Left, index++);
                        sorted.Add(key, ctrl);
                    }
                }

                foreach (DictionaryEntry item in sorted)
                {
                    // Children are placed in sorted order, so the controls higher up and further
                    // left claim row space first.
                    AutoLayoutCore(item.Value as DesControl, rowRects, usedRects);
                }
            }
        }

        /// <summary>
        /// The base runs first, so Width and Height already hold the new size. The difference is
        /// old minus new: growing from 200 to 250 gives -50, and a Fill-docked child widens by 50.
        /// Children with any other Dock keep their size.
        /// </summary>
        protected override void OnResize(Size originalSize, EDirectionStyle direction)
        {
            base.OnResize(originalSize, direction);
            int resize = (direction == EDirectionStyle.Horizontal) ?
                 originalSize.Width - this.Width :
                 originalSize.Height - this.Height;

            foreach (DesControl item in this.Controls)
            {
                if (item.Dock == System.Windows.Forms.DockStyle.Fill)
                    switch (direction)
                    {
                        case EDirectionStyle.Horizontal: item.Width -= resize; break;
                        case EDirectionStyle.Vertical: item.Height -= resize; break;
                    }
            }
        }

        /// <summary>
        /// The base runs first, so Left and Top hold the new position, and every child moves by the
        /// same amount: Left going from 100 to 80 gives 20, and each child's Left drops by 20. A
        /// control docked Bottom that moves vertically, or docked Right that moves horizontally,
        /// leaves its children in place.
        /// </summary>
        protected override void OnRelocation(System.Drawing.Point originalPoint, EDirectionStyle direction)
        {
            base.OnRelocation(originalPoint, direction);
            if ((this.Dock == System.Windows.Forms.DockStyle.Bottom && direction == EDirectionStyle.Vertical)
                || (this.Dock == System.Windows.Forms.DockStyle.Right && direction == EDirectionStyle.Horizontal))
            {
            }
            else
            {
                int resize = (direction == EDirectionStyle.Horizontal) ?
                    originalPoint.X - this.Left: 
                    originalPoint.Y - this.Top;

                foreach (DesControl item in this.Controls)
                    switch (direction)
                    {
                        case EDirectionStyle.Horizontal: item.Left -= resize; break;
                        case EDirectionStyle.Vertical: item.Top -= resize; break;
                    }
            }
        }
    }
}
