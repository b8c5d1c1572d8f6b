/*
 * Builds a tabbed property editor from a text spec and moves values between its controls and the
 * name/value rows in the first table of a DataSet. CreateControls turns the catalog list into tab
 * pages. It turns each comma-separated spec line into one row: a help button, a caption label and
 * an editor control. Rows are stacked down their page, and each editor is registered in the
 * controlItems hashtable under its field name. SetControlsValue and GetControlsValue split the
 * same spec again and dispatch on the type name. Each looks up the control by field name and the
 * row whose FLD_NAME matches, then copies FLD_VALUE into the control or writes the control's value
 * back, adding a row when none exists. CreateControls must run first with the same spec and
 * hashtable, because both value passes find controls only through it.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ControlUtils;
using Priratec.Common.Utility;
using Priratec.Global;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.ResourceMng;

namespace Priratec.Windows.Forms.Helpers
{
    /// <summary>
    /// Stateless apart from the shared help icon list, so every method works only on the tab
    /// control, hashtable and DataSet passed in.
    /// </summary>
    public static class CPropertyCtrlsHelper
    {
        /// <summary>
        /// One image list shared by every help button; image index 0 is the help icon added in the
        /// static constructor, and each CInertButton is created against that index.
        /// </summary>
        private static ImageList s_ctrlImgList;

        /// <summary>
        /// Runs once before the class is first used; the field has no initializer, so it is null on
        /// entry and the list is built here.
        /// </summary>
        static CPropertyCtrlsHelper()
        {
            //init imagelist
            if (CPropertyCtrlsHelper.s_ctrlImgList == null)
            {
                CPropertyCtrlsHelper.s_ctrlImgList = new ImageList();
                CPropertyCtrlsHelper.s_ctrlImgList.ColorDepth = ColorDepth.Depth32Bit;
                // Help buttons are sized by the scaled butW, while the icon itself stays at 17 by
                // 17 pixels.
                CPropertyCtrlsHelper.s_ctrlImgList.ImageSize = new Size(17, 17);
                CPropertyCtrlsHelper.s_ctrlImgList.TransparentColor = Color.Transparent;
                // Type.GetType with a name lacking an assembly qualifier searches only the calling
                // assembly and the core library; the type found anchors the embedded-resource
                // lookup for the icon.
                CPropertyCtrlsHelper.s_ctrlImgList.Images.Add((Image)CEmbedResourceHelper.LoadBitmap(Type.GetType("Priratec.Windows.Forms.CPropertyForm"), "Priratec.Windows.Forms.EmbeddedImages.Help.gif"));
            }
        }

        /// <summary>
        /// stringList holds one spec per line with comma fields: 0 field name, 1 control type, 2
        /// caption key, 3 items / initial text / query id, 4 default, 5 tooltip key, 6 catalog, 7
        /// case ID. catalogList holds "catalog|titleKey|caseID" lines, and pgm forms the tooltip
        /// resource key.
        /// </summary>
        public static void CreateControls(CTabControl tabCtrl, Hashtable controlItems, string stringList, string catalogList, string pgm)
        {
            if (controlItems != null)
            {
                // Clearing lets the form be rebuilt, since Hashtable.Add further down throws
                // ArgumentException for a key that is already present.
                controlItems.Clear();
            }
            // Pages are removed before the empty check, so an empty spec leaves no stale pages
            // behind the hidden tab control.
            tabCtrl.TabPages.Clear();
            if (string.IsNullOrEmpty(stringList))
            {
                // With no property spec there is nothing to edit, so the whole tab control is
                // hidden and no pages are built.
                tabCtrl.Visible = false;
                return;
            }
            TabPage tp;
            //建立 catalog字典
            Hashtable catalogTP = new Hashtable();
            // catalogTP maps each catalog key to its TabPage, so field lines can find their page
            // by field 6.
            if (!string.IsNullOrEmpty(catalogList))
            {
                // Removing carriage returns lets CRLF and LF text both split into clean lines on
                // '\n'.
                string tmpList = catalogList.Replace("\r", "");
                string[] catalogArray = tmpList.Split('\n');
                foreach (string catalogLine in catalogArray)
                {
                    if (!string.IsNullOrEmpty(catalogLine))
                    {
                        // For example, "GEN|TITLE_GEN|" gives catalog "GEN", title key "TITLE_GEN"
                        // and an empty case ID; each non-empty line needs at least the first two
                        // fields.
                        string[] catalogfields = catalogLine.Split('|');
                        CatalogInfo catalogInfo = new CatalogInfo();
                        catalogInfo.Catalog = catalogfields[0];
                        catalogInfo.Title = Priratec.Global.ResourceHelper.ResourceManager[catalogfields[1], false];

                        tp = new TabPage();
                        tp.AutoScroll = true;
                        tp.BackColor = AppTheme.BackColor;
                        tp.Text = Priratec.Global.ResourceHelper.ResourceManager[catalogfields[1], false];
                        // The Tag holds the next free layout position on this page as a Point,
                        // starting at (8, 8); the field loop reads it, advances Y per row and
                        // stores it back.
                        tp.Tag = new Point(8, 8);
                        //加入tabControl
                        tabCtrl.TabPages.Add(tp);
                        // A later catalog line with the same key replaces the map entry, so fields
                        // of that catalog go to the last page created for it.
                        catalogTP[catalogfields[0]] = tp;
                        if (catalogfields.Length >= 3)
                        {
                            string caseID = catalogfields[2];
                            // A page whose case ID is set and differs from the current company's
                            // case ID is detached from the tab control. It stays in the map, so
                            // its fields are still created on a page that is not displayed.
                            if (!string.IsNullOrEmpty(caseID) && caseID != Priratec.Common.CommonVar.CompInfo.CaseID)
                            {
                                tp.Parent = null;
                            }
                        }
                    }
                }
            }
            //加入other
            tp = new TabPage();
            tp.AutoScroll = true;
            tp.BackColor = AppTheme.BackColor;
            tp.Text = CResourceManager.GetValue("CPROPERTYFORM.OTHERPAGETITLE");
            tp.Tag = new Point(8, 8);
            //加入tabControl
            tabCtrl.TabPages.Add(tp);
            // Registered after the catalog pages, so the catch-all page is always the last tab
            // when it is kept.
            catalogTP[""] = tp;

            //產生Controls
            string stmpList = stringList.Replace("\r", "");
            string[] propertyArray = stmpList.Split('\n');

            // Label width and editor width are scaled for the screen DPI, and the editor takes the
            // tab width minus a scaled 360 pixels reserved for the button, label and margins.
            int lblW = ControlHelper.ScaleByDpi(300, 0.3f);
            int butW = ControlHelper.ScaleByDefault(19);
            int W = tabCtrl.Width - ControlHelper.ScaleByDpi(360, 0.3f);
            // Outside the TW and CN collations, labels get 160 more pixels and editors 160 fewer.
            // For example, a 300-pixel label becomes 460 and the row's total width stays the same.
            if (CollationHelper.UICollation != Priratec.Global.ECollation.TW && CollationHelper.UICollation != Priratec.Global.ECollation.CN)
            {
                lblW = lblW + 160;
                W = W - 160;
            }

            for (int i = 0; i < propertyArray.Length; i++)
            {
                // Every field is trimmed, so spaces around the commas do not become part of field
                // names, type names or defaults.
                string[] property = propertyArray[i].ToString().Split(',');
                for (int index = 0; index < property.Length; ++index)
                {
                    property[index] = property[index].Trim();
                }
                bool show = false;
                // Field 7 is a case ID. When it is set and differs from the current one, show
                // becomes true, and the row's controls are created and registered in controlItems
                // but never added to the page, and the layout position is not advanced.
                if (property.Length > 7)
                {
                    string caseID = property[7];
                    show = !string.IsNullOrEmpty(caseID) && caseID != Priratec.Common.CommonVar.CompInfo.CaseID;
                }
                string catalog = string.Empty;
                // Field 6 names the catalog; a missing field gives the empty key, and an unknown
                // key falls back to the catch-all page below.
                if (property.Length > 6)
                {
                    catalog = property[6];
                }
                tp = (TabPage)catalogTP[catalog];
                if (tp == null)
                {
                    tp = (TabPage)catalogTP[""];
                }
                // Point is a value type, so P is a local copy; the row advance only takes effect
                // when it is written back to the page Tag after the switch.
                Point P = (Point)tp.Tag;

                // Lines with fewer than five fields, such as a trailing blank line, create nothing
                // and leave the page position unchanged.
                if (property != null && property.Length >= 5)
                {
                    // The caption falls back to the field name when field 2 is empty, and the
                    // result is then localized.
                    string caption = property[2];
                    if (string.IsNullOrEmpty(caption))
                    {
                        caption = property[0];
                    }
                    caption = Priratec.Global.ResourceHelper.ResourceManager[caption, false];
                    string tooltip = string.Empty;
                    // The preferred tooltip key is "PROP.<pgm>.<field>", for example
                    // "PROP.INV.AUTO" for pgm "INV" and field "AUTO". A lookup that returns the
                    // key itself counts as not found.
                    string ttkey = "PROP." + pgm + "." + property[0];
                    string ttvalue = Priratec.Global.ResourceHelper.ResourceManager[ttkey];
                    if (!string.IsNullOrEmpty(ttvalue) && ttkey != ttvalue)
                    {
                        tooltip = ttvalue;
                    }
                    // Without a program-specific tooltip, field 5 is used as a resource key and
                    // localized.
                    if (string.IsNullOrEmpty(tooltip) && property.Length > 5)
                    {
                        tooltip = property[5];
                        tooltip = Priratec.Global.ResourceHelper.ResourceManager[tooltip, false];
                    }

                    #region instance button
                    // Image index 0 of the shared list is the help icon.
                    CInertButton butStar = new CInertButton(s_ctrlImgList, 0);
                    butStar.Name = "btn" + property[0];
                    butStar.Location = new Point(P.X, P.Y);
                    butStar.Size = new Size(butW, butW);
                    butStar.Visible = true;
                    butStar.Click += new EventHandler(CPropertyCtrlsHelper_Click);
                    // The button is only clickable when there is tooltip text. Its Tag carries the
                    // caption and tooltip pair that the click handler expects.
                    butStar.Enabled = tooltip.Length > 0;
                    butStar.Tag = new string[] { caption, tooltip };
                    if (!show)
                    {
                        tp.Controls.Add(butStar);
                    }
                    #endregion

                    #region instance label
                    CLabel lbl1 = new CLabel();
                    lbl1.AutoSize = false;
                    lbl1.Width = lblW;
                    lbl1.Height = ControlHelper.ScaleByDpi(31, 0.3f);
                    if (AppTheme.IsLarge)
                    {
                        lbl1.Height += 6;
                    }
                    // The label starts one pixel right of the button and is raised 7 pixels so its
                    // middle-aligned text lines up with the editor on the same row.
                    lbl1.Location = new Point(P.X + butW + 1, P.Y - 7);
                    lbl1.Name = "lbl" + property[0];
                    lbl1.Text = caption;
                    lbl1.TextAlign = ContentAlignment.MiddleLeft;
                    if (!show)
                    {
                        tp.Controls.Add(lbl1);
                    }
                    #endregion

                    // Only the types below produce an editor. Any other type, including
                    // CNumericUpDown, gets a button and label but nothing in controlItems, so the
                    // value passes find no control for it.
                    string itype = property[1];
                    switch (itype)
                    {
                        case "CCheckBox":
                            #region instance checkbox
                            CCheckBox cb1 = new CCheckBox();
                            cb1.Width = W;
                            cb1.Height = 21;
                            cb1.Location = new Point(P.X + butW + 1 + lblW, P.Y);
                            cb1.Name = "chk" + property[0];
                            cb1.RightToLeft = RightToLeft.Yes;
                            // Field 4 is "T" for checked; any other value leaves the box
                            // unchecked.
                            cb1.Checked = property[4].ToString().Equals("T") ? true : false;
                            if (!show)
                            {
                                tp.Controls.Add(cb1);
                            }
                            // Add throws if two spec lines share a field name, because the
                            // hashtable key is the field name.
                            controlItems.Add(property[0], cb1);
                            if (!show)
                            {
                                // Each row moves the page position down by the label height,
                                // scaled again for DPI.
                                P.Y += ControlHelper.ScaleByDpi(lbl1.Height, 0.3f);
                            }
                            #endregion
                            break;
                        case "CComboBox":
                            #region instance combobox
                            CComboBox cblist = new CComboBox();
                            cblist.Width = W;
                            cblist.Height = 21;
                            cblist.Location = new Point(P.X + butW + 1 + lblW, P.Y);
                            cblist.Name = "cbo" + property[0];
                            cblist.DropDownStyle = ComboBoxStyle.DropDownList;
                            cblist.DropDownWidth = 250;
                            if (property.Length >= 4)
                            {
                                using (System.Drawing.Graphics tmpCg = cblist.CreateGraphics())
                                {
                                    int maxWidth = 0;
                                    // Items are "value.key" pairs joined by ';'. For example,
                                    // "0.OPT_A;1.OPT_B" shows "0." followed by the localized
                                    // OPT_A. Entries without a dot are skipped, and the text after
                                    // the first dot is the resource key.
                                    string[] itmArray = property[3].Split(';');
                                    for (int id = 0; id < itmArray.Length; id++)
                                    {
                                        string[] nameArray = itmArray[id].Split('.');
                                        if (nameArray.Length >= 2)
                                        {
                                            string itemName = itmArray[id].Substring(itmArray[id].IndexOf('.') + 1);
                                            string itemNameValue = nameArray[0] + "." + Priratec.Global.ResourceHelper.ResourceManager[itemName, false];
                                            cblist.Items.Add(itemNameValue);
                                            // The widest measured item sets the drop-down width,
                                            // plus 20 pixels, so no entry is clipped in the open
                                            // list.
                                            maxWidth = Math.Max(maxWidth, Convert.ToInt32(tmpCg.MeasureString(itemNameValue, cblist.Font).Width));
                                        }
                                    }
                                    if (property.Length >= 5)
                                    {
                                        // Field 4 is a position in the list as actually filled, so
                                        // any skipped entries without a dot shift which item it
                                        // selects.
                                        cblist.SelectedIndex = Convert.ToInt16(property[4]);
                                    }
                                    cblist.DropDownWidth = maxWidth + 20;
                                }
                            }
                            if (!show)
                            {
                                tp.Controls.Add(cblist);
                            }
                            controlItems.Add(property[0], cblist);
                            if (!show)
                            {
                                P.Y += ControlHelper.ScaleByDpi(lbl1.Height, 0.3f);
                            }

                            #endregion
                            break;
                        case "CCheckedListBox":
                            #region instance checkedlistbox
                            CCheckedListBox clb = new CCheckedListBox();
                            clb.Width = W;
                            clb.BorderStyle = BorderStyle.FixedSingle;
                            clb.ThreeDCheckBoxes = false;
                            clb.Height = 48;
                            clb.CheckOnClick = true;
                            clb.ColumnWidth = 100;
                            clb.MultiColumn = true;
                            clb.Location = new Point(P.X + butW + 1 + lblW, P.Y);
                            clb.Name = "chk" + property[0];
                            clb.Font = Priratec.Windows.Forms.AppTheme.Font;
                            if (property.Length >= 4)
                            {
                                using (System.Drawing.Graphics tmpCg = clb.CreateGraphics())
                                {
                                    int maxWidth = 0;
                                    // A field 4 of 1 starts every item checked; any other value
                                    // starts them all unchecked.
                                    bool IsCheckAll = property.Length >= 5 && Convert.ToInt16(property[4]) == 1;

                                    string[] itmArray = property[3].Split(';');
                                    for (int id = 0; id < itmArray.Length; id++)
                                    {
                                        string itemName = Priratec.Global.ResourceHelper.ResourceManager[itmArray[id], false];

                                        // Adds 2 pixels per character on top of the measured
                                        // width. For example, a 5-character item gains 10 pixels.
                                        int charWidth = itemName.Length * 2;

                                        clb.Items.Add(itemName, IsCheckAll);
                                        maxWidth = Math.Max(maxWidth, Convert.ToInt32(tmpCg.MeasureString(itemName, clb.Font).Width) + charWidth);
                                    }
                                    // Because the list is multi-column, the column width is set to
                                    // the widest item plus 6 so every column fits its longest
                                    // text.
                                    clb.ColumnWidth = maxWidth + 6;
                                }
                            }
                            if (!show)
                            {
                                tp.Controls.Add(clb);
                            }
                            controlItems.Add(property[0], clb);
                            if (!show)
                            {
                                // The list is 48 pixels tall, so the row advance is a fixed scaled
                                // 50 instead of the label height.
                                P.Y += ControlHelper.ScaleByDpi(50, 0.3f);
                            }

                            #endregion
                            break;
                        case "CDateTimeTextBox":
                        case "CDateTimePicker":
                            #region instance CDateTimeTextBox
                            // Both type names are handled through the DateTimePicker base, and
                            // each keeps its own type name for the later casts in the value
                            // passes.
                            DateTimePicker dtctrl = null;
                            if (itype == "CDateTimePicker")
                            {
                                dtctrl = new CDateTimePicker();
                            }
                            else
                            {
                                dtctrl = new CDateTimeTextBox();
                            }
                            dtctrl.Width = W;
                            dtctrl.Height = 21;
                            dtctrl.Location = new Point(P.X + butW + 1 + lblW, P.Y);
                            dtctrl.Name = "dtp" + property[0];
                            // When the control's preset custom format is longer than 10
                            // characters, a full date-and-time pattern is used; otherwise the
                            // system date pattern is used.
                            if (dtctrl.CustomFormat.Length > 10)
                            {
                                dtctrl.CustomFormat = "yyyy-MM-dd HH:mm:ss";
                            }
                            else
                            {
                                dtctrl.CustomFormat = Priratec.Global.CompHelper.Information.SystemInfo.DATEPATTERN;
                            }
                            // Format must be Custom for the CustomFormat string above to take
                            // effect.
                            dtctrl.Format = DateTimePickerFormat.Custom;
                            if (!show)
                            {
                                tp.Controls.Add(dtctrl);
                            }
                            controlItems.Add(property[0], dtctrl);
                            if (!show)
                            {
                                P.Y += ControlHelper.ScaleByDpi(lbl1.Height, 0.3f);
                            }

                            #endregion
                            break;
                        case "CTextBox4Button":
                            #region instance CTextBox4Button
                            CTextBox4Button txtbtn4 = new CTextBox4Button();
                            txtbtn4.Width = W;
                            txtbtn4.Height = 21;
                            txtbtn4.Location = new Point(P.X + butW + 1 + lblW, P.Y);
                            txtbtn4.Name = "tbb" + property[0];
                            txtbtn4.TextDataType = EDataType.DTText;
                            if (property.Length >= 4)
                            {
                                // Field 3 gives the query window ID the button side of this
                                // control uses, and field 4 the initial text.
                                txtbtn4.QueryWinID = property[3];
                            }
                            if (property.Length >= 5)
                            {
                                txtbtn4.Text = property[4];
                            }
                            if (!show)
                            {
                                tp.Controls.Add(txtbtn4);
                            }
                            controlItems.Add(property[0], txtbtn4);
                            if (!show)
                            {
                                P.Y += ControlHelper.ScaleByDpi(lbl1.Height, 0.3f);
                            }

                            #endregion
                            break;
                        case "CTextBox":
                            #region instance CTextBox
                            CTextBox txt1 = new CTextBox();
                            txt1.Width = W;
                            txt1.Height = 21;
                            txt1.Location = new Point(P.X + butW + 1 + lblW, P.Y);
                            txt1.Name = "txt" + property[0];
                            // Field 3 is the initial text, and field 4 replaces it when present.
                            txt1.Text = property[3];
                            if (property.Length >= 5)
                            {
                                txt1.Text = property[4];
                            }
                            if (!show)
                            {
                                tp.Controls.Add(txt1);
                            }
                            controlItems.Add(property[0], txt1);
                            if (!show)
                            {
                                P.Y += ControlHelper.ScaleByDpi(lbl1.Height, 0.3f);
                            }
                            #endregion
                            break;
                    }

                    // Stores the advanced position so the next field on this page starts below
                    // this row.
                    tp.Tag = P;
                }
            }

            // The catch-all page is detached when no field landed on it, so an empty extra tab is
            // not shown.
            if (((TabPage)catalogTP[""]).Controls.Count == 0)
            {
                ((TabPage)catalogTP[""]).Parent = null;
            }
        }

        /// <summary>
        /// Fills controls built by CreateControls from the first table of propertyData, matching
        /// each spec line's field name against FLD_NAME; it needs the same spec and hashtable that
        /// were used to build them.
        /// </summary>
        public static void SetControlsValue(System.Data.DataSet propertyData, Hashtable controlItems, string stringList)
        {
            if (string.IsNullOrEmpty(stringList))
            {
                return;
            }
            // Without a table there are no stored values, so every control keeps the default it
            // was created with.
            if (propertyData == null || propertyData.Tables.Count == 0)
            {
                return;
            }
            string stmpList = stringList;
            string[] propertyArray = stmpList.Split('\n');
            foreach (string propertyLine in propertyArray)
            {
                string[] property = propertyLine.ToString().Split(',');
                if (property != null && property.Length >= 5)
                {
                    string itype = property[1];
                    // Each type name selects a setter. The setters look up the control by field
                    // name and do nothing when the hashtable has no entry for it.
                    switch (itype)
                    {
                        case "CCheckBox":
                            CPropertyCtrlsHelper.SetCheckBoxValue(propertyData, controlItems, property);
                            break;
                        case "CComboBox":
                            CPropertyCtrlsHelper.SetComboBoxValue(propertyData, controlItems, property);
                            break;
                        case "CCheckedListBox":
                            CPropertyCtrlsHelper.SetCheckedListBoxValue(propertyData, controlItems, property);
                            break;
                        case "CDateTimePicker":
                            CPropertyCtrlsHelper.SetDateTimePickerValue(propertyData, controlItems, property);
                            break;
                        case "CDateTimeTextBox":
                            CPropertyCtrlsHelper.SetDateTimeTextBoxValue(propertyData, controlItems, property);
                            break;
                        case "CTextBox4Button":
                            CPropertyCtrlsHelper.SetTextBox4ButtonValue(propertyData, controlItems, property);
                            break;
                        case "CNumericUpDown":
                            CPropertyCtrlsHelper.SetNumericUpDownValue(propertyData, controlItems, property);
                            break;
                        case "CTextBox":
                            CPropertyCtrlsHelper.SetTextBoxValue(propertyData, controlItems, property);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the first matching FLD_VALUE into the text box as text; with no matching row, the
        /// text stays as created.
        /// </summary>
        private static void SetTextBoxValue(System.Data.DataSet teTotalRecordCount, Hashtable controlItems, string[] property)
        {
            CTextBox tb = (CTextBox)controlItems[property[0]];
            if (tb != null)
            {
                // DataTable.Select returns every row whose FLD_NAME equals the field name; only
                // the first is used.
                DataRow[] rs = teTotalRecordCount.Tables[0].Select("FLD_NAME = '" + property[0] + "'");
                if (rs != null && rs.Length > 0)
                {
                    tb.Text = rs[0]["FLD_VALUE"].ToString();
                }
            }
        }

        /// <summary>
        /// Loads a decimal into the numeric control.
        /// </summary>
        private static void SetNumericUpDownValue(System.Data.DataSet teTotalRecordCount, Hashtable controlItems, string[] property)
        {
            CNumericUpDown tb = (CNumericUpDown)controlItems[property[0]];
            if (tb != null)
            {
                DataRow[] rs = teTotalRecordCount.Tables[0].Select("FLD_NAME = '" + property[0] + "'");
                if (rs != null && rs.Length > 0)
                {
                    // A value that does not convert to decimal sets the control to 0 and also
                    // rewrites the stored row to 0, so control and data agree.
                    try
                    {
                        tb.Value = Convert.ToDecimal(rs[0]["FLD_VALUE"]);
                    }
                    catch
                    {
                        tb.Value = 0;
                        rs[0]["FLD_VALUE"] = 0;
                    }
                }
            }
        }

        private static void SetTextBox4ButtonValue(System.Data.DataSet teTotalRecordCount, Hashtable controlItems, string[] property)
        {
            CTextBox4Button tb = (CTextBox4Button)controlItems[property[0]];
            if (tb != null)
            {
                DataRow[] rs = teTotalRecordCount.Tables[0].Select("FLD_NAME = '" + property[0] + "'");
                if (rs != null && rs.Length > 0)
                {
                    tb.Text = rs[0]["FLD_VALUE"].ToString();
                }
            }
        }

        /// <summary>
        /// An empty stored value sets the picker to its MinDate instead of leaving the previous
        /// date.
        /// </summary>
        private static void SetDateTimePickerValue(System.Data.DataSet teTotalRecordCount, Hashtable controlItems, string[] property)
        {
            CDateTimePicker tb = (CDateTimePicker)controlItems[property[0]];
            if (tb != null)
            {
                DataRow[] rs = teTotalRecordCount.Tables[0].Select("FLD_NAME = '" + property[0] + "'");
                if (rs != null && rs.Length > 0)
                {
                    if (!string.IsNullOrEmpty(rs[0]["FLD_VALUE"].ToString()))
                        tb.Value = Convert.ToDateTime(rs[0]["FLD_VALUE"]);
                    else
                        tb.Value = tb.MinDate;
                }
            }
        }

        /// <summary>
        /// An empty stored value clears the text box by setting its Value to null.
        /// </summary>
        private static void SetDateTimeTextBoxValue(System.Data.DataSet teTotalRecordCount, Hashtable controlItems, string[] property)
        {
            CDateTimeTextBox tb = (CDateTimeTextBox)controlItems[property[0]];
            if (tb != null)
            {
                DataRow[] rs = teTotalRecordCount.Tables[0].Select("FLD_NAME = '" + property[0] + "'");
                if (rs != null && rs.Length > 0)
                {
                    if (!string.IsNullOrEmpty(rs[0]["FLD_VALUE"].ToString()))
                        tb.Value = Convert.ToDateTime(rs[0]["FLD_VALUE"]);
                    else
                        tb.Value = null;
                }
            }
        }

        /// <summary>
        /// Stored values are item indexes joined by ';'. For example, "0;2" checks items 0 and 2.
        /// </summary>
        private static void SetCheckedListBoxValue(System.Data.DataSet teTotalRecordCount, Hashtable controlItems, string[] property)
        {
            CCheckedListBox tb = (CCheckedListBox)controlItems[property[0]];
            if (tb != null)
            {
                DataRow[] rs = teTotalRecordCount.Tables[0].Select("FLD_NAME = '" + property[0] + "'");
                if (rs != null && rs.Length > 0)
                {
                    // Every item is unchecked first, so only the stored indexes end up checked and
                    // the create-time defaults are dropped.
                    for (int i = 0; i < tb.Items.Count; i++)
                    {
                        tb.SetItemChecked(i, false);
                    }
                    string selValue = rs[0]["FLD_VALUE"].ToString();
                    if (selValue.Length > 0)
                    {
                        string[] selArray = selValue.Split(';');
                        for (int i = 0; i < selArray.Length; i++)
                        {
                            tb.SetItemChecked(int.Parse(selArray[i]), true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The stored value is an item index.
        /// </summary>
        private static void SetComboBoxValue(System.Data.DataSet teTotalRecordCount, Hashtable controlItems, string[] property)
        {
            CComboBox tb = (CComboBox)controlItems[property[0]];
            if (tb != null)
            {
                DataRow[] rs = teTotalRecordCount.Tables[0].Select("FLD_NAME = '" + property[0] + "'");
                if (rs != null && rs.Length > 0)
                {
                    // A value that is not a number or not a valid index falls back to index 0 and
                    // rewrites the row to 0.
                    try
                    {
                        tb.SelectedIndex = Convert.ToInt16(rs[0]["FLD_VALUE"]);
                    }
                    catch
                    {
                        tb.SelectedIndex = 0;
                        rs[0]["FLD_VALUE"] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// "T" means checked and anything else unchecked; a failure sets unchecked and stores "F".
        /// </summary>
        private static void SetCheckBoxValue(System.Data.DataSet teTotalRecordCount, Hashtable controlItems, string[] property)
        {
            CCheckBox tb = (CCheckBox)controlItems[property[0]];
            if (tb != null)
            {
                DataRow[] rs = teTotalRecordCount.Tables[0].Select("FLD_NAME = '" + property[0] + "'");
                if (rs != null && rs.Length > 0)
                {
                    try
                    {
                        tb.Checked = rs[0]["FLD_VALUE"].ToString().Equals("T") ? true : false;
                    }
                    catch
                    {
                        tb.Checked = false;
                        rs[0]["FLD_VALUE"] = "F";
                    }
                }
            }
        }

        /// <summary>
        /// Writes control values back into the first table, matching field names against FLD_NAME
        /// as the load pass does. Existing rows are changed only when the stored value differs.
        /// Missing rows are added with COMPNO, USR, PGM, FLD_NAME and FLD_VALUE, so the table must
        /// have those columns.
        /// </summary>
        public static void GetControlsValue(System.Data.DataSet propertyData, Hashtable controlItems, string stringList, string pgm)
        {
            if (string.IsNullOrEmpty(stringList))
            {
                return;
            }
            if (propertyData == null || propertyData.Tables.Count == 0)
            {
                return;
            }
            string stmpList = stringList;
            string[] propertyArray = stmpList.Split('\n');
            foreach (string propertyLine in propertyArray)
            {
                string[] property = propertyLine.ToString().Split(',');
                if (property != null && property.Length >= 5)
                {
                    string itype = property[1];
                    switch (itype)
                    {
                        case "CCheckBox":
                            CPropertyCtrlsHelper.GetCheckBoxValue(propertyData, controlItems, pgm, property);
                            break;
                        case "CComboBox":
                            CPropertyCtrlsHelper.GetComboBoxValue(propertyData, controlItems, pgm, property);
                            break;
                        case "CCheckedListBox":
                            CPropertyCtrlsHelper.GetCheckedListBoxValue(propertyData, controlItems, pgm, property);
                            break;
                        case "CDateTimeTextBox":
                            CPropertyCtrlsHelper.GetDateTimeTextBoxValue(propertyData, controlItems, pgm, property);
                            break;
                        case "CDateTimePicker":
                            CPropertyCtrlsHelper.GetDateTimePickerValue(propertyData, controlItems, pgm, property);
                            break;
                        case "CTextBox4Button":
                            CPropertyCtrlsHelper.GetTextBox4ButtonValue(propertyData, controlItems, pgm, property);
                            break;
                        case "CNumericUpDown":
                            CPropertyCtrlsHelper.GetNumericUpDownValue(propertyData, controlItems, pgm, property);
                            break;
                        case "CTextBox":
                            CPropertyCtrlsHelper.GetTextBoxValue(propertyData, controlItems, pgm, property);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Compares the stored text with the box text and assigns only on a difference, so an
        /// unchanged field is left untouched.
        /// </summary>
        private static void GetTextBoxValue(System.Data.DataSet teTotalRecordCount, Hashtable controlItems, string pgm, string[] property)
        {
            CTextBox tb = (CTextBox)controlItems[property[0]];
            if (tb != null)
            {
                DataRow[] rs = teTotalRecordCount.Tables[0].Select("FLD_NAME = '" + property[0] + "'");
                if (rs != null && rs.Length > 0)
                {
                    if (!rs[0]["FLD_VALUE"].ToString().Equals(tb.Text))
                    {
                        rs[0]["FLD_VALUE"] = tb.Text;
                    }
                }
                else
                {
                    // A field with no stored row gets a new one keyed by company, logged-in user,
                    // program and field name.
                    DataRow newrow = teTotalRecordCount.Tables[0].NewRow();
                    newrow["COMPNO"] = Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO;
                    newrow["USR"] = LoginUserHelper.USERID;
                    newrow["PGM"] = pgm;
                    newrow["FLD_NAME"] = property[0];
                    newrow["FLD_VALUE"] = tb.Text;
                    teTotalRecordCount.Tables[0].Rows.Add(newrow);
                }
            }
        }

        private static void GetNumericUpDownValue(System.Data.DataSet teTotalRecordCount, Hashtable controlItems, string pgm, string[] property)
        {
            CNumericUpDown tb = (CNumericUpDown)controlItems[property[0]];
            if (tb != null)
            {
                DataRow[] rs = teTotalRecordCount.Tables[0].Select("FLD_NAME = '" + property[0] + "'");
                if (rs != null && rs.Length > 0)
                {
                    // The stored text is compared with the control's Text, but the decimal Value
                    // is what gets written.
                    if (!rs[0]["FLD_VALUE"].ToString().Equals(tb.Text))
                    {
                        rs[0]["FLD_VALUE"] = tb.Value;
                    }
                }
                else
                {
                    DataRow newrow = teTotalRecordCount.Tables[0].NewRow();
                    newrow["COMPNO"] = Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO;
                    newrow["USR"] = LoginUserHelper.USERID;
                    newrow["PGM"] = pgm;
                    newrow["FLD_NAME"] = property[0];
                    newrow["FLD_VALUE"] = tb.Value;
                    teTotalRecordCount.Tables[0].Rows.Add(newrow);
                }
            }
        }

        private static void GetTextBox4ButtonValue(System.Data.DataSet teTotalRecordCount, Hashtable controlItems, string pgm, string[] property)
        {
            CTextBox4Button tb = (CTextBox4Button)controlItems[property[0]];
            if (tb != null)
            {
                DataRow[] rs = teTotalRecordCount.Tables[0].Select("FLD_NAME = '" + property[0] + "'");
                if (rs != null && rs.Length > 0)
                {
                    if (!rs[0]["FLD_VALUE"].ToString().Equals(tb.Text))
                    {
                        rs[0]["FLD_VALUE"] = tb.Text;
                    }
                }
                else
                {
                    DataRow newrow = teTotalRecordCount.Tables[0].NewRow();
                    newrow["COMPNO"] = Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO;
                    newrow["USR"] = LoginUserHelper.USERID;
                    newrow["PGM"] = pgm;
                    newrow["FLD_NAME"] = property[0];
                    newrow["FLD_VALUE"] = tb.Text;
                    teTotalRecordCount.Tables[0].Rows.Add(newrow);
                }
            }
        }

        private static void GetDateTimePickerValue(System.Data.DataSet teTotalRecordCount, Hashtable controlItems, string pgm, string[] property)
        {
            CDateTimePicker tb = (CDateTimePicker)controlItems[property[0]];
            if (tb != null)
            {
                DataRow[] rs = teTotalRecordCount.Tables[0].Select("FLD_NAME = '" + property[0] + "'");
                if (rs != null && rs.Length > 0)
                {
                    // The comparison uses the stored value's string form against
                    // DateTime.ToString, so both sides follow the current culture's format.
                    if (!rs[0]["FLD_VALUE"].ToString().Equals(tb.Value.ToString()))
                    {
                        rs[0]["FLD_VALUE"] = tb.Value;
                    }
                }
                else
                {
                    DataRow newrow = teTotalRecordCount.Tables[0].NewRow();
                    newrow["COMPNO"] = Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO;
                    newrow["USR"] = LoginUserHelper.USERID;
                    newrow["PGM"] = pgm;
                    newrow["FLD_NAME"] = property[0];
                    newrow["FLD_VALUE"] = tb.Value;
                    teTotalRecordCount.Tables[0].Rows.Add(newrow);
                }
            }
        }

        private static void GetDateTimeTextBoxValue(System.Data.DataSet teTotalRecordCount, Hashtable controlItems, string pgm, string[] property)
        {
            CDateTimeTextBox tb = (CDateTimeTextBox)controlItems[property[0]];
            if (tb != null)
            {
                DataRow[] rs = teTotalRecordCount.Tables[0].Select("FLD_NAME = '" + property[0] + "'");
                if (rs != null && rs.Length > 0)
                {
                    // Same pattern as the picker: compare string forms and store the control's
                    // Value when they differ.
                    if (!rs[0]["FLD_VALUE"].ToString().Equals(tb.Value.ToString()))
                    {
                        rs[0]["FLD_VALUE"] = tb.Value;
                    }
                }
                else
                {
                    DataRow newrow = teTotalRecordCount.Tables[0].NewRow();
                    newrow["COMPNO"] = Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO;
                    newrow["USR"] = LoginUserHelper.USERID;
                    newrow["PGM"] = pgm;
                    newrow["FLD_NAME"] = property[0];
                    newrow["FLD_VALUE"] = tb.Value;
                    teTotalRecordCount.Tables[0].Rows.Add(newrow);
                }
            }
        }

        private static void GetCheckedListBoxValue(System.Data.DataSet teTotalRecordCount, Hashtable controlItems, string pgm, string[] property)
        {
            CCheckedListBox tb = (CCheckedListBox)controlItems[property[0]];
            if (tb != null)
            {
                string checkValue = string.Empty;
                // Checked indexes are joined with ';'. For example, items 0 and 2 give "0;2", the
                // format SetCheckedListBoxValue reads back.
                for (int i = 0; i < tb.CheckedIndices.Count; i++)
                {
                    if (checkValue.Length > 0)
                    {
                        checkValue += ";";
                    }
                    checkValue += tb.CheckedIndices[i].ToString();
                }
                DataRow[] rs = teTotalRecordCount.Tables[0].Select("FLD_NAME = '" + property[0] + "'");
                if (rs != null && rs.Length > 0)
                {
                    if (!rs[0]["FLD_VALUE"].ToString().Equals(checkValue))
                    {
                        rs[0]["FLD_VALUE"] = checkValue;
                    }
                }
                else
                {
                    DataRow newrow = teTotalRecordCount.Tables[0].NewRow();
                    newrow["COMPNO"] = Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO;
                    newrow["USR"] = LoginUserHelper.USERID;
                    newrow["PGM"] = pgm;
                    newrow["FLD_NAME"] = property[0];
                    newrow["FLD_VALUE"] = checkValue;
                    teTotalRecordCount.Tables[0].Rows.Add(newrow);
                }
            }
        }

        private static void GetComboBoxValue(System.Data.DataSet teTotalRecordCount, Hashtable controlItems, string pgm, string[] property)
        {
            CComboBox tb = (CComboBox)controlItems[property[0]];
            if (tb != null)
            {
                DataRow[] rs = teTotalRecordCount.Tables[0].Select("FLD_NAME = '" + property[0] + "'");
                if (rs != null && rs.Length > 0)
                {
                    // A stored value that is not a number is treated as -1, which forces a write
                    // unless nothing is selected.
                    int val = -1;
                    try
                    {
                        val = Convert.ToInt32(rs[0]["FLD_VALUE"]);
                    }
                    catch { val = -1; }
                    if (val != tb.SelectedIndex)
                    {
                        // The selected index is stored, not the item text, matching how
                        // SetComboBoxValue reads it.
                        rs[0]["FLD_VALUE"] = tb.SelectedIndex;
                    }
                }
                else
                {
                    DataRow newrow = teTotalRecordCount.Tables[0].NewRow();
                    newrow["COMPNO"] = Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO;
                    newrow["USR"] = LoginUserHelper.USERID;
                    newrow["PGM"] = pgm;
                    newrow["FLD_NAME"] = property[0];
                    newrow["FLD_VALUE"] = tb.SelectedIndex;
                    teTotalRecordCount.Tables[0].Rows.Add(newrow);
                }
            }
        }

        private static void GetCheckBoxValue(System.Data.DataSet teTotalRecordCount, Hashtable controlItems, string pgm, string[] property)
        {
            CCheckBox tb = (CCheckBox)controlItems[property[0]];
            if (tb != null)
            {
                DataRow[] rs = teTotalRecordCount.Tables[0].Select("FLD_NAME = '" + property[0] + "'");
                if (rs != null && rs.Length > 0)
                {
                    // The state is stored as "T" or "F", the same letters used for defaults and
                    // for loading.
                    string val = tb.Checked ? "T" : "F";
                    if (!rs[0]["FLD_VALUE"].ToString().Equals(val))
                    {
                        rs[0]["FLD_VALUE"] = val;
                    }
                }
                else
                {
                    DataRow newrow = teTotalRecordCount.Tables[0].NewRow();
                    newrow["COMPNO"] = Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO;
                    newrow["USR"] = LoginUserHelper.USERID;
                    newrow["PGM"] = pgm;
                    newrow["FLD_NAME"] = property[0];
                    newrow["FLD_VALUE"] = tb.Checked ? "T" : "F";
                    teTotalRecordCount.Tables[0].Rows.Add(newrow);
                }
            }
        }

        /// <summary>
        /// Shared click handler for every help button. It reads the caption and tooltip pair from
        /// the button's Tag and shows it in a modal content dialog.
        /// </summary>
        private static void CPropertyCtrlsHelper_Click(object sender, EventArgs e)
        {
            Control ctrl = (Control)sender;
            string[] tagValue = (string[])ctrl.Tag;
            // Only a two-element Tag matches what CreateControls stores; anything else leaves the
            // click with no effect.
            if (tagValue != null && tagValue.Length == 2)
            {
                using (CContentListForm listForm = new CContentListForm())
                {
                    listForm.Text = CResourceManager.GetValue("CPROPERTYFORM.HELPFORMTITLE");
                    listForm.Title = CResourceManager.GetValue("CPROPERTYFORM.HELPFORMTITLE") + " -> " + tagValue[0];
                    listForm.Content = tagValue[1];
                    // The button location is converted through its parent to screen coordinates,
                    // so the dialog opens just below the button.
                    Point p = ctrl.Parent.PointToScreen(ctrl.Location);
                    listForm.Location = new Point(p.X, p.Y + ctrl.Height);
                    listForm.ShowDialog();
                }
            }
        }
    }
}
