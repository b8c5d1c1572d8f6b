/*
 * Rebuilds a tree of design-time controls from an XML document whose root element is DesDocument.
 * ConvertFromDocument creates the top container by reflection from the name of the root's first
 * child node. It then fills in that container's own attributes, then its data set if it has one,
 * then its children. The private convert overloads are chosen by the static type of their first
 * argument, and the container overload recurses through nested containers, tab pages and menu
 * items. An attribute read without a null check is required: when it is absent, reading .Value
 * throws a NullReferenceException.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Web;
using System.Drawing;
using Priratec.Design.Controls;
using Priratec.Design.Data;

namespace Priratec.Design.Xml
{
    /// <summary>
    /// Holds no state; every method is static, and the returned control tree is the only result.
    /// </summary>
    public static class DesXmlManagement
    {
        #region 公開方法(DS: Document -> Form)
        /// <summary>
        /// Returns null when the root element is not named exactly DesDocument (the comparison is
        /// case-sensitive) or has no child nodes. Otherwise it returns the container built from the
        /// first child node, with all of that node's descendants converted and attached.
        /// </summary>
        public static DesContainerControl ConvertFromDocument(XmlDocument document)
        {
            DesContainerControl control = null;
            XmlNode node = document.DocumentElement;

            if (node.Name.Equals("DesDocument"))
            {
                if (node.ChildNodes.Count > 0)
                {
                    // Only the first child node is converted. Any later siblings under the root
                    // are ignored.
                    XmlNode controlNode = node.ChildNodes[0];

                    // The type name is built straight from the element name. For example, an
                    // element named DesPanel gives "Priratec.Design.Controls.DesPanel".
                    string strClassFullName = "Priratec.Design.Controls."
                                            + controlNode.Name;

                    // Only the assembly that contains this code is searched. An unknown name makes
                    // GetType return null, and CreateInstance then throws an
                    // ArgumentNullException.
                    Type objType = Assembly.GetExecutingAssembly().GetType(strClassFullName);
                    // The new instance must derive from DesContainerControl, or the cast throws an
                    // InvalidCastException.
                    control = (DesContainerControl)Activator.CreateInstance(objType);

                    #region 處理DesControl屬性(外觀屬性, 預設值屬性)

                    // The cast selects the DesControl overload, which sets name, text, location,
                    // size and the other shared attributes before any children are added.
                    convert((DesControl)control, controlNode);

                    #endregion

                    #region 處理Custom DataSource資料庫

                    // The data set is read only when the root control implements
                    // IDesDataSourceControl. Other container types skip it.
                    IDesDataSourceControl objDSControl = control as IDesDataSourceControl;
                    if (objDSControl != null)
                    {
                        // This runs before the child controls are converted, so the tables and
                        // relations are filled in before any child is added to the container.
                        convert(objDSControl.DataSource, controlNode);
                    }

                    #endregion

                    #region 處理DesContainerControl屬性

                    // Because control is typed DesContainerControl, this selects the container
                    // overload. That overload skips the DesDataSet elements already handled above.
                    convert(control, controlNode);

                    #endregion
                }
            }

            return control;
        }
        #endregion

        #region 私有方法(公用)
        /// <summary>
        /// 轉換DesDataSet
        /// </summary>
        private static void convert(DesDataSet objDS, XmlNode node)
        {
            // The XPath here is relative, so it finds only the first direct child element named
            // DesDataSet under the control node. With no such element, the data set is left
            // unchanged.
            XmlNode objDataSetNode = node.SelectSingleNode("DesDataSet");

            if (objDataSetNode != null)
            {
                // An empty DesDataSet element adds no tables and no relations.
                if (objDataSetNode.ChildNodes.Count > 0)
                {
                    // Only direct children named DesDataTable are read as tables here.
                    // DesDataRelation children are read in a second pass further down.
                    XmlNodeList listTables = objDataSetNode.SelectNodes("DesDataTable");

                    foreach (XmlNode tableNode in listTables)
                    {
                        // Tables and columns are added to the data set in document order. The
                        // relation pass looks them up later by name.
                        DesDataTable objTable = new DesDataTable();

                        //Table屬性
                        objTable.TableName = tableNode.Attributes.GetNamedItem("TableName").Value;
                        // TableName and Caption are required. Virtual is optional and keeps the
                        // table's default when it is absent.
                        objTable.Caption = tableNode.Attributes.GetNamedItem("Caption").Value;

                        if (tableNode.Attributes.GetNamedItem("Virtual") != null)
                        {
                            // Boolean.Parse accepts "true" or "false" in any letter case. Any
                            // other text throws a FormatException.
                            objTable.Virtual = Boolean.Parse(tableNode.Attributes.GetNamedItem("Virtual").Value);
                        }

                        //column屬性
                        if (tableNode.ChildNodes.Count > 0)
                        {
                            // Every child node of a table is read as a column, whatever its
                            // element name. A column node without ColumnName, Caption or DataType
                            // throws.
                            foreach (XmlNode columnNode in tableNode.ChildNodes)
                            {
                                DesDataColumn objColumn = new DesDataColumn();

                                objColumn.ColumnName = columnNode.Attributes.GetNamedItem("ColumnName").Value;
                                objColumn.Caption = columnNode.Attributes.GetNamedItem("Caption").Value;
                                // Enum.Parse accepts a member name, matched case-sensitively, or a
                                // numeric string. Text that is neither throws an
                                // ArgumentException.
                                objColumn.DataType = (DesDataType)Enum.Parse(typeof(DesDataType), columnNode.Attributes.GetNamedItem("DataType").Value);

                                // The remaining column attributes are all optional. Each one
                                // overwrites the column's default only when it is present.
                                if (columnNode.Attributes.GetNamedItem("MaxLength") != null)
                                {
                                    objColumn.MaxLength = int.Parse(columnNode.Attributes.GetNamedItem("MaxLength").Value);
                                }

                                if (columnNode.Attributes.GetNamedItem("PrimaryKey") != null)
                                {
                                    objColumn.PrimaryKey = Boolean.Parse(columnNode.Attributes.GetNamedItem("PrimaryKey").Value);
                                }

                                if (columnNode.Attributes.GetNamedItem("AllowDBNull") != null)
                                {
                                    objColumn.AllowDBNull = Boolean.Parse(columnNode.Attributes.GetNamedItem("AllowDBNull").Value);
                                }

                                if (columnNode.Attributes.GetNamedItem("AutoIncrement") != null)
                                {
                                    objColumn.AutoIncrement = Boolean.Parse(columnNode.Attributes.GetNamedItem("AutoIncrement").Value);                         
                                }

                                if (columnNode.Attributes.GetNamedItem("AutoIncrementSeed") != null)
                                {
                                    objColumn.AutoIncrementSeed = int.Parse(columnNode.Attributes.GetNamedItem("AutoIncrementSeed").Value);
                                }

                                if (columnNode.Attributes.GetNamedItem("AutoIncrementStep") != null)
                                {
                                    objColumn.AutoIncrementStep = int.Parse(columnNode.Attributes.GetNamedItem("AutoIncrementStep").Value);
                                }

                                if (columnNode.Attributes.GetNamedItem("Virtual") != null)
                                {
                                    objColumn.Virtual = Boolean.Parse(columnNode.Attributes.GetNamedItem("Virtual").Value);
                                }

                                // A column is added to its table only after all of its attributes
                                // have been read. A parse failure partway through a column
                                // therefore leaves that column out.
                                objTable.Columns.Add(objColumn);
                            }
                        }

                        //add Table
                        objDS.Tables.Add(objTable);

                    }//foreach Tables
                    
                    //Relations
                    XmlNodeList listRelations = objDataSetNode.SelectNodes("DesDataRelation");

                    // Relations are read only after every table has been added, so a relation can
                    // refer to a table that appears later in the document.
                    foreach (XmlNode relationNode in listRelations)
                    {
                        DesDataRelation objDR = new DesDataRelation();

                        objDR.RelationName = relationNode.Attributes.GetNamedItem("RelationName").Value;

                        if (relationNode.Attributes.GetNamedItem("Virtual") != null)
                        {
                            objDR.Virtual = Boolean.Parse(relationNode.Attributes.GetNamedItem("Virtual").Value);
                        }

                        // The parent and child tables are looked up by their TableName in the
                        // tables added above.
                        objDR.ParentTable = objDS.Tables[relationNode.Attributes.GetNamedItem("ParentTable").Value];
                        objDR.ChildTable = objDS.Tables[relationNode.Attributes.GetNamedItem("ChildTable").Value];

                        // The list is split on commas with no trimming. For example,
                        // "OrderID,LineNo" gives two names, while "OrderID, LineNo" gives a second
                        // name of " LineNo" with a leading space.
                        string[] strarrParentColumns = relationNode.Attributes.GetNamedItem("ParentColumns").Value.Split(new Char[] { ',' });
                        DesDataColumn[] darrParentColumns = new DesDataColumn[strarrParentColumns.Length];
                        for (int i = 0; i < strarrParentColumns.Length; i++)
                        {
                            // Each name is looked up in the parent table's Columns, and the array
                            // keeps the order of the attribute text.
                            darrParentColumns[i] = objDR.ParentTable.Columns[strarrParentColumns[i]];
                        }
                        objDR.ParentColumns = darrParentColumns;

                        // Child column names are split and looked up the same way, but in the
                        // child table.
                        string[] strarrChildColumns = relationNode.Attributes.GetNamedItem("ChildColumns").Value.Split(new Char[] { ',' });
                        DesDataColumn[] darrChildColumns = new DesDataColumn[strarrChildColumns.Length];
                        for (int i = 0; i < strarrChildColumns.Length; i++)
                        {
                            darrChildColumns[i] = objDR.ChildTable.Columns[strarrChildColumns[i]];
                        }
                        objDR.ChildColumns = darrChildColumns;

                        //add Relation
                        objDS.Relations.Add(objDR);
                    }//foreach Relations

                }
            }
            
        }//convert(DesDataSet objDS, XmlNode node)

        /// <summary>
        /// 轉換DesContainerControl
        /// </summary>
        private static void convert(DesContainerControl c, XmlNode node)
        {
            // Child nodes are handled in document order, so controls are added to the container in
            // the order they appear in the XML.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                DesControl objChildControl = null;

                #region 解析物件

                // Each known element name picks a control class and sets that class's own
                // attributes. The shared DesControl attributes are applied after the chain.
                if (childNode.Name.Equals("DesComboBox"))
                {
                    // SelectedIndex, DisplayMember and ValueMember are required, and they are set
                    // before any items are added.
                    objChildControl = new DesComboBox();

                    DesComboBox objControl = objChildControl as DesComboBox;

                    //SelectedIndex
                    objControl.SelectedIndex = int.Parse(childNode.Attributes.GetNamedItem("SelectedIndex").Value);

                    //DisplayMember
                    objControl.DisplayMember = childNode.Attributes.GetNamedItem("DisplayMember").Value;

                    //ValueMember
                    objControl.ValueMember = childNode.Attributes.GetNamedItem("ValueMember").Value;

                    //Items
                    if (childNode.ChildNodes.Count > 0)
                    {
                        // Each child node becomes an item whose Value comes from its required
                        // Value attribute and whose Title is its trimmed inner text. For example,
                        // <Item Value="1"> Yes </Item> gives Value "1" and Title "Yes". The item
                        // element's name is not checked.
                        foreach (XmlNode itemNode in childNode.ChildNodes)
                        {
                            DesComboBoxItem objItem = new DesComboBoxItem();

                            objItem.Value = itemNode.Attributes.GetNamedItem("Value").Value;
                            objItem.Title = itemNode.InnerText.Trim();

                            objControl.Items.Add(objItem);
                        }//foreach item
                    }
                }
                else if (childNode.Name.Equals("DesRadioButton"))
                {
                    objChildControl = new DesRadioButton();

                    DesRadioButton objControl = objChildControl as DesRadioButton;

                    //Checked
                    objControl.Checked = Boolean.Parse(childNode.Attributes.GetNamedItem("Checked").Value);
                }
                else if (childNode.Name.Equals("DesNumericUpDown"))
                {
                    objChildControl = new DesNumericUpDown();

                    DesNumericUpDown objControl = objChildControl as DesNumericUpDown;

                    // decimal.Parse reads the value with the current culture, so the decimal
                    // separator the XML must use depends on the machine's culture.
                    objControl.Value = decimal.Parse(childNode.Attributes.GetNamedItem("Value").Value);
                }
                else if (childNode.Name.Equals("DesDateTimePicker"))
                {
                    objChildControl = new DesDateTimePicker();

                    DesDateTimePicker objControl = objChildControl as DesDateTimePicker;

                    //Value
                    objControl.Value = DateTime.Parse(childNode.Attributes.GetNamedItem("Value").Value);

                    //CustomFormat
                    if (childNode.Attributes.GetNamedItem("CustomFormat") == null)
                    {
                        objControl.CustomFormat = DesDateTimePicker.CustomFormats.DateFormat;
                    }
                    else
                    {
                        // Only the exact text "yyyy-MM-dd HH:mm:ss" selects DateTimeFormat. Any
                        // other value, like a missing attribute, falls back to DateFormat.
                        objControl.CustomFormat = (childNode.Attributes.GetNamedItem("CustomFormat").Value == "yyyy-MM-dd HH:mm:ss") ? DesDateTimePicker.CustomFormats.DateTimeFormat : DesDateTimePicker.CustomFormats.DateFormat;
                    }

                    //HasDefault
                    if (childNode.Attributes.GetNamedItem("HasDefault") == null)
                    {
                        // A missing HasDefault attribute sets false explicitly instead of keeping
                        // the control's default. IsRequired below is handled the same way.
                        objControl.HasDefault = false;
                    }
                    else
                    {
                        objControl.HasDefault = Convert.ToBoolean(childNode.Attributes.GetNamedItem("HasDefault").Value);
                    }

                    //IsRequired
                    if (childNode.Attributes.GetNamedItem("IsRequired") == null)
                    {
                        objControl.IsRequired = false;
                    }
                    else
                    {
                        objControl.IsRequired = Convert.ToBoolean(childNode.Attributes.GetNamedItem("IsRequired").Value);
                    }
                }
                else if (childNode.Name.Equals("DesDateTimeTextBox"))
                {
                    objChildControl = new DesDateTimeTextBox();

                    DesDateTimeTextBox objControl = objChildControl as DesDateTimeTextBox;

                    //Value
                    objControl.Value = DateTime.Parse(childNode.Attributes.GetNamedItem("Value").Value);
                }
                else if (childNode.Name.Equals("DesLabel"))
                {
                    objChildControl = new DesLabel();
                }
                else if (childNode.Name.Equals("DesHelpButton"))
                {
                    objChildControl = new DesHelpButton();
                }
                else if (childNode.Name.Equals("DesTextBox4Button"))
                {
                    // All four text attributes are optional and keep the control's defaults when
                    // absent. MultiSelect and IsRequired are forced to false when absent.
                    objChildControl = new DesTextBox4Button();

                    DesTextBox4Button objControl = objChildControl as DesTextBox4Button;

                    //QueryWinID
                    if (childNode.Attributes.GetNamedItem("QueryWinID") != null)
                    {
                        objControl.QueryWinID = childNode.Attributes.GetNamedItem("QueryWinID").Value;
                    }

                    //QueryWinString
                    if (childNode.Attributes.GetNamedItem("QueryWinString") != null)
                    {
                        objControl.QueryWinString = childNode.Attributes.GetNamedItem("QueryWinString").Value;
                    }

                    //ReturnOtherControl
                    if (childNode.Attributes.GetNamedItem("ReturnOtherControlID") != null)
                    {
                        objControl.ReturnOtherControlID = childNode.Attributes.GetNamedItem("ReturnOtherControlID").Value;
                    }

                    //DisplayMember
                    if (childNode.Attributes.GetNamedItem("DisplayMember") != null)
                    {
                        objControl.DisplayMember = childNode.Attributes.GetNamedItem("DisplayMember").Value;
                    }

                    //MultiSelect
                    if (childNode.Attributes.GetNamedItem("MultiSelect") == null)
                    {
                        objControl.MultiSelect = false;
                    }
                    else
                    {
                        objControl.MultiSelect = Convert.ToBoolean(childNode.Attributes.GetNamedItem("MultiSelect").Value);
                    }

                    //IsRequired
                    if (childNode.Attributes.GetNamedItem("IsRequired") == null)
                    {
                        objControl.IsRequired = false;
                    }
                    else
                    {
                        objControl.IsRequired = Convert.ToBoolean(childNode.Attributes.GetNamedItem("IsRequired").Value);
                    }
                }
                else if (childNode.Name.Equals("DesTextBox"))
                {
                    objChildControl = new DesTextBox();

                    DesTextBox objControl = objChildControl as DesTextBox;

                    //IsRequired
                    if (childNode.Attributes.GetNamedItem("IsRequired") == null)
                    {
                        objControl.IsRequired = false;
                    }
                    else
                    {
                        objControl.IsRequired = Convert.ToBoolean(childNode.Attributes.GetNamedItem("IsRequired").Value);
                    }

                    //MultiLine
                    if (childNode.Attributes.GetNamedItem("MultiLine") == null)
                    {
                        objControl.MultiLine = false;
                    }
                    else
                    {
                        objControl.MultiLine = Convert.ToBoolean(childNode.Attributes.GetNamedItem("MultiLine").Value);
                    }

                    //Expression
                    if (childNode.Attributes.GetNamedItem("Expression") != null)
                    {
                        // Expression is set only when the attribute exists. MultiLine and
                        // IsRequired are always assigned, defaulting to false.
                        objControl.Expression = childNode.Attributes.GetNamedItem("Expression").Value;
                    }
                }
                else if (childNode.Name.Equals("DesCheckBox"))
                {
                    objChildControl = new DesCheckBox();

                    DesCheckBox objControl = objChildControl as DesCheckBox;

                    //Checked
                    objControl.Checked = Boolean.Parse(childNode.Attributes.GetNamedItem("Checked").Value);
                }
                else if (childNode.Name.Equals("DesCheckedListBox"))
                {
                    objChildControl = new DesCheckedListBox();

                    DesCheckedListBox objControl = objChildControl as DesCheckedListBox;

                    // DisplayField and ValueField are both required.
                    objControl.DisplayField = childNode.Attributes.GetNamedItem("DisplayField").Value;
                    objControl.ValueField = childNode.Attributes.GetNamedItem("ValueField").Value;

                }
                else if (childNode.Name.Equals("DesRadioButtonList"))
                {
                    // Read the same way as the combo box: three required attributes, then one item
                    // per child node, built from its Value attribute and its trimmed text.
                    objChildControl = new DesRadioButtonList();

                    DesRadioButtonList objControl = objChildControl as DesRadioButtonList;

                    //SelectedIndex
                    objControl.SelectedIndex = int.Parse(childNode.Attributes.GetNamedItem("SelectedIndex").Value);

                    //DisplayMember
                    objControl.DisplayMember = childNode.Attributes.GetNamedItem("DisplayMember").Value;

                    //ValueMember
                    objControl.ValueMember = childNode.Attributes.GetNamedItem("ValueMember").Value;

                    //Items
                    if (childNode.ChildNodes.Count > 0)
                    {
                        foreach (XmlNode itemNode in childNode.ChildNodes)
                        {
                            DesRadioButtonListItem objItem = new DesRadioButtonListItem();

                            objItem.Value = itemNode.Attributes.GetNamedItem("Value").Value;
                            objItem.Title = itemNode.InnerText.Trim();

                            objControl.Items.Add(objItem);
                        }//foreach item
                    }
                }
                else if (childNode.Name.Equals("DesDataGrid"))
                {
                    objChildControl = new DesDataGrid();

                    DesDataGrid objControl = objChildControl as DesDataGrid;

                    //SortFields
                    if (childNode.Attributes.GetNamedItem("SortFields") != null)
                    {
                        objControl.SortFields = childNode.Attributes.GetNamedItem("SortFields").Value;
                    }

                    //DesGridColumn
                    if (childNode.ChildNodes.Count > 0)
                    {
                        // Each child node becomes one grid column. Its element name chooses the
                        // column class.
                        foreach (XmlNode columnNode in childNode.ChildNodes)
                        {
                            DesGridColumn objGridColumn = null;

                            // An element name that matches no case leaves objGridColumn null, and
                            // the convert call below then throws a NullReferenceException.
                            switch (columnNode.Name)
                            {
                                case "DesGridBoolColumn":
                                    objGridColumn = new DesGridBoolColumn();
                                    break;
                                case "DesGridComboColumn":
                                    objGridColumn = new DesGridComboColumn();
                                    break;
                                case "DesGridDateTimeColumn":
                                    objGridColumn = new DesGridDateTimeColumn();
                                    break;
                                case "DesGridDateTimeTextBoxColumn":
                                    objGridColumn = new DesGridDateTimeTextBoxColumn();
                                    break;
                                case "DesGridTextBox4ButtonColumn":
                                    objGridColumn = new DesGridTextBox4ButtonColumn();
                                    break;
                                case "DesGridTextBoxColumn":
                                    objGridColumn = new DesGridTextBoxColumn();
                                    break;
                                case "DesGridWarnSignColumn":
                                    objGridColumn = new DesGridWarnSignColumn();
                                    break;

                            }

                            // Column attributes are read before the column is linked to the grid
                            // and added, so a parse failure leaves that column out.
                            convert(objGridColumn, columnNode);

                            objGridColumn.ParentGrid = objControl;
                            objControl.Columns.Add(objGridColumn);
                        }
                    }
                }
                else if (childNode.Name.Equals("DesImage"))
                {
                    // These simple controls have no attributes of their own and receive only the
                    // shared attributes applied after the chain.
                    objChildControl = new DesImage();
                }
                else if (childNode.Name.Equals("DesAuditPicture"))
                {
                    objChildControl = new DesAuditPicture();
                }
                else if (childNode.Name.Equals("DesSplitter"))
                {
                    objChildControl = new DesSplitter();
                }
                else if (childNode.Name.Equals("DesButton"))
                {
                    objChildControl = new DesButton();
                }
                else if (childNode.Name.Equals("DesTreeView"))
                {
                    objChildControl = new DesTreeView();

                    DesTreeView objControl = objChildControl as DesTreeView;

                    // All four tree attributes are required.
                    objControl.DisplayField = childNode.Attributes.GetNamedItem("DisplayField").Value;
                    objControl.DisplayFormat = childNode.Attributes.GetNamedItem("DisplayFormat").Value;
                    objControl.PKField = childNode.Attributes.GetNamedItem("PKField").Value;
                    objControl.RelationField = childNode.Attributes.GetNamedItem("RelationField").Value;

                }
                else if (childNode.Name.Equals("DesListView"))
                {
                    objChildControl = new DesListView();

                    DesListView objControl = objChildControl as DesListView;

                    // DisplayFields and HideFields are both required and are stored as the raw
                    // attribute text.
                    objControl.DisplayFields = childNode.Attributes.GetNamedItem("DisplayFields").Value;
                    objControl.HideFields = childNode.Attributes.GetNamedItem("HideFields").Value;
                  
                }
                else if (childNode.Name.Equals("DesGroupBox"))
                {
                    objChildControl = new DesGroupBox();

                    DesGroupBox objControl = objChildControl as DesGroupBox;

                    // Nested containers recurse here, so their children are converted and attached
                    // before this container's own name and size are set below and before it is
                    // added to c.
                    convert((DesContainerControl)objControl, childNode);
                }
                else if (childNode.Name.Equals("DesPanel"))
                {
                    objChildControl = new DesPanel();

                    DesPanel objControl = objChildControl as DesPanel;

                    convert((DesContainerControl)objControl, childNode);
                }
                else if (childNode.Name.Equals("DesFlowLayoutPanel"))
                {
                    objChildControl = new DesFlowLayoutPanel();

                    DesFlowLayoutPanel objControl = objChildControl as DesFlowLayoutPanel;

                    convert((DesContainerControl)objControl, childNode);
                }
                else if (childNode.Name.Equals("DesDetailBaseForm"))
                {
                    objChildControl = new DesDetailBaseForm();

                    DesDetailBaseForm objControl = objChildControl as DesDetailBaseForm;

                    convert((DesContainerControl)objControl, childNode);
                }
                else if (childNode.Name.Equals("DesTabControl"))
                {
                    // The tab control's own children are tab pages, not controls, so it does not
                    // recurse through the container overload for itself.
                    objChildControl = new DesTabControl();

                    DesTabControl objControl = objChildControl as DesTabControl;

                    // One required SelectedIndex attribute sets both DisplayIndex and
                    // SelectedIndex, and both are set before any page is added.
                    objControl.DisplayIndex = objControl.SelectedIndex = int.Parse(childNode.Attributes.GetNamedItem("SelectedIndex").Value);

                    // Every child node becomes a DesTabPage, whatever its element name.
                    foreach (XmlNode tabNode in childNode.ChildNodes)
                    {
                        DesTabPage objTabPage = new DesTabPage();

                        // Unlike ordinary children, a tab page gets its Parent before its
                        // attributes and controls are read.
                        objTabPage.Parent = objChildControl;

                        // Each page is converted twice: first for its shared attributes, then as a
                        // container for the controls inside it. It is added to Pages after both.
                        convert((DesControl)objTabPage, tabNode);
                        convert((DesContainerControl)objTabPage, tabNode);

                        objControl.Pages.Add(objTabPage);
                    }
                }
                else if (childNode.Name.Equals("DesKeyButton"))
                {
                    objChildControl = new DesKeyButton();
                }
                else if (childNode.Name.Equals("DesFlowLink"))
                {
                    objChildControl = new DesFlowLink();

                    DesFlowLink objControl = objChildControl as DesFlowLink;

                    // Text, LinkPGM and FlowItemImage are required here. Text is also set again
                    // from the same attribute by the shared conversion further down.
                    objControl.Text = childNode.Attributes.GetNamedItem("Text").Value;
                    objControl.LinkPGM = childNode.Attributes.GetNamedItem("LinkPGM").Value;
                    objControl.FlowItemImage = childNode.Attributes.GetNamedItem("FlowItemImage").Value;

                    if (childNode.Attributes.GetNamedItem("CustomFlowItemImage") != null)
                    {
                        objControl.CustomFlowItemImage = childNode.Attributes.GetNamedItem("CustomFlowItemImage").Value;
                    }
                }
                else if (childNode.Name.Equals("DesRoundButton"))
                {
                    objChildControl = new DesRoundButton();

                    DesRoundButton objControl = objChildControl as DesRoundButton;

                    if (childNode.Attributes.GetNamedItem("Text") != null)
                    {
                        objControl.Text = childNode.Attributes.GetNamedItem("Text").Value;
                    }

                    if (childNode.Attributes.GetNamedItem("LinkPGM") != null)
                    {
                        objControl.LinkPGM = childNode.Attributes.GetNamedItem("LinkPGM").Value;
                    }

                    // Each color is applied only when its attribute exists and is not empty.
                    // ColorTranslator.FromHtml accepts hex such as "#FF0000" or a known color
                    // name, and other text throws.
                    if (childNode.Attributes.GetNamedItem("BackColor") != null && childNode.Attributes.GetNamedItem("BackColor").Value != string.Empty)
                    {
                        objControl.BackColor = System.Drawing.ColorTranslator.FromHtml(childNode.Attributes.GetNamedItem("BackColor").Value);
                    }

                    if (childNode.Attributes.GetNamedItem("ForeColor") != null && childNode.Attributes.GetNamedItem("ForeColor").Value != string.Empty)
                    {
                        objControl.ForeColor = System.Drawing.ColorTranslator.FromHtml(childNode.Attributes.GetNamedItem("ForeColor").Value);
                    }

                    if (childNode.Attributes.GetNamedItem("BorderColor") != null && childNode.Attributes.GetNamedItem("BorderColor").Value != string.Empty)
                    {
                        objControl.BorderColor = System.Drawing.ColorTranslator.FromHtml(childNode.Attributes.GetNamedItem("BorderColor").Value);
                    }

                    if (childNode.Attributes.GetNamedItem("ArrowColor") != null && childNode.Attributes.GetNamedItem("ArrowColor").Value != string.Empty)
                    {
                        objControl.ArrowColor = System.Drawing.ColorTranslator.FromHtml(childNode.Attributes.GetNamedItem("ArrowColor").Value);
                    }

                    if (childNode.Attributes.GetNamedItem("Radius") != null && childNode.Attributes.GetNamedItem("Radius").Value != string.Empty)
                    {
                        // Convert.ToInt32 throws a FormatException on text that is not an integer.
                        objControl.Radius = Convert.ToInt32(childNode.Attributes.GetNamedItem("Radius").Value);
                    }

                    if (childNode.Attributes.GetNamedItem("Font") != null && childNode.Attributes.GetNamedItem("Font").Value != string.Empty)
                    {
                        // FontConverter parses a font description string such as "Arial, 9pt" into
                        // a Font.
                        objControl.Font = (System.Drawing.Font)new System.Drawing.FontConverter().ConvertFromString(childNode.Attributes.GetNamedItem("Font").Value);
                    }

                    // Only child elements named DesFlowMenuItem become items, and any other child
                    // node is skipped. Each item's own nested items are read by the menu item
                    // overload.
                    foreach (XmlNode itemNode in childNode.ChildNodes)
                    {
                        if (itemNode.Name == "DesFlowMenuItem")
                        {
                            DesFlowMenuItem objItem = new DesFlowMenuItem();

                            objItem.Text = itemNode.Attributes.GetNamedItem("Text").Value;
                            objItem.LinkPGM = itemNode.Attributes.GetNamedItem("LinkPGM").Value;

                            // The item's parent is the round button, and it is set before the
                            // item's nested items are read.
                            objItem.Parent = objControl;

                            convert(objItem, itemNode);

                            objControl.Items.Add(objItem);
                        }
                    }
                }
                else if (childNode.Name.Equals("DesFlowMenu"))
                {
                    objChildControl = new DesFlowMenu();

                    DesFlowMenu objControl = objChildControl as DesFlowMenu;

                    // Items are built before the required FlowItemImage attribute is read. A
                    // missing FlowItemImage therefore throws only after all the items have been
                    // parsed.
                    foreach (XmlNode itemNode in childNode.ChildNodes)
                    {
                        if (itemNode.Name == "DesFlowMenuItem")
                        {
                            DesFlowMenuItem objItem = new DesFlowMenuItem();

                            objItem.Text = itemNode.Attributes.GetNamedItem("Text").Value;
                            objItem.LinkPGM = itemNode.Attributes.GetNamedItem("LinkPGM").Value;

                            objItem.Parent = objControl;

                            convert(objItem, itemNode);

                            objControl.Items.Add(objItem);
                        }
                    }

                    objControl.FlowItemImage = childNode.Attributes.GetNamedItem("FlowItemImage").Value;

                    if (childNode.Attributes.GetNamedItem("CustomFlowItemImage") != null)
                    {
                        objControl.CustomFlowItemImage = childNode.Attributes.GetNamedItem("CustomFlowItemImage").Value;
                    }
                }
                else if (childNode.Name.Equals("DesFlowLineShape"))
                {
                    objChildControl = new DesFlowLineShape();

                    DesFlowLineShape objControl = objChildControl as DesFlowLineShape;

                    // The ShapeDirect attribute is required, because its Value is read without a
                    // null check. An empty value keeps the current direction, and a number is cast
                    // to the ShapeDirect enum.
                    if (!string.IsNullOrEmpty(childNode.Attributes.GetNamedItem("ShapeDirect").Value))
                    {
                        objControl.ShapeDirect = (ShapeDirect)Convert.ToInt32(childNode.Attributes.GetNamedItem("ShapeDirect").Value);
                    }

                    if (childNode.Attributes.GetNamedItem("BackColor") != null && childNode.Attributes.GetNamedItem("BackColor").Value != string.Empty)
                    {
                        objControl.BackColor = System.Drawing.ColorTranslator.FromHtml(childNode.Attributes.GetNamedItem("BackColor").Value);
                    }
                    else
                    {
                        // When BackColor is missing or empty, a fixed RGB color is applied instead
                        // of leaving the control's default.
                        objControl.BackColor = System.Drawing.Color.FromArgb(123, 174, 186);
                    }
                }
                else if (childNode.Name.Equals("DesTableLayoutPanel"))
                {
                    objChildControl = new DesTableLayoutPanel();

                    DesTableLayoutPanel objControl = objChildControl as DesTableLayoutPanel;

                    convert((DesContainerControl)objControl, childNode);
                }
                else if (childNode.Name.Equals("DesDataSet")
                         || childNode.Name.Equals("DesDataTable")
                         || childNode.Name.Equals("DesDataColumn")
                         || childNode.Name.Equals("DesDataRelation"))
                {
                    // Data set elements are skipped here because ConvertFromDocument reads them
                    // separately for the root. Nested containers never read theirs.
                    continue;
                }

                //當objChildControl為null時，表示找不到信任的物件，所以拋出錯誤。
                if (objChildControl == null)
                {
                    // This is reached by any child node whose name matches no branch, including
                    // non-element nodes such as a comment, whose Name is "#comment". One unknown
                    // node stops the whole conversion.
                    throw new NullReferenceException("Priratec.Design Error Message: " + childNode.Name + " Don't Match Any Class At Design Module.");
                }

                #endregion

                #region 處理DesControl屬性(外觀屬性, DataSource屬性, 預設值屬性)

                // Shared attributes are applied after the type-specific ones. Attributes such as
                // Text that both read are therefore written last by this call.
                convert(objChildControl, childNode);

                #endregion

                #region 處理DesContainerControl屬性
                // The parent link is set before the control joins the container's Controls, and
                // only after the control is fully converted.
                objChildControl.Parent = c;
                c.Controls.Add(objChildControl);
                  
                #endregion

            }//foreach childNode
        }//convert(DesContainerControl c, XmlNode node)

        /// <summary>
        /// 轉換DesMenuItem
        /// </summary>
        private static void convert(DesFlowMenuItem c, XmlNode node)
        {
            // Recurses through nested DesFlowMenuItem elements to any depth. Every level requires
            // Text and LinkPGM, and other child nodes are ignored.
            foreach (XmlNode itemNode in node.ChildNodes)
            {
                if (itemNode.Name == "DesFlowMenuItem")
                {
                    DesFlowMenuItem objItem = new DesFlowMenuItem();

                    objItem.Text = itemNode.Attributes.GetNamedItem("Text").Value;
                    objItem.LinkPGM = itemNode.Attributes.GetNamedItem("LinkPGM").Value;

                    // A nested item's parent is the enclosing menu item, not the menu or button at
                    // the top.
                    objItem.Parent = c;

                    convert(objItem, itemNode);

                    c.Items.Add(objItem);
                    
                }
            }
        }

        /// <summary>
        /// 轉換DesControl(外觀屬性, 預設值屬性)
        /// </summary>
        private static void convert(DesControl c, XmlNode node)
        {
            // Name is the only required shared attribute. Text keeps the control's current value
            // when absent.
            c.Name = node.Attributes.GetNamedItem("Name").Value;

            if (node.Attributes.GetNamedItem("Text") != null)
            {
                c.Text = node.Attributes.GetNamedItem("Text").Value;
            }

            // A missing coordinate or dimension defaults to 0. For example, Top="10" Left="20"
            // with no Width or Height gives Initialize(Point(20,10), Size(0,0)), with Left as X
            // and Top as Y.
            int intY = 0;
            if (node.Attributes.GetNamedItem("Top") != null)
            {
                intY = int.Parse(node.Attributes.GetNamedItem("Top").Value);
            }

            int intX = 0;
            if (node.Attributes.GetNamedItem("Left") != null)
            {
                intX = int.Parse(node.Attributes.GetNamedItem("Left").Value);
            }

            int intWidth = 0;
            if (node.Attributes.GetNamedItem("Width") != null)
            {
                intWidth = int.Parse(node.Attributes.GetNamedItem("Width").Value);
            }

            int intHeight = 0;
            if (node.Attributes.GetNamedItem("Height") != null)
            {
                intHeight = int.Parse(node.Attributes.GetNamedItem("Height").Value);
            }

            Point objLocation = new Point(intX, intY);
            Size objSize = new Size(intWidth, intHeight);

            // Location and size are passed together in one Initialize call, after Name and Text
            // and before the flags below.
            c.Initialize(objLocation, objSize);

            // Visible, Enabled and Virtual each change the control only when present. Their text
            // must be "true" or "false", ignoring letter case.
            if (node.Attributes.GetNamedItem("Visible") != null)
            {
                c.Visible = Boolean.Parse(node.Attributes.GetNamedItem("Visible").Value);
            }

            if (node.Attributes.GetNamedItem("Enabled") != null)
            {
                c.Enabled = Boolean.Parse(node.Attributes.GetNamedItem("Enabled").Value);
            }

            if (node.Attributes.GetNamedItem("Virtual") != null)
            {
                c.Virtual = Boolean.Parse(node.Attributes.GetNamedItem("Virtual").Value);
            }

            if (node.Attributes.GetNamedItem("ExtendedContent") != null)
            {
                c.ExtendedContent = node.Attributes.GetNamedItem("ExtendedContent").Value;
            }

            if (node.Attributes.GetNamedItem("Visible") != null)
            {
                c.Visible = Boolean.Parse(node.Attributes.GetNamedItem("Visible").Value);
            }

            //DataMember
            if (node.Attributes.GetNamedItem("DataMember") != null)
            {
                // DataMember is applied only to controls that implement IDesBindingControl, and
                // other controls ignore the attribute.
                IDesBindingControl objBindingControl = c as IDesBindingControl;

                if (objBindingControl != null)
                {
                    objBindingControl.DataMember = node.Attributes.GetNamedItem("DataMember").Value;
                }
            }
            //Dock
            if (node.Attributes.GetNamedItem("Dock") != null)
            {
                // Matched ignoring case under the current culture, so "FILL" or "Fill" both give
                // DockStyle.Fill. Any value other than the five listed, including "none", leaves
                // Dock unchanged.
                string strDock = node.Attributes.GetNamedItem("Dock").Value;
                if ((String.Compare(strDock, "fill", StringComparison.CurrentCultureIgnoreCase) == 0))
                {
                    c.Dock = System.Windows.Forms.DockStyle.Fill;
                }
                else if ((String.Compare(strDock, "left", StringComparison.CurrentCultureIgnoreCase) == 0))
                {
                    c.Dock = System.Windows.Forms.DockStyle.Left;
                }
                else if ((String.Compare(strDock, "right", StringComparison.CurrentCultureIgnoreCase) == 0))
                {
                    c.Dock = System.Windows.Forms.DockStyle.Right;
                }
                else if ((String.Compare(strDock, "top", StringComparison.CurrentCultureIgnoreCase) == 0))
                {
                    c.Dock = System.Windows.Forms.DockStyle.Top;
                }
                else if ((String.Compare(strDock, "bottom", StringComparison.CurrentCultureIgnoreCase) == 0))
                {
                    c.Dock = System.Windows.Forms.DockStyle.Bottom;
                }
            }
            //Theme
            if (node.Attributes.GetNamedItem("Theme") != null)
            {
                // Theme is applied only to controls that are DesFlowUserControl, and on others the
                // attribute is ignored.
                DesFlowUserControl objFlowUserControl = c as DesFlowUserControl;

                if (objFlowUserControl != null)
                {
                    objFlowUserControl.Theme = node.Attributes.GetNamedItem("Theme").Value;
                }
            }
        }

        /// <summary>
        /// Reads one grid column's attributes. ColumnName and HeaderText are required, and Width,
        /// Visible, Enabled, Virtual, DataMember and Frozen change the column only when present.
        /// </summary>
        private static void convert(DesGridColumn c, XmlNode node)
        {
            c.ColumnName = node.Attributes.GetNamedItem("ColumnName").Value;
            c.HeaderText = node.Attributes.GetNamedItem("HeaderText").Value;

            if (node.Attributes.GetNamedItem("Width") != null)
            {
                // int.Parse throws on text that is not an integer, and it also throws on a value
                // outside the Int32 range.
                c.Width = int.Parse(node.Attributes.GetNamedItem("Width").Value);
            }

            if (node.Attributes.GetNamedItem("Visible") != null)
            {
                c.Visible = Boolean.Parse(node.Attributes.GetNamedItem("Visible").Value);
            }

            if (node.Attributes.GetNamedItem("Enabled") != null)
            {
                c.Enabled = Boolean.Parse(node.Attributes.GetNamedItem("Enabled").Value);
            }

            if (node.Attributes.GetNamedItem("Virtual") != null)
            {
                c.Virtual = Boolean.Parse(node.Attributes.GetNamedItem("Virtual").Value);
            }

            //DataMember
            if (node.Attributes.GetNamedItem("DataMember") != null)
            {
                // Unlike the control overload, a grid column takes DataMember directly, with no
                // interface check.
                c.DataMember = node.Attributes.GetNamedItem("DataMember").Value;
            }

            //Frozen
            if (node.Attributes.GetNamedItem("Frozen") != null)
            {
                c.Frozen = Boolean.Parse(node.Attributes.GetNamedItem("Frozen").Value);
            }
        }
        #endregion
    }
}
