using System.Collections;

namespace Priratec.Windows.Forms.Collections
{	
	/// <summary>
	/// 表示流程图节点
	/// </summary>
	public class CGraphNode
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public CGraphNode()
		{
            this.m_EGraphState = EGraphState.Normal;
			this.m_Hashtable = new Hashtable();
		}

		/// <summary>
		/// 图形的状态。
		/// </summary>
		public EGraphState State
		{
			get{return this.m_EGraphState;}
			set{m_EGraphState = value;}
		}

        EGraphState m_EGraphState;

		/// <summary>
		/// 文本
		/// </summary>
		public string Text
		{
			get{return this.m_sText;}
			set{this.m_sText = value;}
		}
        string m_sText;

		/// <summary>
		/// 该节点的相关信息集合（如：要传入哪个窗体）
		/// </summary>
		public Hashtable Information
		{
			get{return this.m_Hashtable;}
		}
        Hashtable m_Hashtable;
	}
}
