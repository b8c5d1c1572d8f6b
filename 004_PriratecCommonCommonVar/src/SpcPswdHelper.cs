namespace Priratec.Common.CommonVar
{
	public class SpcPswdHelper
	{
		public SpcPswdHelper()
		{ }

		public enum SpcTempType
		{
			CUST, PRE_CUS, DEP, WH, SALM, YG, USR, PRDT, INDX, BACC, CARD, POSCARD, CUST1, QA_KND, EXPENSE
		}
	}

}
