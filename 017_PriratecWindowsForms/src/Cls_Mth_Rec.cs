/*
 * Plain value type with fifteen public fields (two strings, ten ints, two DateTimes and one bool)
 * and no behavior. Assigning it copies every field, and default strings are null.
 */
using System;

namespace Priratec.Windows.Forms
{
    public struct Cls_Mth_Rec
    {
        public string Cls_ID;
        public int Cls_DD;
        public int MM_End;
        public int Chk_DD;
        public int Chk_DD2;
        public int Chk_DD3;
        public DateTime MyDate1;
        public DateTime MyDate2;
        public int PreDD1;
        public int PreDD2;
        public int PreDD3;
        public int EndDD2;
        public int EndDD3;
        public string LabStr;
        public bool bNotRenrafenMyDate2;
    }
}
