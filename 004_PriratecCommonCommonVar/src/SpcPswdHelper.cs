/*
 * Defines a nested enum of record kinds; every name after DB_PSWD is an alias that reuses an
 * earlier member's value.
 */
namespace Priratec.Common.CommonVar
{
	public class SpcPswdHelper
	{
		public SpcPswdHelper()
		{ }

		public enum SpcTempType
		{
			CUST, PRE_CUS, DEP, WH, SALM, YG, USR, PRDT, INDX, BACC, CARD, POSCARD, CUST1, QA_KND, EXPENSE, CTYPE, DB_PSWD,
			/// <summary>
			/// Aliases share values, so a switch cannot give PRE_CUST and PRE_CUS separate cases,
			/// and ToString may return either name.
			/// </summary>
			PRE_CUST = PRE_CUS, DEPT = DEP, MY_WH = WH, MF_YG = YG, INDX1 = INDX, QA_KND_NO = QA_KND,
			Customer = CUST, CustomerNo = CUST, PreCustomerNo = PRE_CUS, Department = DEP, Warehouse = WH, WarehouseNo = WH,
			Salesman = SALM, SalesNo = SALM, EmployeeNumber = YG, Product = PRDT, ProductNo = PRDT, Idx1Idx2Idx3 = INDX,
			BankAccount = BACC, CardNumber = CARD, ClassNo = CTYPE
		}
	}

}
