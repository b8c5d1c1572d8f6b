/*
 * Shows a fixed tool window whose view menu lists control kinds, and maps the selected item to a
 * design control type through GetSelectedDesignType. That method reads the selection, then puts it
 * back on the cursor item. So a pick is handed out once, and later calls return null until the
 * user picks again. The window is created with the cursor item selected. Closing it only hides it,
 * so the same instance and its selection live on.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.Collections;

namespace App.Design
{
	internal class ToolboxForm : Priratec.Windows.Forms.CForm
	{
		public ToolboxForm()
		{
			InitializeComponent();
			// InitializeComponent leaves the query text box item selected. This line replaces that
			// with the cursor item, which maps to no type.
			viewMenu.SelectedItem = cursorItem;
		}
        public Type GetSelectedDesignType()
        {
            // Stays null for the cursor item or any item not matched below, so callers get null
            // when no control kind is picked.
            Type ctrl = null;
            if (viewMenu.SelectedItem == labelItem)
                ctrl = typeof(Priratec.Design.Controls.DesLabel);
            else if (viewMenu.SelectedItem == textBoxItem)
                ctrl = typeof(Priratec.Design.Controls.DesTextBox);
            else if (viewMenu.SelectedItem == dateTimeItem)
                ctrl = typeof(Priratec.Design.Controls.DesDateTimePicker);
            else if (viewMenu.SelectedItem == queryTextBoxItem)
                ctrl = typeof(Priratec.Design.Controls.DesTextBox4Button);
            else if (viewMenu.SelectedItem == comboBoxItem)
                ctrl = typeof(Priratec.Design.Controls.DesComboBox);
            else if (viewMenu.SelectedItem == this.checkBoxItem)
                ctrl = typeof(Priratec.Design.Controls.DesCheckBox);
            else if (viewMenu.SelectedItem == radioButtonItem)
                ctrl = typeof(Priratec.Design.Controls.DesRadioButton);
            else if (viewMenu.SelectedItem == dataGridItem)
                ctrl = typeof(Priratec.Design.Controls.DesDataGrid);
            else if (viewMenu.SelectedItem == radioButtonListItem)
                ctrl = typeof(Priratec.Design.Controls.DesRadioButtonList);
            else if (viewMenu.SelectedItem == helpButtonItem)
                ctrl = typeof(Priratec.Design.Controls.DesHelpButton);
            // Resetting after the read means that if Label is picked, the first call returns
            // DesLabel and a second call without a new pick returns null.
            viewMenu.SelectedItem = cursorItem;
            return ctrl;
        }
		private System.ComponentModel.IContainer components;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolboxForm));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.queryTextBoxItem = new Priratec.Windows.Forms.Collections.CViewItem();
            this.cursorItem = new Priratec.Windows.Forms.Collections.CViewItem();
            this.labelItem = new Priratec.Windows.Forms.Collections.CViewItem();
            this.textBoxItem = new Priratec.Windows.Forms.Collections.CViewItem();
            this.dateTimeItem = new Priratec.Windows.Forms.Collections.CViewItem();
            this.comboBoxItem = new Priratec.Windows.Forms.Collections.CViewItem();
            this.checkBoxItem = new Priratec.Windows.Forms.Collections.CViewItem();
            this.radioButtonItem = new Priratec.Windows.Forms.Collections.CViewItem();
            this.dataGridItem = new Priratec.Windows.Forms.Collections.CViewItem();
            this.radioButtonListItem = new Priratec.Windows.Forms.Collections.CViewItem();
            this.viewMenu = new Priratec.Windows.Forms.CViewMenu();
            this.helpButtonItem = new Priratec.Windows.Forms.Collections.CViewItem();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "cursor.ico");
            this.imageList.Images.SetKeyName(1, "label.ico");
            this.imageList.Images.SetKeyName(2, "textbox.ico");
            this.imageList.Images.SetKeyName(3, "datetimepicken.ico");
            this.imageList.Images.SetKeyName(4, "combobox.ico");
            this.imageList.Images.SetKeyName(5, "checkbox.ico");
            this.imageList.Images.SetKeyName(6, "radiobutton.ico");
            this.imageList.Images.SetKeyName(7, "grid.ico");
            this.imageList.Images.SetKeyName(8, "Help.ico");
            // 
            // queryTextBoxItem
            // 
            this.queryTextBoxItem.ImageIndex = 2;
            this.queryTextBoxItem.Text = "QueryWinTextBox";
            // 
            // cursorItem
            // 
            this.cursorItem.ImageIndex = 0;
            this.cursorItem.Text = "Cursor";
            // 
            // labelItem
            // 
            this.labelItem.ImageIndex = 1;
            this.labelItem.Text = "Label";
            // 
            // textBoxItem
            // 
            this.textBoxItem.ImageIndex = 2;
            this.textBoxItem.Text = "TextBox";
            // 
            // dateTimeItem
            // 
            this.dateTimeItem.ImageIndex = 3;
            this.dateTimeItem.Text = "DateTime";
            // 
            // comboBoxItem
            // 
            this.comboBoxItem.ImageIndex = 4;
            this.comboBoxItem.Text = "ComboBox";
            // 
            // checkBoxItem
            // 
            this.checkBoxItem.ImageIndex = 5;
            this.checkBoxItem.Text = "CheckBox";
            // 
            // radioButtonItem
            // 
            this.radioButtonItem.ImageIndex = 6;
            this.radioButtonItem.Text = "RadioButton";
            // 
            // dataGridItem
            // 
            this.dataGridItem.ImageIndex = 7;
            this.dataGridItem.Text = "DataGrid";
            // 
            // radioButtonListItem
            // 
            this.radioButtonListItem.ImageIndex = 2;
            this.radioButtonListItem.Text = "RadioButtonList";
            // 
            // viewMenu
            // 
            this.viewMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.viewMenu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.viewMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewMenu.Image = this.imageList;
            this.viewMenu.ImageSize = new System.Drawing.Size(20, 20);
            this.viewMenu.Location = new System.Drawing.Point(0, 0);
            this.viewMenu.Name = "cViewMenu1";
            this.viewMenu.SelectedItem = this.queryTextBoxItem;
            this.viewMenu.Size = new System.Drawing.Size(122, 521);
            this.viewMenu.TabIndex = 0;
            this.viewMenu.Text = "cViewMenu1";
            this.viewMenu.ViewItems.Add(this.cursorItem);
            this.viewMenu.ViewItems.Add(this.labelItem);
            this.viewMenu.ViewItems.Add(this.textBoxItem);
            this.viewMenu.ViewItems.Add(this.dateTimeItem);
            this.viewMenu.ViewItems.Add(this.queryTextBoxItem);
            this.viewMenu.ViewItems.Add(this.comboBoxItem);
            this.viewMenu.ViewItems.Add(this.checkBoxItem);
            this.viewMenu.ViewItems.Add(this.radioButtonItem);
            this.viewMenu.ViewItems.Add(this.dataGridItem);
            this.viewMenu.ViewItems.Add(this.radioButtonListItem);
            this.viewMenu.ViewItems.Add(this.helpButtonItem);
            // 
            // helpButtonItem
            // 
            this.helpButtonItem.ImageIndex = 8;
            this.helpButtonItem.Text = "HelpButton";
            // 
            // DesToolboxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(122, 521);
            this.Controls.Add(this.viewMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DesToolboxForm";
            this.ShowInTaskbar = false;
            this.Text = "Toolbox";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ToolboxForm_FormClosing);
            this.Load += new System.EventHandler(this.ToolboxForm_Load);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing the container also releases the image list, which was created with it.
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void ToolboxForm_Load(object sender, System.EventArgs e)
		{
					
		}
        private ImageList imageList;
        private CViewItem textBoxItem;
        private CViewItem checkBoxItem;
        private CViewItem comboBoxItem;
        private CViewItem radioButtonItem;
        private CViewItem cursorItem;
        private CViewItem dateTimeItem;
        private CViewItem labelItem;
        private CViewItem dataGridItem;
        private CViewItem queryTextBoxItem;
        private CViewItem radioButtonListItem;
        private CViewMenu viewMenu;
        private CViewItem helpButtonItem;

        private void ToolboxForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close and hiding the form keeps this instance and its items alive, so
            // it can be shown again without being rebuilt.
            e.Cancel = true;
            Hide();
        }
	}
}
