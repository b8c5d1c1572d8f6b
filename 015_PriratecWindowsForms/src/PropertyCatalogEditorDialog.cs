/*
 * A borderless list box used as drop-down content; it shows each CatalogInfo's Title and keeps the
 * Catalog value of the selected item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 属性配置面板编辑器对话框
    /// </summary>
    public sealed class PropertyCatalogEditorDialog : System.Windows.Forms.ListBox
    {
        private List<CatalogInfo> _catalogList;
        private string _catalog;

        // Methods
        public PropertyCatalogEditorDialog(List<CatalogInfo> catalogList)
        {
            this._catalogList = catalogList;
            this._catalog = string.Empty;
            this.BorderStyle = BorderStyle.None;
            this.Size = new System.Drawing.Size(100, 100);
            // An empty list is never bound, so it shows no items and Catalog stays empty.
            if (catalogList.Count > 0)
            {
                this.DisplayMember = "Title";
                this.ValueMember = "Catalog";
                this.DataSource = catalogList;
            }
        }

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // With no selection, Catalog is reset to an empty string; otherwise it holds the
            // selected item's Catalog value as text.
            if (this.SelectedIndex != -1)
            {
                this._catalog = this.SelectedValue.ToString();
            }
            else
            {
                this._catalog = string.Empty;
            }
        }

        // Properties
        public string Catalog
        {
            get
            {
                return _catalog;
            }
        }
    }
}
