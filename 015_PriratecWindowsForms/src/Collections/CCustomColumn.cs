/*
 * Describes a user-defined column: its header, its data type, its content text or SQL source, and
 * a sharing flag. ColumnName is computed on each read from a prefix chosen by DataType and a hash
 * of HeaderText, so changing either one changes the name. Backup stores the current name in
 * OldColumnName, so the earlier name can still be read after such a change. The hash is computed
 * locally over the header's characters rather than through string.GetHashCode, so it depends only
 * on the text.
 */
using System;

namespace Priratec.Windows.Forms.Collections
{
	/// <summary>
	/// 自定义一列的信息
	/// </summary>
	public sealed class CCustomColumn
	{
		#region Constructors
		/// <summary>
		///  建构子
		/// </summary>
		public CCustomColumn()
		{
			m_ECustomColumnDataType = ECustomColumnDataType.Text;
			m_headerText = string.Empty;
			// Content starts as an empty string, not null.
			m_oContents = string.Empty;
            // Until Backup is called, OldColumnName stays empty; it has no setter.
            m_oldColumnName = string.Empty;
		}
		#endregion
        #region Fields
        string m_oldColumnName;
        /// <summary>
        /// 获取原始列名。
        /// </summary>
        public string OldColumnName
        {
            get
            {
                return this.m_oldColumnName;
            }
        }

        /// <summary>
        /// 列名
        /// </summary>
        public string ColumnName
        {
            get
            {
                // 设置初始值为空
                string p_sName = string.Empty;
                // Text and any type without its own case share the TXT_ prefix.
                switch (this.m_ECustomColumnDataType)
                {
                    // 当数据类型为金额，设置p_str为AMT
                    case ECustomColumnDataType.ATM_Decimal:
                        p_sName = "AMT_";
                        break;
                    // 当数据类型为单价，设置p_str为UPR
                    case ECustomColumnDataType.UP_Decimal:
                        p_sName = "UPR_";
                        break;
                    // 当数据类型为税，设置p_str为TAX
                    case ECustomColumnDataType.TAX_Decimal:
                        p_sName = "TAX_";
                        break;
                    // 当数据类型为数量，设置p_str为QTY
                    case ECustomColumnDataType.QTY_Decimal:
                        p_sName = "QTY_";
                        break;
                    // 当数据类型为百分比，设置p_str为PER
                    case ECustomColumnDataType.Percent:
                        p_sName = "PER_";
                        break;
                    // 当数据类型为警示灯，设置p_str为WSN
                    case ECustomColumnDataType.WarnSign:
                        p_sName = "WSN_";
                        break;
                    case ECustomColumnDataType.Text:
                        // 当数据类型为字符串，设置p_str为TXT
                    default:
                        p_sName = "TXT_";
                        break;
                }
                // A negative hash is written as "N" plus its absolute value, so the name has no
                // minus sign; e.g. a QTY_Decimal column whose header hashes to -123 gets
                // "QTY_N123", and one hashing to 456 gets "QTY_456".
                int _hashCode = GetHashCode(this.m_headerText);
                if (_hashCode < 0)
                {
                    p_sName = p_sName+"N" + Math.Abs(_hashCode);
                }
                else
                {
                    p_sName = p_sName + this.GetHashCode(this.m_headerText).ToString();
                }
                // 返回p_str加上列名的哈希代码
                return p_sName;
            }
        }
        /// <summary>
        /// 获取Column Header。
        /// </summary>
        public string HeaderText
        {
            get { return this.m_headerText; }
            set { this.m_headerText = value; }
        }
        string m_headerText;
        /// <summary>
        /// 获取或设置Sql中的显示字段ID。
        /// </summary>
        public string SqlColumnName
        {
            get { return current_sql_column_name; }
            set { current_sql_column_name = value; }
        }
        string current_sql_column_name;
        /// <summary>
        /// 获取Custom Column内容的枚举类型，是数值，还是其它什么类型。
        /// </summary>
        public ECustomColumnDataType DataType
        {
            get { return this.m_ECustomColumnDataType; }
            set { this.m_ECustomColumnDataType = value; }
        }
        ECustomColumnDataType m_ECustomColumnDataType;
        /// <summary>
        /// 获取Column的值是否是直接填入的，还是来自Sql语句。
        /// </summary>
        public bool FromSql
        {
            get { return this.m_bFromSql; }
            set { this.m_bFromSql = value; }
        }
        bool m_bFromSql = false;
        /// <summary>
        /// 获取在Custom Column Page中填入的公式文本或从Sql语句获取的（如果FromSql为true）。
        /// </summary>
        public object Content
        {
            get { return m_oContents; }
            set { m_oContents = value; }
        }
        object m_oContents;
        /// <summary>
        /// 获取是否和其它用户共享此自定义列文本。
        /// </summary>
        public bool Public
        {
            get { return this.m_bPublic; }
            set { this.m_bPublic = value; }
        }
        bool m_bPublic = false;
        #endregion
        #region Methods
        /// <summary>
        /// 备份名称属性中的列名
        /// </summary>
        public void Backup()
        {
            // 备份ColumnName属性的ColumnName
            m_oldColumnName = ColumnName;
        }

        /// <summary>
        /// 根据字符串的char，返回一个哈希值
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.MayFail)]
        unsafe int GetHashCode(string s)
        {
            // Pinning the string lets the loop read its characters as 32-bit ints, two characters
            // per read.
            fixed (char* src = s)
            {
                char* chPtr = src;
                int hash1 = 0x15051505;
                int hash2 = hash1;
                int* numPtr = (int*)chPtr;
                int remaining = s.Length;
                // Each full pass folds one int into hash1 and the next into hash2, consuming four
                // characters; when two or fewer remain, the loop stops right after updating hash1.
                while (remaining > 0)
                {
                    hash1 = (((hash1 << 5) + hash1) + (hash1 >> 0x1b)) ^ numPtr[0];
                    if (remaining <= 2)
                    {
                        break;
                    }
                    hash2 = (((hash2 << 5) + hash2) + (hash2 >> 0x1b)) ^ numPtr[1];
                    numPtr += 2;
                    remaining -= 4;
                }
                // The two running values are combined into one int, with overflow wrapping under
                // the default unchecked arithmetic.
                return (hash1 + (hash2 * 0x5d588b65));
            }  
        }
        #endregion
    }
}
