/*
 * Holds the settings for one grid column, and lets an attached column object override some of them
 * once it is assigned through ColumnStyle. ColumnName, HeaderText, Width and OutOfPSWD check the
 * attached column first. If there is none, they fall back to fields set by the constructor or by
 * setters, so their results change when ColumnStyle is assigned or cleared. The other properties
 * are plain stored values. These include the header warning texts, which start as a fresh
 * CWarnHintInfo with empty strings.
 */
using System;
using Priratec.Common.CommonVar;
using Priratec.Windows.Forms;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// 列数据类型的信息
	/// </summary>
	public class CColumnStyleInfo
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="columnName"></param>
		public CColumnStyleInfo(string columnName)
		{
			// The given name seeds both the fallback column name and the fallback header text, and
			// the database type is string until DBType is set.
			m_columnName = columnName;
			m_sHeaderText = columnName;
			m_DBType = typeof(string);
            this.m_eColumnHeaderType = EColumnHeaderType.None;
            this.m_WarnHintInfo = new CWarnHintInfo();
		}

        #region -- 表头警示灯相关属性

        /// <summary>
        /// Created in the constructor, so it is null only if a caller assigns null through
        /// WarnHintInfo.
        /// </summary>
        private CWarnHintInfo m_WarnHintInfo;
        /// <summary>
        /// 警示灯相关属性
        /// </summary>
        public CWarnHintInfo WarnHintInfo
        {
            get { return m_WarnHintInfo; }
            set { m_WarnHintInfo = value; }
        }

        private EColumnHeaderType m_eColumnHeaderType;
        /// <summary>
        /// 表头显示的类型
        /// </summary>
        public EColumnHeaderType ColumnHeaderType
        {
            get { return m_eColumnHeaderType; }
            set { m_eColumnHeaderType = value; }
        }

        /// <summary>
        /// 联合Column名称
        /// </summary>
        public string UniteName
        {
            get { return this.m_strUniteName; }
            set { this.m_strUniteName = value; }
        }
        private string m_strUniteName = string.Empty;

        /// <summary>
        /// 联合Column的标题
        /// </summary>
        public string UniteText
        {
            get { return this.m_strUniteText; }
            set { this.m_strUniteText = value; }
        }
        private string m_strUniteText = string.Empty;

        /// <summary>
        /// 横轴Column名称
        /// </summary>
        public string HorizontalName
        {
            get { return this.m_strHorizontalName; }
            set { this.m_strHorizontalName = value; }
        }
        private string m_strHorizontalName = string.Empty;

        /// <summary>
        /// 横轴Column的标题
        /// </summary>
        public string HorizontalText
        {
            get { return this.m_strHorizontalText; }
            set { this.m_strHorizontalText = value; }
        }
        private string m_strHorizontalText = string.Empty;

        /// <summary>
        /// 纵轴Column名称
        /// </summary>
        public string VerticalName
        {
            get { return this.m_strVerticalName; }
            set { this.m_strVerticalName = value; }
        }
        private string m_strVerticalName = string.Empty;

        /// <summary>
        /// 纵轴Column的标题
        /// </summary>
        public string VerticalText
        {
            get { return this.m_strVerticalText; }
            set { this.m_strVerticalText = value; }
        }
        private string m_strVerticalText = string.Empty;

        #endregion

        /// <summary>
        /// 密码判断
        /// </summary>
        public bool OutOfPSWD
        {
            get 
            {
                // While a column object is attached, its value wins; the setter writes only the
                // local field, so a value set now is seen only after ColumnStyle becomes null
                // again.
                if (this.m_columnStyle != null)
                {
                    return this.m_columnStyle.OutOfPSWD;
                }
                return m_bOutOfPSWD; 
            }
            set { m_bOutOfPSWD = value; }
        }

        /// <summary>
        /// 列宽
        /// </summary>
        public int Width
        {
            get
            {
                // The attached column's width is used only when it is positive and locked,
                // otherwise DefaultWidth applies; e.g. attached Width 120 with Lock true gives
                // 120, while Lock false or Width 0 gives DefaultWidth.
                if (m_columnStyle != null && m_columnStyle.Width > 0 && m_columnStyle.Lock)
                {
                    return m_columnStyle.Width;
                }
                else
                {
                    return m_iDefaultWidth;
                }
            }
        }
        private int m_iDefaultWidth;

        /// <summary>
        /// 获取或设置Grid列的宽度（字符串长度）
        /// </summary>
        public int DefaultWidth
        {
            get { return this.m_iDefaultWidth; }
            set { this.m_iDefaultWidth = value; }
        }

        bool m_bOutOfPSWD = false;

        /// <summary>
        /// 列样式
        /// </summary>
        public ICGridColumn ColumnStyle
        {
            get { return m_columnStyle; }
            set { m_columnStyle = value; }
        }

        /// <summary>
        /// Null means no column is attached; each property that consults it checks for null first.
        /// </summary>
        ICGridColumn m_columnStyle;

        /// <summary>
        /// 列状态
        /// </summary>
        public EColumnState ColumnState
        {
            get { return this.m_eColumnState; }
            set { this.m_eColumnState = value; }
        }
        /// <summary>
        /// The collection's GetDisplayList keeps only columns whose state is Show or
        /// Hide_ShowColumn.
        /// </summary>
        EColumnState m_eColumnState;

        /// <summary>
        /// 列是否是键值
        /// </summary>
        public bool IsPrimaryKey
        {
            get { return this.m_bIsPrimaryKey; }
            set { this.m_bIsPrimaryKey = value; }
        }
        /// <summary>
        /// The collection's GetPrimaryKeyList reads this to pick key columns.
        /// </summary>
        bool m_bIsPrimaryKey = false;

        /// <summary>
        /// 列名
        /// </summary>
        public string ColumnName
        {
            get
            {
                // With a column attached, the name comes from its MappingName and the
                // constructor's name is ignored; there is no setter, so attaching or detaching is
                // the only way the result changes.
                if (m_columnStyle != null)
                {
                    return m_columnStyle.MappingName;
                }
                else
                {
                    return this.m_columnName;
                }
            }
        }

        string m_columnName;

        /// <summary>
        /// 标题
        /// </summary>
        public string HeaderText
        {
            get
            {
                if (m_columnStyle != null)
                {
                    return this.m_columnStyle.HeaderText;
                }
                else
                {
                    return this.m_sHeaderText;
                }
            }
            set
            {
                this.m_sHeaderText = value;
                // The text is kept locally as well as pushed to the attached column, so it
                // survives if ColumnStyle is later cleared; with no column attached only the local
                // copy is set.
                if (m_columnStyle != null)
                {
                    m_columnStyle.HeaderText = this.m_sHeaderText;
                }
            }
        }
        string m_sHeaderText;

        /// <summary>
        /// 列数据类型
        /// </summary>
        public EDataType DataType
        {
            get { return this.m_DataType; }
            set { this.m_DataType = value; }
        }

        EDataType m_DataType;

        /// <summary>
        /// 查询字段
        /// </summary>
        public string QueryID
        {
            get { return this.m_QueryID; }
            set { this.m_QueryID = value; }
        }

        string m_QueryID;

        /// <summary>
        /// 列的表现形式
        /// </summary>
        public EColumnStyleType StyleType
        {
            get { return this.m_StyleType; }
            set { this.m_StyleType = value; }
        }
        EColumnStyleType m_StyleType;

        /// <summary>
        /// 列在数据库中的类型
        /// </summary>
        public Type DBType
        {
            get { return this.m_DBType; }
            set { this.m_DBType = value; }
        }
        System.Type m_DBType;

        /// <summary>
        /// 列数据的最大长度
        /// </summary>
        public int MaxLength
        {
            get { return this.m_MaxLength; }
            set { this.m_MaxLength = value; }
        }
        int m_MaxLength;

        /// <summary>
        /// 是否有效
        /// </summary>
        /// <remarks>
        /// 当列数据发生变化，但没有进行刷新是，为False
        /// </remarks>
        public bool IsValid
        {
            get { return this.m_IsValid; }
            set { this.m_IsValid = value; }
        }
        /// <summary>
        /// Starts true; the collection's GetDisplayList skips any column whose flag is false,
        /// whatever its ColumnState.
        /// </summary>
        bool m_IsValid = true;
    }
}
