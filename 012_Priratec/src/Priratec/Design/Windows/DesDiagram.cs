/*
 * Shows an editable layout of DesControl objects on a WinForms surface and lets the user select,
 * drag, resize, nudge, align, resize to match and copy them. The DesContainer setter sizes this
 * control and clears the selection. OnPaint then asks the container to paint itself and draws
 * selection borders, resize handles and drag outlines on top. Mouse input runs as a sequence:
 * hovering over a single selected control in OnMouseMove picks a resize handle, OnMouseDown starts
 * a drag or resize and updates the selection, later OnMouseMove calls preview or apply the change,
 * and OnMouseUp commits a drag and clears the state. Points from GetScreen are compared directly
 * with mouse points in this control's client area, and dragged moves and arrow-key moves without
 * Ctrl snap to an 8-pixel grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Priratec.Windows.Forms;
using Priratec.Design.Controls;

namespace Priratec.Design.Windows
{
    public sealed class DesDiagram : Control
    {
        /// <summary>
        /// Root of the edited layout; while it is null nothing is painted and a click selects
        /// nothing.
        /// </summary>
        private DesContainerControl desContainer;
        /// <summary>
        /// Current selection; index 0 is the primary control, which is the reference for drag
        /// snapping, Ctrl-click grouping, alignment and sizing. Resize handles are drawn only while
        /// the list holds exactly one control.
        /// </summary>
        private List<DesControl> selectedControls = new List<DesControl>();
        /// <summary>
        /// Filled on Ctrl+C with the selected controls that are not containers; CopyedControls
        /// returns this same list instance, so outside code sees later changes.
        /// </summary>
        private List<DesControl> copiedControls = new List<DesControl>();
        /// <summary>
        /// Anchor of the current drag or resize at mouse-down; created in OnMouseDown, updated by
        /// Calculate during a drag, and set back to null in OnMouseUp.
        /// </summary>
        private DesDistance distance;
        /// <summary>
        /// True from a mouse-down on a draggable control until mouse-up. isMoving becomes true only
        /// once the pointer reaches a new point inside the dragged control's parent area, so a
        /// plain click never moves anything.
        /// </summary>
        private bool isDragging;
        private bool isMoving;
        private bool isResizing;
        /// <summary>
        /// Size and Location of the clicked control at mouse-down; each resize step is computed
        /// from these and the total pointer offset, not from the previous step.
        /// </summary>
        private Size resizeStartSize;
        private Point resizeStartLocation;
        /// <summary>
        /// Both the size of the drawn handle square and the smallest width or height a resize can
        /// leave.
        /// </summary>
        private Size handleSize = new Size(6, 6);
        /// <summary>
        /// Handle under the pointer, chosen while hovering over a single selected control;
        /// OnMouseDown reads it to choose between dragging and resizing, and OnMouseUp resets it to
        /// None.
        /// </summary>
        private ResizeHandle resizeHandle = ResizeHandle.None;
        /// <summary>
        /// Both flags are passed to the painter through DesPaintEventArgs and also control
        /// clicking: when a flag is false, disabled or invisible controls cannot be selected with
        /// the mouse.
        /// </summary>
        private bool showDisable = true;
        private bool showInvisible = true;

        /// <summary>
        /// Turns on user painting with double buffering and a background that can be transparent;
        /// the constructor is internal, so only this assembly can create instances.
        /// </summary>
        internal DesDiagram()
        {
            this.SetStyle(ControlStyles.Opaque, false);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.UserMouse, true);
            this.BackColor = Color.White;
            this.Font = Control.DefaultFont;            
        }

        #region Event
        /// <summary>
        /// Raised from OnMouseDown only when a click changes which controls are selected or their
        /// order; the SelectedControl setter and SelectedAll do not raise it.
        /// </summary>
        public event EventHandler SelectedControlChanged;
        /// <summary>
        /// Raised after a drag is dropped, after a resize is released with one control selected,
        /// and when a click switches the page a tab control shows.
        /// </summary>
        public event EventHandler SelectedControlLocationChanged;
        #endregion

        /// <summary>
        /// 決定是否要顯示失效狀態。(預設為true)
        /// </summary>
        public bool ShowDisable
        {
            get { return showDisable; }
            set { showDisable = value; }
        }
        /// <summary>
        /// 決定是否要顯示不可視狀態。(預設為true)
        /// </summary>
        public bool ShowInvisible
        {
            get { return showInvisible; }
            set { showInvisible = value; }
        }
        /// <summary>
        /// 取得或設定要編輯的畫面
        /// </summary>
        public DesContainerControl DesContainer
        {
            get { return desContainer; }
            // Assigning resets the background to white and empties the selection even when the new
            // value is null; a null value leaves this control's size unchanged.
            set
            {
                this.BackColor = Color.White;
                desContainer = value;
                selectedControls.Clear();
                if (desContainer != null)
                {
                    // 計算畫面大小
                    Size d = new Size(desContainer.Width, desContainer.Height);
                    // Starts from the root's own size; CalculateSize may widen it and add the
                    // height of the first detail form it finds, and when it finds one the parent's
                    // BackColor replaces the white background.
                    if (this.CalculateSize(desContainer, ref d))
                    {
                        // 直接讓Windows Form Bakcground Color讓UserControl來實作
                        // 底色以UserContorl為主
                        if (Parent != null) this.BackColor = Parent.BackColor;
                    }

                    this.Size = d;
                }

                // 重繪
                this.Invalidate();
            }
        }
        /// <summary>
        /// 取得或設定被選取的控制項
        /// </summary>
        public DesControl SelectedControl
        {
            get
            {
                if (selectedControls.Count > 0) return selectedControls[0];
                return null;
            }
            // Replaces the whole selection with this one control without repainting or raising
            // SelectedControlChanged; a null value is still stored as an entry, after which the
            // getter returns null.
            set
            {
                selectedControls.Clear();
                selectedControls.Add(value);
            }
        }
        /// <summary>
        /// 取得複製的控制項集合
        /// </summary>
        public List<DesControl> CopyedControls
        {
            // Returns the list that Ctrl+C fills, not a copy of it.
            get { return copiedControls; }
        }

        /// <summary>
        /// 重新計算畫面大小
        /// </summary>
        /// <param name="container"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        private bool CalculateSize(DesContainerControl container, ref Size size)
        {
            // Depth-first search for the first DesDetailBaseForm at or below container. When one
            // is found, size keeps the larger width, gains the form's height plus 8 pixels, and
            // true is returned; otherwise size is left as it was and false is returned. Example: a
            // 400x300 root holding a 500x200 detail form turns (400, 300) into (500, 508).
            bool result = false;
            if (container is DesDetailBaseForm)
            {
                size.Width = Math.Max(size.Width, container.Width);
                size.Height = size.Height + container.Height + 8;
                result = true;
            }
            else
            {
                foreach (DesControl control in container.Controls)
                {
                    if (control is DesContainerControl)
                    {
                        // The assignment inside the test stores the result and ends the loop at
                        // the first match, so later sibling containers are never examined and size
                        // grows at most once.
                        if (result = this.CalculateSize(control as DesContainerControl, ref size)) break;
                    }
                }
            }
            return result;
        }

        #region paint catch border
        /// <summary>
        /// Skipped at design time. The order matters: the layout is painted first, then the red
        /// selection borders and handles, then the drag outlines, so each layer is drawn over the
        /// one before it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (!DesignMode && desContainer != null)
            {
                // 畫控制項外框
                DesPaintEventArgs ee = new DesPaintEventArgs(e.Graphics, Font);
                ee.ShowDisable = showDisable;
                ee.ShowInvisible = showInvisible;
                desContainer.Paint(ee);

                // 畫targets
                this.DrawHandles(e.Graphics);

                // 畫選取框
                this.DrawMoveBorders(e.Graphics);
            }
        }

        /// <summary>
        /// 在選取的控制項上面畫targets
        /// </summary>
        /// <param name="g"></param>
        private void DrawHandles(Graphics g)
        {
            // Every selected control gets a red border. Square handles appear only for a single
            // selection that is neither a DesUserControl nor a DesTabPage, and which handles
            // appear depends on Dock, matching the hover test in OnMouseMove.
            if (selectedControls.Count > 0)
            {
                Point point;
                Rectangle bound;
                Brush brush = Brushes.IndianRed;
                int x, y, i, j;

                foreach (DesControl c in selectedControls)
                {
                    point = c.GetScreen();
                    ControlPaint.DrawBorder(g, new Rectangle(point, c.Size), Color.Red, ButtonBorderStyle.Solid);

                    if (!(c is DesUserControl) && !(c is DesTabPage) && selectedControls.Count == 1)
                    {
                        // Handle positions: x is centred horizontally, i sits at the right edge, y
                        // is centred vertically, j sits at the bottom edge. Example: a control at
                        // (10, 20) sized 100x40 with 6x6 handles gives x = 57, i = 104, y = 37, j
                        // = 54. Convert.ToInt16 throws OverflowException when half a side exceeds
                        // 32767.
                        x = point.X + Convert.ToInt16(c.Width / 2) - handleSize.Width / 2;
                        i = c.Width + point.X - handleSize.Width;
                        y = point.Y + Convert.ToInt16(c.Height / 2) - handleSize.Height / 2;
                        j = c.Height + point.Y - handleSize.Height;

                        // A Bottom-docked control gets only the top-centre handle, Left only the
                        // right-centre one, Right only the left-centre one, Top only the
                        // bottom-centre one, None all eight, and any other Dock value gets none.
                        if (c.Dock == DockStyle.Bottom)
                        {
                            g.FillRectangle(brush, new Rectangle(new Point(x, point.Y), handleSize));
                        }
                        else if (c.Dock == DockStyle.Left)
                        {
                            g.FillRectangle(brush, new Rectangle(new Point(i, y), handleSize));
                        }
                        else if (c.Dock == DockStyle.None)
                        {
                            // Left-Top
                            g.FillRectangle(brush, new Rectangle(point, handleSize));
                            // Center-Top
                            g.FillRectangle(brush, new Rectangle(new Point(x, point.Y), handleSize));
                            // Right-Top
                            g.FillRectangle(brush, new Rectangle(new Point(i, point.Y), handleSize));
                            // Left-Center
                            g.FillRectangle(brush, new Rectangle(new Point(point.X, y), handleSize));
                            // Right-Center
                            g.FillRectangle(brush, new Rectangle(new Point(i, y), handleSize));
                            // Left-Bottom
                            g.FillRectangle(brush, new Rectangle(new Point(point.X, j), handleSize));
                            // Center-Bottom
                            g.FillRectangle(brush, new Rectangle(new Point(x, j), handleSize));
                            // Right-Bottom
                            g.FillRectangle(brush, new Rectangle(new Point(i, j), handleSize));
                        }
                        else if (c.Dock == DockStyle.Right)
                        {
                            g.FillRectangle(brush, new Rectangle(new Point(point.X, y), handleSize));
                        }
                        else if (c.Dock == DockStyle.Top)
                        {
                            g.FillRectangle(brush, new Rectangle(new Point(x, j), handleSize));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 在複製的控制方上面畫選取框
        /// </summary>
        /// <param name="g"></param>
        private void DrawMoveBorders(Graphics g)
        {
            // Previews where a drop would place each selected control, using the same snapping as
            // OnMouseUp so the dark outlines match the final positions.
            if (isDragging && selectedControls.Count > 0 && isMoving)
            {
                int x = 0, y = 0;
                for (int i = 0; i < selectedControls.Count; ++i)
                {
                    // 計算控制項的位置
                    DesControl c = selectedControls[i];
                    Point point = distance.CalculatePoint(c.Location);

                    // 第一個移動的8整除控制項為基準
                    if (i == 0)
                    {
                        // The first control's offset from the 8-pixel grid is subtracted from
                        // every control, so the primary lands on the grid and the others keep
                        // their spacing. Example: drop points (53, 21) and (100, 40) become (48,
                        // 16) and (95, 35). The C# % operator keeps the sign, so a negative
                        // coordinate such as -3 rounds up to 0.
                        x = point.X % 8;
                        y = point.Y % 8;
                    }
                    point = new Point(point.X - x, point.Y - y);

                    // 畫控制項選取後的外框
                    Point screen = c.PointToScreen(point);
                    ControlPaint.DrawBorder(g, new Rectangle(screen, c.Size), SystemColors.ControlDarkDark, ButtonBorderStyle.Solid);
                }
            }
        }

        /// <summary>
        /// 重繪被選取的控制方範圍
        /// </summary>
        private void InvalidateSelection()
        {
            // Invalidates only the rectangles of the currently selected controls; callers call it
            // before and after changing the selection so that both the old and the new borders are
            // repainted.
            if (selectedControls.Count > 0)
            {
                Point point;
                foreach (DesControl c in selectedControls)
                {
                    point = c.GetScreen();
                    Invalidate(new Rectangle(point.X, point.Y, c.Width, c.Height));
                }
            }
        }
        #endregion

        #region override form event
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Hit-tests the layout for the innermost control under the pointer; disabled or
            // invisible controls are ignored unless the matching Show flag is set.
            DesControl c = desContainer == null ? null : this.FindControl(desContainer, new Point(e.X, e.Y));

            // 是否顯示失效的控制項
            if (c != null && (c.Enabled || showDisable))
            {
                // 是否顯示不可視的控制項
                if (c.Visible || showInvisible)
                {
                    // 必需是點下滑鼠左鍵
                    if (c != null && e.Button == MouseButtons.Left)
                    {
                        // resizeHandle was set by the last hover, and with more than one control
                        // selected a press always starts a drag. Only undocked controls other than
                        // tab pages can be dragged, and distance records the press point.
                        if (resizeHandle == ResizeHandle.None || selectedControls.Count > 1)
                        {
                            // None-pane的控制項不可修改位置大小
                            if (c.Dock == DockStyle.None && !(c is DesTabPage))
                            {
                                // 記錄拷貝使用
                                isDragging = true;
                                distance = new DesDistance(e.Location);
                                this.Cursor = Cursors.SizeAll;
                            }
                        }
                        else
                        {
                            // A press on a handle starts a resize and stores the clicked control's
                            // starting size and location; OnMouseMove then applies the changes to
                            // the primary selected control.
                            isResizing = true;
                            distance = new DesDistance(e.Location);
                            resizeStartSize = c.Size;
                            resizeStartLocation = c.Location;
                        }
                    }

                    // 改變控制項被選取
                    DesControl first = null;
                    // The primary control before this click, used below to tell a new selection
                    // apart from a repeated click.
                    if (selectedControls.Count > 0) first = selectedControls[0];

                    // 切換頁標
                    if (c is DesTabControl && Form.ModifierKeys != Keys.Control)
                    {
                        // Tab headers are hit-tested on a strip assumed to be 21 pixels high, with
                        // each header as wide as its text plus 8, placed left to right from the
                        // control's left edge. Example: headers whose text measures 50 and 40
                        // pixels cover X to X+58 and X+58 to X+106. Holding Ctrl skips page
                        // switching.
                        int nextWidth = c.GetScreen().X;
                        DesTabControl d = c as DesTabControl;
                        for (int i = 0; i < d.Pages.Count; ++i)
                        {
                            int width = TextRenderer.MeasureText(d.Pages[i].Text, Font).Width + 8;
                            Rectangle rect = new Rectangle(nextWidth, c.GetScreen().Y, width, 21);
                            if (rect.Contains(e.X, e.Y))
                            {
                                if (d.DisplayIndex != i)
                                {
                                    // Changing DisplayIndex also changes which page FindControl
                                    // searches, so later clicks reach the controls on that page.
                                    d.DisplayIndex = i;
                                    d.SelectedIndex = i;
                                    this.InvalidateSelection();
                                    if (SelectedControlLocationChanged != null) SelectedControlLocationChanged(this, EventArgs.Empty);
                                }
                                break;
                            }
                            else
                            {
                                nextWidth += width;
                            }
                        }
                    }

                    // 設定被選取的控制項
                    if (c != first || !selectedControls.Contains(c) || (Form.ModifierKeys == Keys.Control && c == first && selectedControls.Contains(c)))
                    {
                        this.InvalidateSelection();
                        if (selectedControls.Count > 0)
                        {
                            // Ctrl-click adds or removes a control only among the primary
                            // control's siblings; a control under a different parent starts a new
                            // selection, so a selection built with Ctrl stays within one parent.
                            if (Form.ModifierKeys == Keys.Control)
                            {
                                if (c.Parent == first.Parent)
                                {
                                    if (selectedControls.Contains(c))
                                        selectedControls.Remove(c);
                                    else
                                        selectedControls.Add(c);
                                }
                                else
                                {
                                    selectedControls.Clear();
                                    selectedControls.Add(c);
                                }
                            }
                            else
                            {
                                // A plain click on a control that is already selected moves it to
                                // index 0 and keeps the group, making it the reference for
                                // alignment, sizing and drag snapping; a click on an unselected
                                // control replaces the selection.
                                if (selectedControls.Contains(c))
                                {
                                    selectedControls.Remove(c);
                                    selectedControls.Insert(0, c);
                                }
                                else
                                {
                                    selectedControls.Clear();
                                    selectedControls.Add(c);
                                }
                            }
                        }
                        else
                        {
                            selectedControls.Add(c);
                        }
                        this.InvalidateSelection();

                        // 出發控制項選取改變的事件
                        if (SelectedControlChanged != null) SelectedControlChanged(this, EventArgs.Empty);
                    }
                }
            }

            base.OnMouseDown(e);
        }
        /// <summary>
        /// Works in three modes. During a drag it only records the offset and repaints the preview.
        /// During a resize it changes the primary control's bounds at once. Otherwise, with one
        /// control selected, it hit-tests the handles to set the cursor and resizeHandle for the
        /// next press.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // 更改控制項大小或位置
            if (isDragging && selectedControls.Count > 0)
            {
                Point p = e.Location;
                // Nothing happens until the pointer leaves the press point. The limit is the
                // primary control's parent area, or the whole client area for a control with no
                // parent; points outside it leave the last preview where it was.
                if (p != distance.StartPoint)
                {
                    DesControl c = selectedControls[0];
                    Rectangle rect;
                    if (c.Parent == null)
                    {
                        rect = ClientRectangle;
                    }
                    else
                    {
                        Point point = c.Parent.GetScreen();
                        rect = new Rectangle(point.X, point.Y, c.Parent.Width, c.Parent.Height);
                    }

                    // 若拖到矩形外不啟動複製狀態
                    if (rect.Contains(p))
                    {
                        // 啟動複製控制項位置協助狀態
                        isMoving = true;

                        // 記錄dragging到目前的距離與位置
                        distance.Calculate(p);

                        // 控制項被複製的上一個位置重繪
                        if (c.Parent != null)
                        {
                            Point point = c.Parent.GetScreen();
                            rect = new Rectangle(point.X, point.Y, c.Parent.Width, c.Parent.Height);
                        }
                        // Repaints the parent area so the old outlines are erased and
                        // DrawMoveBorders draws the new ones.
                        Invalidate(rect);
                    }
                }
            }
            // 更改控制項位置與大小
            else if (selectedControls.Count == 1)
            {
                DesControl c = selectedControls[0];
                // 如果是點下target, 則做控制項大小更改功能
                if (isResizing)
                {
                    Point p = e.Location;
                    // Resizing works only for a control that has a parent and only while the
                    // pointer stays inside that parent's area.
                    if (p != distance.StartPoint && c.Parent != null)
                    {
                        Point point = c.Parent.GetScreen();
                        Rectangle rect = new Rectangle(point.X, point.Y, c.Parent.Width, c.Parent.Height);

                        // 必需在控制項的Parent內才能做大小更改
                        if (rect.Contains(p))
                        {
                            // dx and dy are total offsets from the press point. Left and top
                            // handles move that edge and keep the opposite edge fixed; right and
                            // bottom handles change only Width or Height. Each side is kept at
                            // least as large as the handle.
                            int dx = p.X - distance.StartPoint.X;
                            int dy = p.Y - distance.StartPoint.Y;
                            if (resizeHandle == ResizeHandle.LeftTop)
                            {
                                // Example with a starting Top of 20, Height of 40 and 6-pixel
                                // handles: dy = -5 gives Height 45 and Top 15; dy = 10 gives
                                // Height 30 and Top 30; dy = 36 fails the check (40 - 36 - 6 = -2)
                                // and clamps to Height 6 and Top 54, so the bottom edge stays at
                                // 60.
                                if (dy < 0)
                                {
                                    c.Height = resizeStartSize.Height - dy;
                                    c.Top = resizeStartLocation.Y + dy;
                                }
                                else if (resizeStartSize.Height - dy - handleSize.Height > 0)
                                {
                                    c.Height = resizeStartSize.Height - dy;
                                    c.Top = resizeStartLocation.Y + dy;
                                }
                                else
                                {
                                    c.Height = handleSize.Height;
                                    c.Top = resizeStartLocation.Y + resizeStartSize.Height - handleSize.Height;
                                }

                                if (dx < 0)
                                {
                                    c.Width = resizeStartSize.Width - dx;
                                    c.Left = resizeStartLocation.X + dx;
                                }
                                else if (resizeStartSize.Width - dx - handleSize.Width > 0)
                                {
                                    c.Width = resizeStartSize.Width - dx;
                                    c.Left = resizeStartLocation.X + dx;
                                }
                                else
                                {
                                    c.Width = handleSize.Width;
                                    c.Left = resizeStartLocation.X + resizeStartSize.Width - handleSize.Width;
                                }
                            }
                            else if (resizeHandle == ResizeHandle.CenterTop)
                            {
                                if (dy < 0)
                                {
                                    c.Height = resizeStartSize.Height - dy;
                                    c.Top = resizeStartLocation.Y + dy;
                                }
                                else if (resizeStartSize.Height - dy - handleSize.Height > 0)
                                {
                                    c.Height = resizeStartSize.Height - dy;
                                    c.Top = resizeStartLocation.Y + dy;
                                }
                                else
                                {
                                    c.Height = handleSize.Height;
                                    c.Top = resizeStartLocation.Y + resizeStartSize.Height - handleSize.Height;
                                }
                            }
                            else if (resizeHandle == ResizeHandle.RightTop)
                            {
                                if (dy < 0)
                                {
                                    c.Height = resizeStartSize.Height - dy;
                                    c.Top = resizeStartLocation.Y + dy;
                                }
                                else if (resizeStartSize.Height - dy - handleSize.Height > 0)
                                {
                                    c.Height = resizeStartSize.Height - dy;
                                    c.Top = resizeStartLocation.Y + dy;
                                }
                                else
                                {
                                    c.Height = handleSize.Height;
                                    c.Top = resizeStartLocation.Y + resizeStartSize.Height - handleSize.Height;
                                }

                                // Right-side example: with a starting Width of 100, dx = -96 gives
                                // 100 - 96 - 6 = -2, so Width is held at 6; dx = 20 gives a Width
                                // of 120.
                                if (dx > 0)
                                {
                                    c.Width = resizeStartSize.Width + dx;
                                }
                                else if (resizeStartSize.Width + dx - handleSize.Width > 0)
                                {
                                    c.Width = resizeStartSize.Width + dx;
                                }
                                else
                                {
                                    c.Width = handleSize.Width;
                                }
                            }
                            else if (resizeHandle == ResizeHandle.LeftCenter)
                            {
                                if (dx < 0)
                                {
                                    c.Width = resizeStartSize.Width - dx;
                                    c.Left = resizeStartLocation.X + dx;
                                }
                                else if (resizeStartSize.Width - dx - handleSize.Width > 0)
                                {
                                    c.Width = resizeStartSize.Width - dx;
                                    c.Left = resizeStartLocation.X + dx;
                                }
                                else
                                {
                                    c.Width = handleSize.Width;
                                    c.Left = resizeStartLocation.X + resizeStartSize.Width - handleSize.Width;
                                }
                            }
                            else if (resizeHandle == ResizeHandle.RightCenter)
                            {
                                if (dx > 0)
                                {
                                    c.Width = resizeStartSize.Width + dx;
                                }
                                else if (resizeStartSize.Width + dx - handleSize.Width > 0)
                                {
                                    c.Width = resizeStartSize.Width + dx;
                                }
                                else
                                {
                                    c.Width = handleSize.Width;
                                }
                            }
                            else if (resizeHandle == ResizeHandle.LeftBottom)
                            {
                                if (dx < 0)
                                {
                                    c.Width = resizeStartSize.Width - dx;
                                    c.Left = resizeStartLocation.X + dx;
                                }
                                else if (resizeStartSize.Width - dx - handleSize.Width > 0)
                                {
                                    c.Width = resizeStartSize.Width - dx;
                                    c.Left = resizeStartLocation.X + dx;
                                }
                                else
                                {
                                    c.Width = handleSize.Width;
                                    c.Left = resizeStartLocation.X + resizeStartSize.Width - handleSize.Width;
                                }

                                if (dy > 0)
                                {
                                    c.Height = resizeStartSize.Height + dy;
                                }
                                else if (resizeStartSize.Height + dy - handleSize.Height > 0)
                                {
                                    c.Height = resizeStartSize.Height + dy;
                                }
                                else
                                {
                                    c.Height = handleSize.Height;
                                }
                            }
                            else if (resizeHandle == ResizeHandle.CenterBottom)
                            {
                                if (dy > 0)
                                {
                                    c.Height = resizeStartSize.Height + dy;
                                }
                                else if (resizeStartSize.Height + dy - handleSize.Height > 0)
                                {
                                    c.Height = resizeStartSize.Height + dy;
                                }
                                else
                                {
                                    c.Height = handleSize.Height;
                                }
                            }
                            else if (resizeHandle == ResizeHandle.RightBottom)
                            {
                                if (dx > 0)
                                {
                                    c.Width = resizeStartSize.Width + dx;
                                }
                                else if (resizeStartSize.Width + dx - handleSize.Width > 0)
                                {
                                    c.Width = resizeStartSize.Width + dx;
                                }
                                else
                                {
                                    c.Width = handleSize.Width;
                                }

                                if (dy > 0)
                                {
                                    c.Height = resizeStartSize.Height + dy;
                                }
                                else if (resizeStartSize.Height + dy - handleSize.Height > 0)
                                {
                                    c.Height = resizeStartSize.Height + dy;
                                }
                                else
                                {
                                    c.Height = handleSize.Height;
                                }
                            }

                            Point parentLocation = c.Parent.GetScreen();
                            rect = new Rectangle(parentLocation.X, parentLocation.Y, c.Parent.Width, c.Parent.Height);
                            Invalidate(rect);
                        }
                    }
                }
                // 改變mouse在target對應的icon與狀態
                else
                {
                    // Uses the same handle positions as DrawHandles, and a handle counts only for
                    // a Dock value at which DrawHandles draws it. The first match wins, and moving
                    // off every handle restores the default cursor and sets None.
                    Point p = c.GetScreen();
                    int x = p.X + Convert.ToInt16(c.Width / 2) - handleSize.Width / 2;
                    int i = c.Width + p.X - handleSize.Width;
                    int y = p.Y + Convert.ToInt16(c.Height / 2) - handleSize.Height / 2;
                    int j = c.Height + p.Y - handleSize.Height;

                    if ((new Rectangle(p, handleSize)).Contains(e.Location) && c.Dock == DockStyle.None)
                    {
                        this.Cursor = Cursors.SizeNWSE;
                        resizeHandle = ResizeHandle.LeftTop;
                    }
                    else if ((new Rectangle(new Point(x, p.Y), handleSize)).Contains(e.Location) && (c.Dock == DockStyle.None || c.Dock == DockStyle.Bottom))
                    {
                        this.Cursor = Cursors.SizeNS;
                        resizeHandle = ResizeHandle.CenterTop;
                    }
                    else if ((new Rectangle(new Point(i, p.Y), handleSize)).Contains(e.Location) && c.Dock == DockStyle.None)
                    {
                        this.Cursor = Cursors.SizeNESW;
                        resizeHandle = ResizeHandle.RightTop;
                    }
                    else if ((new Rectangle(new Point(p.X, y), handleSize)).Contains(e.Location) && (c.Dock == DockStyle.None || c.Dock == DockStyle.Right))
                    {
                        this.Cursor = Cursors.SizeWE;
                        resizeHandle = ResizeHandle.LeftCenter;
                    }
                    else if ((new Rectangle(new Point(i, y), handleSize)).Contains(e.Location) && (c.Dock == DockStyle.None || c.Dock == DockStyle.Left))
                    {
                        this.Cursor = Cursors.SizeWE;
                        resizeHandle = ResizeHandle.RightCenter;
                    }
                    else if ((new Rectangle(new Point(p.X, j), handleSize)).Contains(e.Location) && c.Dock == DockStyle.None)
                    {
                        this.Cursor = Cursors.SizeNESW;
                        resizeHandle = ResizeHandle.LeftBottom;
                    }
                    else if ((new Rectangle(new Point(x, j), handleSize)).Contains(e.Location) && (c.Dock == DockStyle.None || c.Dock == DockStyle.Top))
                    {
                        this.Cursor = Cursors.SizeNS;
                        resizeHandle = ResizeHandle.CenterBottom;
                    }
                    else if ((new Rectangle(new Point(i, j), handleSize)).Contains(e.Location) && c.Dock == DockStyle.None)
                    {
                        this.Cursor = Cursors.SizeNWSE;
                        resizeHandle = ResizeHandle.RightBottom;
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                        resizeHandle = ResizeHandle.None;
                    }
                }
            }

            base.OnMouseMove(e);
        }
        /// <summary>
        /// Commits a drag: each selected control's snapped drop point, computed as in
        /// DrawMoveBorders, becomes its new Top and Left, and the parent area is repainted. A drag
        /// that never left the press point changes nothing. A resize was already applied in
        /// OnMouseMove, so here only the event is raised.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // 控制項位置與大小改變
            if (isDragging && selectedControls.Count > 0)
            {
                this.Cursor = Cursors.Default;
                if (isMoving)
                {
                    // 複製控制項
                    int x = 0, y = 0;
                    for (int i = 0; i < selectedControls.Count; ++i)
                    {
                        // 取得複製的位置
                        DesControl c = selectedControls[i];
                        Point point = distance.CalculatePoint(c.Location);

                        // 第一個移動的8整除控制項為基準
                        if (i == 0)
                        {
                            x = point.X % 8;
                            y = point.Y % 8;
                        }
                        point = new Point(point.X - x, point.Y - y);

                        // 複製位置
                        c.Top = point.Y;
                        c.Left = point.X;
                        isMoving = false;

                        // 重繪控制項的Parent
                        Rectangle rect;
                        if (c.Parent == null)
                        {
                            rect = ClientRectangle;
                        }
                        else
                        {
                            Point p = c.Parent.GetScreen();
                            rect = new Rectangle(p.X, p.Y, c.Parent.Width, c.Parent.Height);
                        }
                        Invalidate(rect);
                    }

                    // 觸發事件
                    if (SelectedControlLocationChanged != null) SelectedControlLocationChanged(this, EventArgs.Empty);
                }
            }
            // 控制項大小改變
            else if (isResizing)
            {
                // 觸發事件
                if (selectedControls.Count == 1 && SelectedControlLocationChanged != null) SelectedControlLocationChanged(this, EventArgs.Empty);
            }

            // All drag and resize state is cleared on every mouse-up, for any button, so the next
            // press starts fresh.
            isDragging = false;
            isResizing = false;
            resizeHandle = ResizeHandle.None;
            distance = null;

            base.OnMouseUp(e);
        }

        /// <summary>
        /// 顯式與點下的位置對應的控制項
        /// </summary>
        /// <param name="container"></param>
        /// <param name="location"></param>
        /// <returns></returns>
        private DesControl FindControl(DesContainerControl container, Point location)
        {
            // Depth-first hit test over the children in collection order; the first match is
            // returned, so an earlier child wins over a later one that overlaps it. Child
            // containers, and the page a tab control shows, are searched before the tab control
            // itself is used. A container is returned only when none of its children contains the
            // point, and null means the point lies outside container.
            Rectangle rect;
            DesControl control = null;
            foreach (DesControl child in container.Controls)
            {
                Point point = child.GetScreen();
                rect = new Rectangle(point.X, point.Y, child.Width, child.Height);
                // A DesContainerControl child is searched recursively and may return itself; the
                // tab branch is reached only for tab controls that are not a DesContainerControl.
                if (child is DesContainerControl)
                {
                    control = this.FindControl(child as DesContainerControl, location);
                }
                else if (child is DesTabControl)
                {
                    DesTabControl tabControl = (DesTabControl)child;
                    control = this.FindControl(tabControl.Pages[tabControl.DisplayIndex], location);
                    if ((control == null) && rect.Contains(location))
                    {
                        control = child;
                    }
                }
                else if (rect.Contains(location))
                {
                    control = child;
                }
                if (control != null)
                {
                    return control;
                }
            }
            Point containerLocation = container.GetScreen();
            rect = new Rectangle(containerLocation.X, containerLocation.Y, container.Width, container.Height);
            if (rect.Contains(location))
            {
                control = container;
            }
            return control;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The low 16 bits of WParam hold the virtual-key code without modifiers, so Ctrl+arrow
            // also reaches MoveSelection, which reads the Ctrl state itself to use a 1-pixel step.
            // Ctrl+C is checked against keyData instead. The key is passed on to the base class in
            // every case.
            Keys keys = (Keys)(((int)msg.WParam) & 0xFFFF);
            
            switch (keys)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    {
                        this.MoveSelection(keys);
                    }
                    break;
                default:
                    {
                        if (keyData == (Keys.Control | Keys.C))
                        {
                            // Each copy replaces the previous list and keeps only controls that
                            // are not containers; Ctrl+C with nothing selected leaves the list
                            // empty.
                            copiedControls.Clear();
                            foreach (DesControl c in selectedControls)
                            {
                                if (!(c is DesContainerControl)) copiedControls.Add(c);
                            }
                        }
                    }
                    break;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 移動控制項位置
        /// </summary>
        /// <param name="keyData"></param>
        private void MoveSelection(Keys keyData)
        {
            // Moves every undocked selected control by 8 pixels snapped to the 8-pixel grid, or by
            // 1 pixel when Ctrl is held. A move is accepted only if the new top-left corner stays
            // inside bounds: the whole client area for a control with no parent, the parent's size
            // from (0, 0) inside a DesFlowUserControl, or the parent's Left/Top rectangle
            // otherwise.
            if (selectedControls.Count > 0)
            {
                foreach (DesControl c in selectedControls)
                {
                    if (c.Dock == DockStyle.None)
                    {
                        Rectangle bounds, rect;
                        if (c.Parent == null)
                        {
                            bounds = ClientRectangle;
                            rect = ClientRectangle;
                        }
                        else
                        {
                            Point point = c.Parent.GetScreen();

                            rect = new Rectangle(point.X, point.Y, c.Parent.Width, c.Parent.Height);
                            if (c.Parent is DesFlowUserControl)
                            {
                                bounds = new Rectangle(0, 0, c.Parent.Width, c.Parent.Height);
                            }
                            else
                            {
                                bounds = new Rectangle(c.Parent.Left, c.Parent.Top, c.Parent.Width, c.Parent.Height);
                            }
                        }
                        int n = ((ModifierKeys & Keys.Control) == Keys.Control) ? 1 : 8;
                        Point location = new Point(c.Left, c.Top);

                        switch (keyData)
                        {
                            case Keys.Up:
                                {
                                    location.Y -= n;
                                }
                                break;
                            case Keys.Down:
                                {
                                    location.Y += n;
                                }
                                break;
                            case Keys.Left:
                                {
                                    location.X -= n;
                                }
                                break;
                            case Keys.Right:
                                {
                                    location.X += n;
                                }
                                break;
                        }
                        if ((ModifierKeys & Keys.Control) != Keys.Control)
                        {
                            int dx = location.X - c.Left;
                            int dy = location.Y - c.Top;
                            // Snapping subtracts the remainder of the new coordinate. Example:
                            // Left 13 with Right gives 21, snapped to 16; Left 13 with Left gives
                            // 5, snapped to 0; Left 2 with Left gives -6, and since -6 % 8 is -6
                            // it also snaps to 0.
                            location = new Point(c.Left + dx - ((c.Left + dx) % 8), c.Top + dy - ((c.Top + dy) % 8));
                        }
                        // Only the top-left corner is tested, so a control may still extend past
                        // the right or bottom edge. A control that fails the test stays where it
                        // is while the others still move.
                        if (bounds.Contains(location))
                        {
                            c.Left = location.X;
                            c.Top = location.Y;
                            Invalidate(rect);
                        }
                    }
                }
            }
        }
        #endregion

        #region function
        /// <summary>
        /// Selects which edge or centre line SetAlignment takes from the primary control.
        /// </summary>
        public enum AlignmentType
        {
            Left,
            Center,
            Right,
            Top,
            Middle,
            Bottom
        }
        /// <summary>
        /// Controls的Align功能
        /// </summary>
        /// <param name="alignmentType"></param>
        public void SetAlignment(AlignmentType alignmentType)
        {
            // Needs at least two selected controls; the primary control at index 0 is the
            // reference and does not move. Example for Center: a primary control with Left 10 and
            // Width 100 gives a centre of 60, so a 40-wide control gets Left 40; for Right the
            // edge is 110, so it gets Left 70. Integer division rounds odd widths down.
            if (selectedControls != null && selectedControls.Count > 1)
            {
                switch (alignmentType)
                {
                    case AlignmentType.Left:
                        int left = selectedControls[0].Left;
                        foreach (DesControl c in selectedControls)
                        {
                            c.Left = left;
                        }
                        break;
                    case AlignmentType.Center:
                        int center = selectedControls[0].Left + selectedControls[0].Width / 2;
                        foreach (DesControl c in selectedControls)
                        {
                            c.Left = center - c.Width / 2;
                        }
                        break;
                    case AlignmentType.Right:
                        int right = selectedControls[0].Left + selectedControls[0].Width;
                        foreach (DesControl c in selectedControls)
                        {
                            c.Left = right - c.Width;
                        }
                        break;
                    case AlignmentType.Top:
                        int top = selectedControls[0].Top;
                        foreach (DesControl c in selectedControls)
                        {
                            c.Top = top;
                        }
                        break;
                    case AlignmentType.Middle:
                        int middle = selectedControls[0].Top + selectedControls[0].Height / 2;
                        foreach (DesControl c in selectedControls)
                        {
                            c.Top = middle - c.Height / 2;
                        }
                        break;
                    case AlignmentType.Bottom:
                        int bottom = selectedControls[0].Top + selectedControls[0].Height;
                        foreach (DesControl c in selectedControls)
                        {
                            c.Top = bottom - c.Height;
                        }
                        break;
                }

                // Repaints the whole diagram; no location event is raised.
                this.Invalidate();
            }
        }
        public enum SizeType
        {
            Width,
            Height,
            All
        }
        /// <summary>
        /// Controls的Size功能
        /// </summary>
        /// <param name="sizeType"></param>
        public void SetSize(SizeType sizeType)
        {
            // Copies the primary control's width, height or both to every selected control; with
            // fewer than two selected, nothing happens.
            if (selectedControls != null && selectedControls.Count > 1)
            {
                int width = selectedControls[0].Width, height = selectedControls[0].Height;
                switch (sizeType)
                {
                    case SizeType.Width:
                        foreach (DesControl c in selectedControls) c.Width = width;
                        break;
                    case SizeType.Height:
                        foreach (DesControl c in selectedControls) c.Height = height;
                        break;
                    case SizeType.All:
                        foreach (DesControl c in selectedControls)
                        {
                            c.Width = width;
                            c.Height = height;
                        }
                        break;
                }
                this.Invalidate();
            }
        }
        /// <summary>
        /// Controls全選
        /// </summary>
        /// <param name="container"></param>
        public void SelectedAll(DesContainerControl container)
        {
            // Selects only the direct children of the given container, not nested controls and not
            // the container itself; it repaints their areas but does not raise
            // SelectedControlChanged.
            selectedControls.Clear();
            foreach (DesControl c in container.Controls) selectedControls.Add(c);
            this.InvalidateSelection();
        }
        #endregion

        /// <summary>
        /// None means the pointer is not over a handle; with a single control selected, a press
        /// then starts a drag instead of a resize.
        /// </summary>
        private enum ResizeHandle
        {
            LeftTop,
            CenterTop,
            RightTop,
            LeftCenter,
            RightCenter,
            LeftBottom,
            CenterBottom,
            RightBottom,
            None
        }
    }
}
