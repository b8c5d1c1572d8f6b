/*
 * Holds one report type choice as displayed text and its value; two choices are equal only when
 * both strings match ordinally, and Equals, == and != agree on this.
 */
namespace Priratec.Windows.Forms
{
	// Summary:
	//     報表類型
	public struct CReportTypeValue
	{
		// Summary:
		//     顯示
		public string Text { get; set; }
		//
		// Summary:
		//     數值
		public string Value { get; set; }
		public override bool Equals(object obj)
		{
			if (obj == null || (!(obj is CReportTypeValue)))
			{
				return false;
			}
			CReportTypeValue myStruct = (CReportTypeValue)obj;
			return (this.Text == myStruct.Text && this.Value == myStruct.Value);
		}
		public static bool operator ==(CReportTypeValue value1,
			CReportTypeValue value2)
		{
			return (value1.Text == value2.Text && value1.Value == value2.Value);
		}
		public static bool operator !=(CReportTypeValue value1,
			CReportTypeValue value2)
		{
			// True when either string differs, e.g. Text "A" with Value "1" against Text "A" with
			// Value "2".
			return (value1.Text != value2.Text || value1.Value != value2.Value);
		}
		public override int GetHashCode()
		{
			return (base.GetHashCode());
		}
	}
}
