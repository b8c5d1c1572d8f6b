namespace Priratec.Design.Windows
{
    using Priratec.Design.Controls;
    using Priratec.Design.Xml;
    using Priratec.Windows.Forms;
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    public static class DesManagement
    {
        private static void BuildChildren(DesContainerControl desContainer, Control container, bool isVirtual)
        {
            SortedList sorted = new SortedList();
            for (int i = 0; i < container.Controls.Count; i++)
            {
                string key = string.Format("{0:D4}{1:D4}{2:D4}", container.Controls[i].Top, container.Controls[i].Left, i);
                sorted.Add(key, container.Controls[i]);
            }
            foreach (DictionaryEntry entry in sorted)
            {
                Control control = entry.Value as Control;
                Type type = control.GetType();
                DesControl desChild = null;
                if (type == typeof(CComboBox))
                {
                    CComboBox box = control as CComboBox;
                    DesComboBox box2 = new DesComboBox();
                    box2.DataMember = box.DataMember;
                    box2.SelectedIndex = box.SelectedIndex;
                    box2.DisplayMember = box.DisplayMember;
                    box2.ValueMember = box.ValueMember;
                    desChild = box2;
                }
                else if (type == typeof(CRadioButton))
                {
                    CRadioButton button = control as CRadioButton;
                    DesRadioButton button2 = new DesRadioButton();
                    button2.Checked = button.Checked;
                    desChild = button2;
                }
                else if (type == typeof(CNumericUpDown))
                {
                    CNumericUpDown down = control as CNumericUpDown;
                    DesNumericUpDown down2 = new DesNumericUpDown();
                    down2.DataMember = down.DataMember;
                    down2.Value = down.Value;
                    desChild = down2;
                }
                else if (type == typeof(CDateTimePicker))
                {
                    CDateTimePicker picker = control as CDateTimePicker;
                    DesDateTimePicker picker2 = new DesDateTimePicker();
                    picker2.DataMember = picker.DataMember;
                    picker2.CustomFormat = (picker.CustomFormat == "yyyy-MM-dd HH:mm:ss") ? DesDateTimePicker.CustomFormats.DateTimeFormat : DesDateTimePicker.CustomFormats.DateFormat;
                    desChild = picker2;
                }
                else if (type == typeof(CDateTimeTextBox))
                {
                    CDateTimeTextBox box3 = control as CDateTimeTextBox;
                    DesDateTimeTextBox box4 = new DesDateTimeTextBox();
                    box4.DataMember = box3.DataMember;
                    desChild = box4;
                }
                else if (type == typeof(CLabel))
                {
                    CLabel label = control as CLabel;
                    DesLabel label2 = new DesLabel();
                    label2.DataMember = label.DataMember;
                    desChild = label2;
                }
                else if (type == typeof(CTextBox4Button))
                {
                    CTextBox4Button button3 = control as CTextBox4Button;
                    DesTextBox4Button button4 = new DesTextBox4Button();
                    button4.DataMember = button3.DataMember;
                    desChild = button4;
                }
                else if (type == typeof(CTextBox))
                {
                    CTextBox box5 = control as CTextBox;
                    DesTextBox box6 = new DesTextBox();
                    box6.DataMember = box5.DataMember;
                    desChild = box6;
                }
                else if (type == typeof(CCheckBox))
                {
                    CCheckBox box7 = control as CCheckBox;
                    DesCheckBox box8 = new DesCheckBox();
                    box8.DataMember = box7.DataMember;
                    box8.Checked = box7.Checked;
                    desChild = box8;
                }
                else if (type == typeof(CCheckedListBox))
                {
                    CCheckedListBox box9 = control as CCheckedListBox;
                    DesCheckedListBox box10 = new DesCheckedListBox();
                    box10.DataMember = box9.DataMember;
                    box10.DisplayField = box9.DisplayField;
                    box10.ValueField = box9.ValueField;
                    desChild = box10;
                }
                else if (type == typeof(CDataGrid))
                {
                    CDataGrid grid = control as CDataGrid;
                    DesDataGrid desControl = new DesDataGrid();
                    desControl.DataMember = grid.DataMember;
                    if (grid.ColumnStylesInfo.Count == 0)
                    {
                        grid.InitializeColumnStylesInfo();
                    }
                    BuildGridColumns(desControl, grid, isVirtual);
                    desChild = desControl;
                }
                else if (type == typeof(CPictureBox))
                {
                    CPictureBox box13 = control as CPictureBox;
                    DesImage image = new DesImage();
                    image.DataMember = box13.DataMember;
                    desChild = image;
                }
                else if (type == typeof(CAuditPicture))
                {
                    CAuditPicture picture = control as CAuditPicture;
                    DesAuditPicture picture2 = new DesAuditPicture();
                    picture2.DataMember = picture.DataMember;
                    desChild = picture2;
                }
                else if (type == typeof(CSplitter))
                {
                    desChild = new DesSplitter();
                }
                else if ((type == typeof(CButtonXP)) || (type == typeof(CButton)))
                {
                    desChild = new DesButton();
                }
                else if (type == typeof(CTreeView))
                {
                    CTreeView view = control as CTreeView;
                    DesTreeView view2 = new DesTreeView();
                    view2.DataMember = view.DataMember;
                    view2.DisplayFormat = view.DisplayFormat;
                    view2.DisplayField = view.DisplayField;
                    view2.PKField = view.PKField;
                    view2.RelationField = view.RelationField;
                    desChild = view2;
                }
                else if (type == typeof(CListView))
                {
                    CListView view3 = control as CListView;
                    DesListView view4 = new DesListView();
                    view4.DataMember = view3.DataMember;
                    view4.DisplayFields = view3.DisplayFields;
                    view4.HideFields = view3.HideFields;
                    desChild = view4;
                }
                else if (type == typeof(CGroupBox))
                {
                    DesGroupBox box = new DesGroupBox();
                    BuildChildren(box, control, isVirtual);
                    desChild = box;
                }
                else if (type == typeof(CPanel))
                {
                    DesPanel panel = new DesPanel();
                    BuildChildren(panel, control, isVirtual);
                    desChild = panel;
                }
                else if (type == typeof(FlowLayoutPanel))
                {
                    DesFlowLayoutPanel panel2 = new DesFlowLayoutPanel();
                    BuildChildren(panel2, control, isVirtual);
                    desChild = panel2;
                }
                else if (type == typeof(TableLayoutPanel))
                {
                    DesTableLayoutPanel panel3 = new DesTableLayoutPanel();
                    BuildChildren(panel3, control, isVirtual);
                    desChild = panel3;
                }
                else if (type == typeof(CTabControl))
                {
                    CTabControl tabControl = control as CTabControl;
                    DesTabControl desTabControl = new DesTabControl();
                    desTabControl.DisplayIndex = desTabControl.SelectedIndex = tabControl.SelectedIndex;
                    foreach (TabPage page in tabControl.TabPages)
                    {
                        DesTabPage target = new DesTabPage();
                        ExtendDesControl(target, page, isVirtual);
                        BuildChildren(target, page, isVirtual);
                        target.Parent = desTabControl;
                        desTabControl.Pages.Add(target);
                    }
                    desChild = desTabControl;
                }
                else if (type.GetInterface("IKey") != null)
                {
                    desChild = new DesKeyButton();
                }
                else if (type.BaseType == typeof(CDetailBaseForm))
                {
                    CDetailBaseForm form = control as CDetailBaseForm;
                    DesDetailBaseForm form2 = new DesDetailBaseForm();
                    BuildChildren(form2, form.MainContainer, isVirtual);
                    desChild = form2;
                }
                if (desChild == null)
                {
                    throw new NullReferenceException("Priratec.Design Error Message: " + control.GetType().Name + " Don't Match Any Class At Design Module.");
                }
                ExtendDesControl(desChild, control, isVirtual);
                desChild.Parent = desContainer;
                desContainer.Controls.Add(desChild);
            }
        }

        public static DesContainerControl ConvertFromDataGrid(CDataGrid grid)
        {
            return ConvertFromDataGrid(grid, false);
        }

        public static DesContainerControl ConvertFromDataGrid(CDataGrid grid, bool isVirtual)
        {
            Point location = new Point(0, 0);
            Size parentSize = new Size(grid.Width, grid.Height);
            DesContainerControl target = new DesUserControl();
            target.Top = 0;
            target.Left = 0;
            target.Width = grid.Width;
            target.Height = grid.Height;
            target.Initialize(location, parentSize);
            DesDataGrid desControl = new DesDataGrid();
            desControl.Name = grid.Name;
            desControl.Dock = grid.Dock;
            desControl.Enabled = grid.Enabled;
            desControl.Visible = grid.Visible;
            desControl.Text = grid.Text;
            desControl.SortFields = grid.SortFields;
            desControl.DataMember = grid.DataMember;
            desControl.Initialize(location, parentSize);
            BuildGridColumns(desControl, grid, isVirtual);
            desControl.Parent = target;
            target.Controls.Add(desControl);
            return target;
        }

        public static DesContainerControl ConvertFromDocument(XmlDocument document)
        {
            return DesXmlManagement.ConvertFromDocument(document);
        }

        public static DesContainerControl ConvertFromWindows(Control container)
        {
            return ConvertFromWindows(container, false);
        }

        public static DesContainerControl ConvertFromWindows(Control container, bool isVirtual)
        {
            DesContainerControl desControl = null;
            if (container is CContainer)
            {
                desControl = new DesUserControl();
            }
            else if (container is Panel && !(container is CPanel) && !(container is TableLayoutPanel) && !(container is FlowLayoutPanel))
            {
                desControl = new DesFlowUserControl();
            }
            else if (container is CForm)
            {
                desControl = new DesForm();
            }
            else if (container is CPanel)
            {
                desControl = new DesPanel();
            }
            else if (container is CGroupBox)
            {
                desControl = new DesGroupBox();
            }
            else if (container is TableLayoutPanel)
            {
                desControl = new DesTableLayoutPanel();
            }
            else if (container is FlowLayoutPanel)
            {
                desControl = new DesFlowLayoutPanel();
            }
            ExtendDesControl(desControl, container, isVirtual);
            BuildChildren(desControl, container, isVirtual);
            return desControl;
        }

        private static void SetDataBinding(DesControl desControl, Control container)
        {
            Control c = RecurseControls(container, desControl.Name);
            if (c == null)
            {
                return;
            }
            ExtendControl(c, desControl);
            if (desControl is DesComboBox && c is CComboBox)
            {
                DesComboBox box = desControl as DesComboBox;
                CComboBox box2 = c as CComboBox;
                box2.DataMember = box.DataMember;
                box2.DisplayMember = box.DisplayMember;
                box2.ValueMember = box.ValueMember;
                if (string.IsNullOrEmpty(box2.DataMember))
                {
                    box2.SelectedIndex = box.SelectedIndex;
                }
            }
            else if (desControl is DesRadioButton && c is CRadioButton)
            {
                CRadioButton button = c as CRadioButton;
                button.Checked = (desControl as DesRadioButton).Checked;
            }
            else if (desControl is DesNumericUpDown && c is CNumericUpDown)
            {
                CNumericUpDown down = c as CNumericUpDown;
                DesNumericUpDown down2 = desControl as DesNumericUpDown;
                down.DataMember = down2.DataMember;
                if (string.IsNullOrEmpty(down2.DataMember))
                {
                    down.Value = down2.Value;
                }
            }
            else if (desControl is DesDateTimePicker && c is CDateTimePicker)
            {
                CDateTimePicker picker = c as CDateTimePicker;
                DesDateTimePicker picker2 = desControl as DesDateTimePicker;
                picker.DataMember = picker2.DataMember;
                if (string.IsNullOrEmpty(picker2.DataMember))
                {
                    picker.Value = picker2.Value;
                }
                picker.CustomFormat = (picker2.CustomFormat == DesDateTimePicker.CustomFormats.DateTimeFormat) ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd";
            }
            else if (desControl is DesDateTimeTextBox && c is CDateTimeTextBox)
            {
                CDateTimeTextBox box3 = c as CDateTimeTextBox;
                DesDateTimeTextBox box4 = desControl as DesDateTimeTextBox;
                box3.DataMember = box4.DataMember;
                if (string.IsNullOrEmpty(box4.DataMember))
                {
                    box3.Value = box4.Value;
                }
            }
            else if (desControl is DesLabel && c is CLabel)
            {
                CLabel label = c as CLabel;
                DesLabel label2 = desControl as DesLabel;
                label.DataMember = label2.DataMember;
            }
            else if (desControl is DesTextBox4Button && c is CTextBox4Button)
            {
                CTextBox4Button button = c as CTextBox4Button;
                DesTextBox4Button button2 = desControl as DesTextBox4Button;
                button.DataMember = button2.DataMember;
            }
            else if (desControl is DesTextBox && c is CTextBox)
            {
                CTextBox box5 = c as CTextBox;
                DesTextBox box6 = desControl as DesTextBox;
                box5.DataMember = box6.DataMember;
            }
            else if (desControl is DesCheckBox && c is CCheckBox)
            {
                CCheckBox box7 = c as CCheckBox;
                DesCheckBox box8 = desControl as DesCheckBox;
                box7.DataMember = box8.DataMember;
                if (string.IsNullOrEmpty(box8.DataMember))
                {
                    box7.Checked = box8.Checked;
                }
            }
            else if (desControl is DesCheckedListBox && c is CCheckedListBox)
            {
                CCheckedListBox box9 = c as CCheckedListBox;
                DesCheckedListBox box10 = desControl as DesCheckedListBox;
                box9.DataMember = box10.DataMember;
                box9.DisplayField = box10.DisplayField;
                box9.ValueField = box10.ValueField;
            }
            else if (desControl is DesDataGrid && c is CDataGrid)
            {
                CDataGrid dBDataGrid = c as CDataGrid;
                DesDataGrid grid2 = desControl as DesDataGrid;
                dBDataGrid.AfterRefresh -= new EventHandler(DesManagement_AfterRefresh);
                dBDataGrid.DataMember = grid2.DataMember;
                ApplyGridColumns(grid2, dBDataGrid);
                dBDataGrid.ExtendedValue = grid2;
                dBDataGrid.AfterRefresh += new EventHandler(DesManagement_AfterRefresh);
            }
            else if (desControl is DesImage && c is CPictureBox)
            {
                CPictureBox box13 = c as CPictureBox;
                DesImage image2 = desControl as DesImage;
                box13.DataMember = image2.DataMember;
            }
            else if ((!(desControl is DesSplitter) || !(c is CSplitter)) && ((!(desControl is DesButton) || (!(c is CButtonXP) && !(c is CButton))) && ((desControl is DesTreeView) && (c is CTreeView))))
            {
                CTreeView view = c as CTreeView;
                DesTreeView view2 = desControl as DesTreeView;
                view.DataMember = view2.DataMember;
                view.DisplayField = view2.DisplayField;
                view.DisplayFormat = view2.DisplayFormat;
                view.PKField = view2.PKField;
                view.RelationField = view2.RelationField;
            }
            else if ((desControl is DesListView) && (c is CListView))
            {
                CListView view3 = c as CListView;
                DesListView view4 = desControl as DesListView;
                view3.DataMember = view4.DataMember;
                view3.DisplayFields = view4.DisplayFields;
                view3.HideFields = view4.HideFields;
            }
            else if ((desControl is DesGroupBox) && (c is CGroupBox))
            {
                foreach (DesControl child in (desControl as DesGroupBox).Controls)
                {
                    SetDataBinding(child, container);
                }
            }
            else if ((desControl is DesPanel) && (c is CPanel))
            {
                foreach (DesControl child in (desControl as DesPanel).Controls)
                {
                    SetDataBinding(child, container);
                }
            }
            else if ((desControl is DesFlowLayoutPanel) && (c is FlowLayoutPanel))
            {
                foreach (DesControl child in (desControl as DesFlowLayoutPanel).Controls)
                {
                    SetDataBinding(child, container);
                }
            }
            else if ((desControl is DesTableLayoutPanel) && (c is TableLayoutPanel))
            {
                foreach (DesControl child in (desControl as DesTableLayoutPanel).Controls)
                {
                    SetDataBinding(child, container);
                }
            }
            else if ((desControl is DesDetailBaseForm) && (c is CDetailBaseForm))
            {
                foreach (DesControl child in (desControl as DesDetailBaseForm).Controls)
                {
                    SetDataBinding(child, container);
                }
            }
            else if ((desControl is DesTabControl) && (c is CTabControl))
            {
                CTabControl tabControl = c as CTabControl;
                DesTabControl desTabControl = desControl as DesTabControl;
                tabControl.SelectedIndex = desTabControl.SelectedIndex;
                foreach (DesTabPage page in desTabControl.Pages)
                {
                    c = RecurseControls(container, page.Name);
                    if (c != null)
                    {
                        ExtendControl(c, page);
                    }
                    foreach (DesControl child in page.Controls)
                    {
                        SetDataBinding(child, container);
                    }
                }
            }
        }

        private static void ExtendControl(Control control, DesControl desControl)
        {
            control.Width = desControl.Width;
            control.Height = desControl.Height;
            if (!(desControl is DesDetailBaseForm))
            {
                control.Top = desControl.Top;
                control.Left = desControl.Left;
                control.Visible = desControl.Visible;
                control.Enabled = desControl.Enabled;
            }
            if (desControl is DesTextBox || desControl is DesDateTimePicker || desControl is DesComboBox)
            {
                IDesBindingControl binding = (IDesBindingControl)desControl;
                if (string.IsNullOrEmpty(binding.DataMember))
                {
                    control.Text = desControl.Text;
                }
            }
            else
            {
                control.Text = desControl.Text;
            }
        }

        private static void ExtendDesControl(DesControl desControl, Control control, bool isVirtual)
        {
            desControl.Name = control.Name;
            desControl.Enabled = control.Enabled;
            desControl.Dock = control.Dock;
            desControl.Virtual = isVirtual;
            if (!IsInTabPage(control))
            {
                desControl.Visible = control.Visible;
            }
            Point location = control.Location;
            Size size = new Size(control.Width, control.Height);
            desControl.Initialize(location, size);
            if (desControl is DesTextBox || desControl is DesDateTimePicker || desControl is DesComboBox)
            {
                IDesBindingControl binding = (IDesBindingControl)desControl;
                if (string.IsNullOrEmpty(binding.DataMember))
                {
                    desControl.Text = control.Text;
                }
            }
            else
            {
                desControl.Text = control.Text;
            }
        }

        private static bool IsInTabPage(Control control)
        {
            bool result = false;
            if (!(control is CContainer) && !(control is CForm))
            {
                if (control is TabPage)
                {
                    result = true;
                }
                else if (control.Parent != null)
                {
                    result = IsInTabPage(control.Parent);
                }
            }
            return result;
        }

        public static void RebuildControls(Control container, DesContainerControl desContainer)
        {
            RebuildContainer(container, desContainer);
        }

        public static void RebuildDataGrid(CDataGrid grid, DesContainerControl desContainer)
        {
            grid.AfterRefresh -= new EventHandler(DesManagement_AfterRefresh);
            if (desContainer != null)
            {
                DesDataGrid desControl = (DesDataGrid) desContainer.Controls[0];
                ApplyGridColumns(desControl, grid);
                grid.ExtendedValue = desControl;
                grid.SortFields = desControl.SortFields;
                grid.AfterRefresh += new EventHandler(DesManagement_AfterRefresh);
            }
            else
            {
                grid.ExtendedValue = null;
            }
        }

        private static void DesManagement_AfterRefresh(object sender, EventArgs e)
        {
            CDataGrid grid = sender as CDataGrid;
            if (grid.InitWidth)
            {
                DesDataGrid desGrid = grid.ExtendedValue as DesDataGrid;
                ApplyGridColumns(desGrid, grid);
            }
        }

        private static void BuildGridColumns(DesDataGrid desGrid, CDataGrid grid, bool isVirtual)
        {
            DesGridColumn column = null;
            foreach (CColumnStyleInfo info in grid.ColumnStylesInfo)
            {
                if (info.IsValid)
                {
                    switch (info.StyleType)
                    {
                        case EColumnStyleType.系統布林:
                            column = new DesGridBoolColumn();
                            break;

                        case EColumnStyleType.複選盒:
                            column = new DesGridComboColumn();
                            break;

                        case EColumnStyleType.日期時間選取器:
                            column = new DesGridDateTimeColumn();
                            break;

                        case EColumnStyleType.日期時間文字方塊:
                            column = new DesGridDateTimeTextBoxColumn();
                            break;

                        case EColumnStyleType.文字方塊With按鈕:
                            column = new DesGridTextBox4ButtonColumn();
                            break;

                        case EColumnStyleType.警示燈:
                            column = new DesGridWarnSignColumn();
                            break;

                        default:
                            column = new DesGridTextBoxColumn();
                            break;
                    }
                    if (column == null)
                    {
                        throw new NullReferenceException("Priratec.Design Error Message: " + info.StyleType.GetType().Name + " Don't Match Any Class At Design Module.");
                    }
                    column.ParentGrid = desGrid;
                    FillColumn(column, info, isVirtual);
                    desGrid.Columns.Add(column);
                }
            }
        }

        private static void ApplyGridColumns(DesDataGrid desGrid, CDataGrid grid)
        {
            if ((grid.ColumnStylesInfo.Count > 0) && (desGrid != null))
            {
                StringBuilder displayFields = new StringBuilder();
                StringBuilder oldFrozenColumns = new StringBuilder();
                StringBuilder newFrozenColumns = new StringBuilder();
                foreach (DesGridColumn column in desGrid.Columns)
                {
                    CColumnStyleInfo info = grid.ColumnStylesInfo[column.ColumnName];
                    if ((info != null) && (info.ColumnStyle != null))
                    {
                        if (column.Frozen)
                        {
                            if (newFrozenColumns.Length > 0)
                            {
                                newFrozenColumns.Append("\n");
                            }
                            newFrozenColumns.Append(column.ColumnName);
                        }
                        if (info.ColumnStyle.Frozen)
                        {
                            if (oldFrozenColumns.Length > 0)
                            {
                                oldFrozenColumns.Append("\n");
                            }
                            oldFrozenColumns.Append(info.ColumnName);
                        }
                        if ((info.ColumnState != EColumnState.未啟用) && (info.ColumnState != EColumnState.離開))
                        {
                            ApplyColumn(info, column);
                            if (column.Visible && column.Enabled)
                            {
                                if (displayFields.Length > 0)
                                {
                                    displayFields.Append("\n");
                                }
                                displayFields.Append(column.ColumnName);
                            }
                        }
                    }
                }
                if (!grid.DisplayFields.Equals(displayFields.ToString()))
                {
                    grid.DisplayFields = displayFields.ToString();
                    grid.RefreshDBGridColumnInfo();
                }
                else
                {
                    grid.RefreshDBGridColumn();
                }
                if (!newFrozenColumns.ToString().Equals(oldFrozenColumns.ToString()) || (newFrozenColumns.Length > 0))
                {
                    grid.RefreshDBGridFrozen();
                }
            }
        }

        private static void RebuildContainer(Control container, DesContainerControl desContainer)
        {
            SetDataBinding(desContainer, container);
            foreach (DesControl control in desContainer.Controls)
            {
                SetDataBinding(control, container);
            }
        }

        private static Control RecurseControls(Control parent, string name)
        {
            Control control = null;
            if (parent.Name.Equals(name))
            {
                control = parent;
            }
            else if (parent.Controls.Count > 0)
            {
                foreach (Control child in parent.Controls)
                {
                    control = RecurseControls(child, name);
                    if (control != null)
                    {
                        break;
                    }
                }
            }
            return control;
        }

        private static void FillColumn(DesGridColumn column, CColumnStyleInfo info, bool isVirtual)
        {
            column.ColumnName = info.ColumnName;
            column.HeaderText = info.HeaderText;
            column.Virtual = isVirtual;
            column.Width = (info.ColumnStyle != null) ? info.ColumnStyle.Width : info.Width;
            column.Frozen = (info.ColumnStyle != null) ? info.ColumnStyle.Frozen : false;
            column.Visible = info.ColumnState == EColumnState.啟用;
            column.Enabled = (info.IsValid && (info.ColumnState != EColumnState.未啟用)) && (info.ColumnState != EColumnState.離開);
        }

        private static void ApplyColumn(CColumnStyleInfo info, DesGridColumn column)
        {
            info.ColumnStyle.MappingName = column.ColumnName;
            info.DefaultWidth = column.Width;
            info.ColumnStyle.Frozen = column.Frozen;
            if (column.Enabled)
            {
                info.ColumnStyle.Width = column.Visible ? column.Width : 0;
                info.ColumnState = column.Visible ? EColumnState.啟用 : EColumnState.隱藏;
            }
            else
            {
                info.ColumnStyle.Width = 0;
                info.ColumnState = column.Visible ? EColumnState.未啟用 : EColumnState.離開;
            }
        }
    }
}
