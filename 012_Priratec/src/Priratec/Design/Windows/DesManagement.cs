/*
 * Converts a live Windows Forms control tree into a parallel tree of Des* design objects, and
 * pushes edited design values back onto the live controls. ConvertFromWindows and
 * ConvertFromDataGrid pick a Des* root, then BuildChildren maps each child control to a matching
 * Des* type, copies geometry, text and binding fields, recurses into containers and tab pages, and
 * turns grid column metadata into DesGridColumn objects. RebuildControls and RebuildDataGrid go
 * the other way: SetDataBinding finds each live control by name anywhere under the root and writes
 * the design values into it, and ApplyGridColumns rewrites grid column styles. A rebuilt grid
 * keeps its DesDataGrid in ExtendedValue, and a static AfterRefresh handler re-applies it later.
 * XML documents are handed to DesXmlManagement.
 */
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

    /// <summary>
    /// Holds no state of its own; the only state it leaves behind is each rebuilt grid's
    /// ExtendedValue and its AfterRefresh subscription.
    /// </summary>
    public static class DesManagement
    {
        /// <summary>
        /// Creates one Des* object for each direct child of container and adds it to desContainer
        /// with Parent set. Children are visited top to bottom, then left to right. Container-like
        /// children are filled by recursive calls before they are attached. An unmapped control
        /// type aborts the whole conversion.
        /// </summary>
        private static void BuildChildren(DesContainerControl desContainer, Control container, bool isVirtual)
        {
            // The sort key is the zero-padded four-digit Top, then Left, then the child index. For
            // example, a child at Top 12 and Left 340 with index 3 gives "001203400003". String
            // order is then row order, and the index keeps keys unique, so two children at the
            // same spot don't make SortedList.Add throw.
            SortedList sorted = new SortedList();
            for (int i = 0; i < container.Controls.Count; i++)
            {
                string key = string.Format("{0:D4}{1:D4}{2:D4}", container.Controls[i].Top, container.Controls[i].Left, i);
                sorted.Add(key, container.Controls[i]);
            }
            foreach (DictionaryEntry entry in sorted)
            {
                Control control = entry.Value as Control;
                // The branches compare exact runtime types, so a subclass of CTextBox does not
                // fall into the CTextBox branch. Only the IKey and CDetailBaseForm branches below
                // accept types that are not exact matches.
                Type type = control.GetType();
                DesControl desChild = null;
                if (type == typeof(CComboBox))
                {
                    CComboBox comboBox = control as CComboBox;
                    DesComboBox desComboBox = new DesComboBox();
                    desComboBox.DataMember = comboBox.DataMember;
                    desComboBox.SelectedIndex = comboBox.SelectedIndex;
                    desComboBox.DisplayMember = comboBox.DisplayMember;
                    desComboBox.ValueMember = comboBox.ValueMember;
                    desChild = desComboBox;
                }
                else if (type == typeof(CRadioButton))
                {
                    CRadioButton button = control as CRadioButton;
                    DesRadioButton desButton = new DesRadioButton();
                    desButton.Checked = button.Checked;
                    desChild = desButton;
                }
                else if (type == typeof(CNumericUpDown))
                {
                    CNumericUpDown upDown = control as CNumericUpDown;
                    DesNumericUpDown desUpDown = new DesNumericUpDown();
                    desUpDown.DataMember = upDown.DataMember;
                    desUpDown.Value = upDown.Value;
                    desChild = desUpDown;
                }
                else if (type == typeof(CDateTimePicker))
                {
                    CDateTimePicker picker = control as CDateTimePicker;
                    DesDateTimePicker desPicker = new DesDateTimePicker();
                    desPicker.DataMember = picker.DataMember;
                    // Only the exact format "yyyy-MM-dd HH:mm:ss" maps to DateTimeFormat. Any
                    // other custom format, including null, becomes DateFormat, and on the way back
                    // SetDataBinding writes "yyyy-MM-dd" for it.
                    desPicker.CustomFormat = (picker.CustomFormat == "yyyy-MM-dd HH:mm:ss") ? DesDateTimePicker.CustomFormats.DateTimeFormat : DesDateTimePicker.CustomFormats.DateFormat;
                    desChild = desPicker;
                }
                else if (type == typeof(CDateTimeTextBox))
                {
                    CDateTimeTextBox dateTimeBox = control as CDateTimeTextBox;
                    DesDateTimeTextBox desDateTimeBox = new DesDateTimeTextBox();
                    desDateTimeBox.DataMember = dateTimeBox.DataMember;
                    desChild = desDateTimeBox;
                }
                else if (type == typeof(CLabel))
                {
                    CLabel label = control as CLabel;
                    DesLabel desLabel = new DesLabel();
                    desLabel.DataMember = label.DataMember;
                    desChild = desLabel;
                }
                else if (type == typeof(CTextBox4Button))
                {
                    CTextBox4Button button = control as CTextBox4Button;
                    DesTextBox4Button desButton = new DesTextBox4Button();
                    desButton.DataMember = button.DataMember;
                    desChild = desButton;
                }
                else if (type == typeof(CTextBox))
                {
                    CTextBox textBox = control as CTextBox;
                    DesTextBox desTextBox = new DesTextBox();
                    desTextBox.DataMember = textBox.DataMember;
                    desChild = desTextBox;
                }
                else if (type == typeof(CCheckBox))
                {
                    CCheckBox checkBox = control as CCheckBox;
                    DesCheckBox desCheckBox = new DesCheckBox();
                    desCheckBox.DataMember = checkBox.DataMember;
                    desCheckBox.Checked = checkBox.Checked;
                    desChild = desCheckBox;
                }
                else if (type == typeof(CCheckedListBox))
                {
                    CCheckedListBox listBox = control as CCheckedListBox;
                    DesCheckedListBox desListBox = new DesCheckedListBox();
                    desListBox.DataMember = listBox.DataMember;
                    desListBox.DisplayField = listBox.DisplayField;
                    desListBox.ValueField = listBox.ValueField;
                    desChild = desListBox;
                }
                else if (type == typeof(CDataGrid))
                {
                    CDataGrid grid = control as CDataGrid;
                    DesDataGrid desControl = new DesDataGrid();
                    desControl.DataMember = grid.DataMember;
                    // An empty ColumnStylesInfo is filled on the live grid first, so that
                    // BuildGridColumns has entries to convert. This changes the source grid as a
                    // side effect.
                    if (grid.ColumnStylesInfo.Count == 0)
                    {
                        grid.InitializeColumnStylesInfo();
                    }
                    BuildGridColumns(desControl, grid, isVirtual);
                    desChild = desControl;
                }
                else if (type == typeof(CPictureBox))
                {
                    CPictureBox pictureBox = control as CPictureBox;
                    DesImage image = new DesImage();
                    image.DataMember = pictureBox.DataMember;
                    desChild = image;
                }
                else if (type == typeof(CAuditPicture))
                {
                    CAuditPicture picture = control as CAuditPicture;
                    DesAuditPicture desPicture = new DesAuditPicture();
                    desPicture.DataMember = picture.DataMember;
                    desChild = desPicture;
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
                    CTreeView treeView = control as CTreeView;
                    DesTreeView desTreeView = new DesTreeView();
                    desTreeView.DataMember = treeView.DataMember;
                    desTreeView.DisplayFormat = treeView.DisplayFormat;
                    desTreeView.DisplayField = treeView.DisplayField;
                    desTreeView.PKField = treeView.PKField;
                    desTreeView.RelationField = treeView.RelationField;
                    desChild = desTreeView;
                }
                else if (type == typeof(CListView))
                {
                    CListView listView = control as CListView;
                    DesListView desListView = new DesListView();
                    desListView.DataMember = listView.DataMember;
                    desListView.DisplayFields = listView.DisplayFields;
                    desListView.HideFields = listView.HideFields;
                    desChild = desListView;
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
                    DesFlowLayoutPanel flowPanel = new DesFlowLayoutPanel();
                    BuildChildren(flowPanel, control, isVirtual);
                    desChild = flowPanel;
                }
                else if (type == typeof(TableLayoutPanel))
                {
                    DesTableLayoutPanel tablePanel = new DesTableLayoutPanel();
                    BuildChildren(tablePanel, control, isVirtual);
                    desChild = tablePanel;
                }
                else if (type == typeof(CTabControl))
                {
                    CTabControl tabControl = control as CTabControl;
                    DesTabControl desTabControl = new DesTabControl();
                    // Both DisplayIndex and SelectedIndex come from the live control's
                    // SelectedIndex.
                    desTabControl.DisplayIndex = desTabControl.SelectedIndex = tabControl.SelectedIndex;
                    foreach (TabPage page in tabControl.TabPages)
                    {
                        DesTabPage target = new DesTabPage();
                        // Pages go into Pages rather than Controls, so they miss the common step
                        // after the if-chain and are extended here. They get their own children
                        // before being linked to the tab control.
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
                    DesDetailBaseForm desForm = new DesDetailBaseForm();
                    BuildChildren(desForm, form.MainContainer, isVirtual);
                    desChild = desForm;
                }
                // A control with no matching branch throws, with its type name in the message.
                // Nothing built so far is returned to the caller.
                if (desChild == null)
                {
                    throw new NullReferenceException("Priratec.Design Error Message: " + control.GetType().Name + " Don't Match Any Class At Design Module.");
                }
                // This runs after the type-specific branch has set DataMember, so ExtendDesControl
                // can see the binding and skip copying live text into bound text boxes, pickers
                // and combo boxes.
                ExtendDesControl(desChild, control, isVirtual);
                desChild.Parent = desContainer;
                desContainer.Controls.Add(desChild);
            }
        }

        /// <summary>
        /// Non-virtual form of the conversion below.
        /// </summary>
        public static DesContainerControl ConvertFromDataGrid(CDataGrid grid)
        {
            return ConvertFromDataGrid(grid, false);
        }

        /// <summary>
        /// Wraps a single grid in a DesUserControl that has the grid's size and sits at the origin,
        /// with the DesDataGrid as its only child. RebuildDataGrid reads Controls[0] back from this
        /// shape. Unlike BuildChildren, this path does not initialize an empty ColumnStylesInfo, so
        /// such a grid yields no columns.
        /// </summary>
        public static DesContainerControl ConvertFromDataGrid(CDataGrid grid, bool isVirtual)
        {
            // The wrapper and the grid are both initialized at (0,0) with the grid's size, so the
            // grid fills the wrapper.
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

        /// <summary>
        /// XML input is converted by DesXmlManagement; nothing here takes part.
        /// </summary>
        public static DesContainerControl ConvertFromDocument(XmlDocument document)
        {
            return DesXmlManagement.ConvertFromDocument(document);
        }

        /// <summary>
        /// Non-virtual form of the conversion below.
        /// </summary>
        public static DesContainerControl ConvertFromWindows(Control container)
        {
            return ConvertFromWindows(container, false);
        }

        /// <summary>
        /// The root type is chosen with "is" checks, so the order matters. A CContainer wins first.
        /// A plain Panel becomes DesFlowUserControl only if it is none of CPanel, TableLayoutPanel
        /// or FlowLayoutPanel, and those three fall through to their own branches below.
        /// </summary>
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
            // The root copies its own name, geometry and text before its children are built.
            ExtendDesControl(desControl, container, isVirtual);
            BuildChildren(desControl, container, isVirtual);
            return desControl;
        }

        /// <summary>
        /// Finds the live control whose Name equals the design object's Name, searching depth-first
        /// from the root container. It copies geometry and text, then the binding fields for
        /// matching type pairs. A name with no live match is skipped silently. Nested containers
        /// recurse with the same root, so names must be unique across the whole tree, not just
        /// among siblings.
        /// </summary>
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
                DesComboBox desComboBox = desControl as DesComboBox;
                CComboBox comboBox = c as CComboBox;
                comboBox.DataMember = desComboBox.DataMember;
                comboBox.DisplayMember = desComboBox.DisplayMember;
                comboBox.ValueMember = desComboBox.ValueMember;
                // SelectedIndex is restored only when the combo box is unbound; a bound combo box
                // takes its position from its data.
                if (string.IsNullOrEmpty(comboBox.DataMember))
                {
                    comboBox.SelectedIndex = desComboBox.SelectedIndex;
                }
            }
            else if (desControl is DesRadioButton && c is CRadioButton)
            {
                CRadioButton button = c as CRadioButton;
                button.Checked = (desControl as DesRadioButton).Checked;
            }
            else if (desControl is DesNumericUpDown && c is CNumericUpDown)
            {
                CNumericUpDown upDown = c as CNumericUpDown;
                DesNumericUpDown desUpDown = desControl as DesNumericUpDown;
                upDown.DataMember = desUpDown.DataMember;
                // As with the other unbound controls, a static Value is written only when there is
                // no DataMember, so design-time values never override bound data.
                if (string.IsNullOrEmpty(desUpDown.DataMember))
                {
                    upDown.Value = desUpDown.Value;
                }
            }
            else if (desControl is DesDateTimePicker && c is CDateTimePicker)
            {
                CDateTimePicker picker = c as CDateTimePicker;
                DesDateTimePicker desPicker = desControl as DesDateTimePicker;
                picker.DataMember = desPicker.DataMember;
                if (string.IsNullOrEmpty(desPicker.DataMember))
                {
                    picker.Value = desPicker.Value;
                }
                // This is the reverse of the BuildChildren mapping: DateTimeFormat becomes
                // "yyyy-MM-dd HH:mm:ss" and every other value becomes "yyyy-MM-dd".
                picker.CustomFormat = (desPicker.CustomFormat == DesDateTimePicker.CustomFormats.DateTimeFormat) ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd";
            }
            else if (desControl is DesDateTimeTextBox && c is CDateTimeTextBox)
            {
                CDateTimeTextBox dateTimeBox = c as CDateTimeTextBox;
                DesDateTimeTextBox desDateTimeBox = desControl as DesDateTimeTextBox;
                dateTimeBox.DataMember = desDateTimeBox.DataMember;
                if (string.IsNullOrEmpty(desDateTimeBox.DataMember))
                {
                    dateTimeBox.Value = desDateTimeBox.Value;
                }
            }
            else if (desControl is DesLabel && c is CLabel)
            {
                CLabel label = c as CLabel;
                DesLabel desLabel = desControl as DesLabel;
                label.DataMember = desLabel.DataMember;
            }
            else if (desControl is DesTextBox4Button && c is CTextBox4Button)
            {
                CTextBox4Button button = c as CTextBox4Button;
                DesTextBox4Button desButton = desControl as DesTextBox4Button;
                button.DataMember = desButton.DataMember;
            }
            else if (desControl is DesTextBox && c is CTextBox)
            {
                CTextBox textBox = c as CTextBox;
                DesTextBox desTextBox = desControl as DesTextBox;
                textBox.DataMember = desTextBox.DataMember;
            }
            else if (desControl is DesCheckBox && c is CCheckBox)
            {
                CCheckBox checkBox = c as CCheckBox;
                DesCheckBox desCheckBox = desControl as DesCheckBox;
                checkBox.DataMember = desCheckBox.DataMember;
                if (string.IsNullOrEmpty(desCheckBox.DataMember))
                {
                    checkBox.Checked = desCheckBox.Checked;
                }
            }
            else if (desControl is DesCheckedListBox && c is CCheckedListBox)
            {
                CCheckedListBox listBox = c as CCheckedListBox;
                DesCheckedListBox desListBox = desControl as DesCheckedListBox;
                listBox.DataMember = desListBox.DataMember;
                listBox.DisplayField = desListBox.DisplayField;
                listBox.ValueField = desListBox.ValueField;
            }
            else if (desControl is DesDataGrid && c is CDataGrid)
            {
                CDataGrid grid = c as CDataGrid;
                DesDataGrid desGrid = desControl as DesDataGrid;
                // Detaching before attaching leaves this static handler subscribed once, however
                // often the grid is rebuilt. While ApplyGridColumns runs, the handler is detached,
                // so any AfterRefresh raised during it does not re-enter. ExtendedValue must hold
                // the DesGridCol owner before the handler fires.
                grid.AfterRefresh -= new EventHandler(DesManagement_AfterRefresh);
                grid.DataMember = desGrid.DataMember;
                ApplyGridColumns(desGrid, grid);
                grid.ExtendedValue = desGrid;
                grid.AfterRefresh += new EventHandler(DesManagement_AfterRefresh);
            }
            else if (desControl is DesImage && c is CPictureBox)
            {
                CPictureBox pictureBox = c as CPictureBox;
                DesImage desImage = desControl as DesImage;
                pictureBox.DataMember = desImage.DataMember;
            }
            else if ((!(desControl is DesSplitter) || !(c is CSplitter)) && ((!(desControl is DesButton) || (!(c is CButtonXP) && !(c is CButton))) && ((desControl is DesTreeView) && (c is CTreeView))))
            {
                CTreeView treeView = c as CTreeView;
                DesTreeView desTreeView = desControl as DesTreeView;
                treeView.DataMember = desTreeView.DataMember;
                treeView.DisplayField = desTreeView.DisplayField;
                treeView.DisplayFormat = desTreeView.DisplayFormat;
                treeView.PKField = desTreeView.PKField;
                treeView.RelationField = desTreeView.RelationField;
            }
            else if ((desControl is DesListView) && (c is CListView))
            {
                CListView listView = c as CListView;
                DesListView desListView = desControl as DesListView;
                listView.DataMember = desListView.DataMember;
                listView.DisplayFields = desListView.DisplayFields;
                listView.HideFields = desListView.HideFields;
            }
            else if ((desControl is DesGroupBox) && (c is CGroupBox))
            {
                // Children are searched from the root container rather than from c. A name is
                // therefore resolved the same way wherever the child sits.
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
                // Each page is matched by name and given the design geometry and text. Its
                // children are then bound one by one; the pages themselves do not go through
                // SetDataBinding.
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

        /// <summary>
        /// Copies design geometry and text onto a live control. Size is always copied. Position,
        /// Visible and Enabled are left alone for a DesDetailBaseForm. For text boxes, pickers and
        /// combo boxes, Text is copied only when they are unbound, because a binding supplies their
        /// displayed text. These three types are cast to IDesBindingControl.
        /// </summary>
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

        /// <summary>
        /// Copies name, Enabled, Dock, location, size and text from a live control, and stamps the
        /// Virtual flag. Initialize receives the live Location and size. Text follows the same
        /// unbound-only rule as ExtendControl, reading the DataMember already set on the design
        /// object.
        /// </summary>
        private static void ExtendDesControl(DesControl desControl, Control control, bool isVirtual)
        {
            desControl.Name = control.Name;
            desControl.Enabled = control.Enabled;
            desControl.Dock = control.Dock;
            desControl.Virtual = isVirtual;
            // Control.Visible reports false when any ancestor is hidden, as an unselected TabPage
            // is. Inside a tab page the design object therefore keeps the Visible value it started
            // with.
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

        /// <summary>
        /// Climbs Parent links and returns true at the first TabPage. It stops with false at a
        /// CContainer or CForm, or when the chain ends. For example, a text box in a CPanel on a
        /// TabPage gives true, and a TabPage itself also gives true.
        /// </summary>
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

        /// <summary>
        /// Always detaches the handler first. A null desContainer clears ExtendedValue and leaves
        /// the handler off, so later refreshes change nothing. Otherwise Controls[0] must be the
        /// DesDataGrid that ConvertFromDataGrid produces; the cast throws for any other shape.
        /// </summary>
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

        /// <summary>
        /// Re-applies the stored design columns after a refresh, but only when the grid's InitWidth
        /// is set. A null ExtendedValue is tolerated, because ApplyGridColumns ignores a null
        /// design grid.
        /// </summary>
        private static void DesManagement_AfterRefresh(object sender, EventArgs e)
        {
            CDataGrid grid = sender as CDataGrid;
            if (grid.InitWidth)
            {
                DesDataGrid desGrid = grid.ExtendedValue as DesDataGrid;
                ApplyGridColumns(desGrid, grid);
            }
        }

        /// <summary>
        /// Adds one design column for each valid entry in ColumnStylesInfo, in the same order, and
        /// skips invalid entries. The style type picks the column class, and any unlisted type gets
        /// a text-box column.
        /// </summary>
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

        /// <summary>
        /// Writes design columns back into the grid's column style info, looking each one up by
        /// ColumnName. Columns with no info or no ColumnStyle are skipped. Along the way it builds
        /// newline-separated name lists: the displayed columns, the frozen columns before the
        /// write, and the frozen columns after it. For example, A visible, B hidden and C visible
        /// and frozen give the display list "A\nC" and the new frozen list "C".
        /// </summary>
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
                        // The old frozen list is read before ApplyColumn overwrites
                        // ColumnStyle.Frozen. Moving this after that call would make the old and
                        // new lists always equal.
                        if (info.ColumnStyle.Frozen)
                        {
                            if (oldFrozenColumns.Length > 0)
                            {
                                oldFrozenColumns.Append("\n");
                            }
                            oldFrozenColumns.Append(info.ColumnName);
                        }
                        // A column whose live info is currently 未啟用 or 離開 is neither written back
                        // nor displayed, whatever the design column says.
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
                // A changed display list triggers the full RefreshDBGridColumnInfo; an unchanged
                // one needs only RefreshDBGridColumn.
                if (!grid.DisplayFields.Equals(displayFields.ToString()))
                {
                    grid.DisplayFields = displayFields.ToString();
                    grid.RefreshDBGridColumnInfo();
                }
                else
                {
                    grid.RefreshDBGridColumn();
                }
                // The frozen refresh is skipped only when both frozen lists are empty. Any
                // non-empty new list, or any difference between the lists, triggers it.
                if (!newFrozenColumns.ToString().Equals(oldFrozenColumns.ToString()) || (newFrozenColumns.Length > 0))
                {
                    grid.RefreshDBGridFrozen();
                }
            }
        }

        /// <summary>
        /// Binds the root design object first, then each top-level child. Deeper levels are reached
        /// through SetDataBinding's own recursion.
        /// </summary>
        private static void RebuildContainer(Control container, DesContainerControl desContainer)
        {
            SetDataBinding(desContainer, container);
            foreach (DesControl control in desContainer.Controls)
            {
                SetDataBinding(control, container);
            }
        }

        /// <summary>
        /// Pre-order depth-first search with case-sensitive string.Equals. The first match wins,
        /// and the result is null when no control in the tree has that name.
        /// </summary>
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

        /// <summary>
        /// Width and Frozen come from ColumnStyle when it exists; otherwise they come from the
        /// info's Width and false. Only state 啟用 gives Visible. Enabled needs IsValid and a state
        /// other than 未啟用 or 離開, so 隱藏 gives a hidden but enabled column.
        /// </summary>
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

        /// <summary>
        /// Requires a non-null ColumnStyle, which the caller checks. DefaultWidth keeps the design
        /// width even for hidden columns, while the style width becomes 0 unless the column is both
        /// enabled and visible. The state is set as follows: enabled and visible gives 啟用, enabled
        /// only gives 隱藏, visible only gives 未啟用, and neither gives 離開.
        /// </summary>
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
