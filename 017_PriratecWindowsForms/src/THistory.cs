/*
 * Plain value type with eighteen public fields (ten strings, two ints, one DateTime and five
 * decimals) and no behavior. Assigning it copies all of them, and unset strings are null.
 */
using System;

namespace Priratec.Windows.Forms
{
    public struct THistory
    {
        public string IO_ID;
        public string CUS_NO;
        public string CUR_ID;
        public string PRD_NO;
        public string PRD_MARK;
        public string BIL_TYPE;
        public int ITM;
        public string BIL_ID;
        public string BIL_NO;
        public int BIL_ITM;
        public DateTime BIL_DD;
        public decimal QTY;
        public decimal QTY1;
        public decimal UPN;
        public decimal UPN1;
        public decimal DIS_CNT;
        public string WH;
        public string UT;
    }//THistory
}
