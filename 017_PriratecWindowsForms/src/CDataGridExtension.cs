/*
 * Fetches a named column style from a CDataGrid's table style and casts it to the requested style
 * type.
 */
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{    
    //控件扩展方法，这些扩展方法对控件的作用为：
    //获取表格的列样式
    public static class CDataGridExtension
    {
        public static T GetColumnStyles<T>(this CDataGrid instance,string columnName) where T : DataGridColumnStyle
        { 
            return (T)instance.DBGridTableStyle.GridColumnStyles[columnName]; 
        }  
    }
}
