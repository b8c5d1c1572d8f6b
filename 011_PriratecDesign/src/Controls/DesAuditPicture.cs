namespace Priratec.Design.Controls
{
	/// <summary>
	/// 审核图章（CAuditPicture）的设计对象：与 DesImage 相同，只是 XML 标签为 DesAuditPicture
	/// </summary>
	public class DesAuditPicture : DesImage
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public DesAuditPicture() : base("AuditPicture")
		{
		}
	}
}
