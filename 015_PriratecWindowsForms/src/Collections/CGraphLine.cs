namespace Priratec.Windows.Forms.Collections
{	
	/// <summary>
	/// 表示连接线
	/// </summary>
	public class CGraphLine
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public CGraphLine()
		{
		}

		/// <summary>
		/// 开始接点
		/// </summary>
		public CGraphNode FromNode
		{
			get{return m_FromNode;}
			set{m_FromNode = value;}
		}
		private CGraphNode m_FromNode;

		/// <summary>
		/// 结束节点
		/// </summary>
		public CGraphNode ToNode
		{
			get{return m_ToNode;}
			set{m_ToNode = value;}
		}
		private CGraphNode m_ToNode;
	}
}
