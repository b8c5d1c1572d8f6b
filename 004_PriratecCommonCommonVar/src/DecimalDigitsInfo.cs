/*
 * Holds decimal-place counts for several categories and turns each count, together with a flag,
 * into a .NET numeric format string. The outer struct carries three nested settings structs for
 * system, report and MRP values, plus a second system set. Every *_FORMAT property calls
 * GetFormatString and every *_FORMAT2 property calls GetFormatString2, each with its own count and
 * flag. Separately, a pair of static bytes shared by the whole process yields a NUMERIC(precision,
 * scale) type string. All nested types are value types, so reading one through a property gives a
 * copy, which must be assigned back after it is changed.
 */
namespace Priratec.Common.CommonVar
{
    using System;

    /// <summary>
    /// The struct is serializable together with its nested structs, so all four digit sets travel
    /// as one value. In a default instance every count is 0 and every flag is false, so every
    /// format property returns "N0" or "F0".
    /// </summary>
    [Serializable]
    public struct DecimalDigitsInfo
    {
        /// <summary>
        /// Each backing field holds a whole struct, and the accessors return it by value. Code such
        /// as info.System.POI_AMT = 2 therefore does not compile. Callers must read System into a
        /// local, change the local and assign it back.
        /// </summary>
        private SysDecimalDigits system;
        private ReportDecimalDigits report;
        private MrpDecimalDigits mrp;
        /// <summary>
        /// This is a second set with the SysDecimalDigits shape, stored independently of system.
        /// Nothing in this struct copies one set into the other.
        /// </summary>
        private SysDecimalDigits groupSystem;

        public SysDecimalDigits System
        {
            get
            {
                return this.system;
            }
            set
            {
                this.system = value;
            }
        }

        public SysDecimalDigits GroupSystem
        {
            get
            {
                return this.groupSystem;
            }
            set
            {
                this.groupSystem = value;
            }
        }

        public ReportDecimalDigits Report
        {
            get
            {
                return this.report;
            }
            set
            {
                this.report = value;
            }
        }

        public MrpDecimalDigits Mrp
        {
            get
            {
                return this.mrp;
            }
            set
            {
                this.mrp = value;
            }
        }

        /// <summary>
        /// Sets all six counts to d and leaves all six flags false. Each POI_*_FORMAT then yields
        /// "N" + d and each POI_*_FORMAT2 yields "F" + d; for d = 2 these are "N2" and "F2".
        /// </summary>
        public static SysDecimalDigits GetSysDecimalDigits(int d)
        {
            return new SysDecimalDigits { POI_AMT = d, POI_QTY = d, POI_TAX = d, POI_UPR = d, POI_WBA = d, POI_SGT = d };
        }

        /// <summary>
        /// With e true, it pads the six-character "#,##0." with d '#' placeholders. The result
        /// groups thousands and shows at most d decimals, dropping trailing zeros: d = 2 gives
        /// "#,##0.##", which prints 1234.5 as 1,234.5. With e false, it returns the standard "N"
        /// specifier, which always shows exactly d decimals with grouping, so "N2" prints 1,234.50.
        /// </summary>
        public static string GetFormatString(int d, bool e)
        {
            if (e)
            {
                // PadRight only appends when 6 + d exceeds the current length. So d from -6 to 0
                // leaves "#,##0." unchanged, while any d below -6 makes PadRight throw
                // ArgumentOutOfRangeException.
                return "#,##0.".PadRight(6 + d, '#');
            }
            return ("N" + d);
        }

        /// <summary>
        /// Makes the same choice as GetFormatString, but without thousands grouping. With e true it
        /// gives "0." plus d '#': d = 3 gives "0.###", so 2.5 prints as 2.5. With e false it gives
        /// fixed-point "F" + d, so F3 prints 2.5 as 2.500. A d below -2 makes PadRight throw.
        /// </summary>
        public static string GetFormatString2(int d, bool e)
        {
            if (e)
            {
                return "0.".PadRight(2 + d, '#');
            }
            return ("F" + d);
        }

        /// <summary>
        /// Process-wide defaults of 22 digits of precision and 8 of scale, read by
        /// NumericTypeString. Because they are static, a set through either property changes the
        /// result for every later caller, not just for one DecimalDigitsInfo value.
        /// </summary>
        private static byte numericPrecision = 0x16;
        private static byte numericScale = 8;

        public static byte NumericPrecision
        {
            get
            {
                if (!string.IsNullOrEmpty(numericPrecision.ToString()))
                {
                    return numericPrecision;
                }
                return (byte)0x16;
            }
            set
            {
                // No range check is made: any byte from 0 to 255 is stored and later written into
                // the type string as is.
                numericPrecision = value;
            }
        }

        public static byte NumericScale
        {
            get
            {
                if (!string.IsNullOrEmpty(numericScale.ToString()))
                {
                    return numericScale;
                }
                return (byte)8;
            }
            set
            {
                numericScale = value;
            }
        }

        public static string NumericTypeString
        {
            get
            {
                // Reads the static fields directly and builds a column type declaration. With the
                // defaults it returns "NUMERIC(22, 8)", with a space after the comma.
                return string.Format("NUMERIC({0}, {1})", numericPrecision.ToString(), numericScale.ToString());
            }
        }

        /// <summary>
        /// Holds six counts, each with its own flag. Each count-and-flag pair feeds exactly two
        /// read-only format properties: a grouped one (_FORMAT) and an ungrouped one (_FORMAT2).
        /// </summary>
        [Serializable]
        public struct SysDecimalDigits
        {
            private int poiAmt;
            private int poiUpr;
            private int poiQty;
            private int poiTax;
            private int poiWba;
            private int poiSgt;
            private bool chkPoiAmt;
            private bool chkPoiUpr;
            private bool chkPoiQty;
            private bool chkPoiTax;
            private bool chkPoiWba;
            private bool chkPoiSgt;
            /// <summary>
            /// Format properties are computed on every read from the current count and flag, so a
            /// change to POI_AMT or CHK_POI_AMT shows immediately. POI_AMT = 2 with CHK_POI_AMT
            /// false gives "N2"; with the flag true it gives "#,##0.##".
            /// </summary>
            public string POI_AMT_FORMAT
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString(this.poiAmt, this.chkPoiAmt);
                }
            }
            public string POI_UPR_FORMAT
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString(this.poiUpr, this.chkPoiUpr);
                }
            }
            public string POI_QTY_FORMAT
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString(this.poiQty, this.chkPoiQty);
                }
            }
            public string POI_TAX_FORMAT
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString(this.poiTax, this.chkPoiTax);
                }
            }
            public string POI_WBA_FORMAT
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString(this.poiWba, this.chkPoiWba);
                }
            }
            public string POI_SGT_FORMAT
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString(this.poiSgt, this.chkPoiSgt);
                }
            }
            /// <summary>
            /// The _FORMAT2 variants share the same counts and flags but call GetFormatString2. The
            /// same setting of 2 and false yields "F2", and with the flag true it yields "0.##".
            /// </summary>
            public string POI_AMT_FORMAT2
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString2(this.poiAmt, this.chkPoiAmt);
                }
            }
            public string POI_UPR_FORMAT2
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString2(this.poiUpr, this.chkPoiUpr);
                }
            }
            public string POI_QTY_FORMAT2
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString2(this.poiQty, this.chkPoiQty);
                }
            }
            public string POI_TAX_FORMAT2
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString2(this.poiTax, this.chkPoiTax);
                }
            }
            public string POI_WBA_FORMAT2
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString2(this.poiWba, this.chkPoiWba);
                }
            }
            public string POI_SGT_FORMAT2
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString2(this.poiSgt, this.chkPoiSgt);
                }
            }
            /// <summary>
            /// Setters store any int, including negatives, without validation. The value only takes
            /// effect when a format property is read, where a negative count can make the padding
            /// call throw.
            /// </summary>
            public int POI_AMT
            {
                get
                {
                    return this.poiAmt;
                }
                set
                {
                    this.poiAmt = value;
                }
            }
            public int POI_UPR
            {
                get
                {
                    return this.poiUpr;
                }
                set
                {
                    this.poiUpr = value;
                }
            }
            public int POI_QTY
            {
                get
                {
                    return this.poiQty;
                }
                set
                {
                    this.poiQty = value;
                }
            }
            public int POI_TAX
            {
                get
                {
                    return this.poiTax;
                }
                set
                {
                    this.poiTax = value;
                }
            }
            public int POI_WBA
            {
                get
                {
                    return this.poiWba;
                }
                set
                {
                    this.poiWba = value;
                }
            }
            public int POI_SGT
            {
                get
                {
                    return this.poiSgt;
                }
                set
                {
                    this.poiSgt = value;
                }
            }
            /// <summary>
            /// Flags default to false, so the fixed-decimal "N" and "F" specifiers apply unless a
            /// caller turns a flag on.
            /// </summary>
            public bool CHK_POI_AMT
            {
                get
                {
                    return this.chkPoiAmt;
                }
                set
                {
                    this.chkPoiAmt = value;
                }
            }
            public bool CHK_POI_UPR
            {
                get
                {
                    return this.chkPoiUpr;
                }
                set
                {
                    this.chkPoiUpr = value;
                }
            }
            public bool CHK_POI_QTY
            {
                get
                {
                    return this.chkPoiQty;
                }
                set
                {
                    this.chkPoiQty = value;
                }
            }
            public bool CHK_POI_TAX
            {
                get
                {
                    return this.chkPoiTax;
                }
                set
                {
                    this.chkPoiTax = value;
                }
            }
            public bool CHK_POI_WBA
            {
                get
                {
                    return this.chkPoiWba;
                }
                set
                {
                    this.chkPoiWba = value;
                }
            }
            public bool CHK_POI_SGT
            {
                get
                {
                    return this.chkPoiSgt;
                }
                set
                {
                    this.chkPoiSgt = value;
                }
            }
        }

        /// <summary>
        /// Covers ten categories with the same count-plus-flag pattern. Unlike SysDecimalDigits, it
        /// exposes only the grouped GetFormatString result, one *_FORMAT per category, and has no
        /// _FORMAT2 variants.
        /// </summary>
        [Serializable]
        public struct ReportDecimalDigits
        {
            private int acc;
            private int inv;
            private int mon;
            private int fix;
            private int mrp;
            private int wag;
            private int mng;
            private int tax;
            private int pos;
            private int mtn;
            private bool chkAcc;
            private bool chkInv;
            private bool chkMon;
            private bool chkFix;
            private bool chkMrp;
            private bool chkWag;
            private bool chkMng;
            private bool chkTax;
            private bool chkPos;
            private bool chkMtn;
            /// <summary>
            /// For example, ACC = 3 with CHK_ACC false gives "N3"; with CHK_ACC true it gives
            /// "#,##0.###".
            /// </summary>
            public string ACC_FORMAT
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString(this.acc, this.chkAcc);
                }
            }
            public string INV_FORMAT
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString(this.inv, this.chkInv);
                }
            }
            public string MON_FORMAT
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString(this.mon, this.chkMon);
                }
            }
            public string FIX_FORMAT
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString(this.fix, this.chkFix);
                }
            }
            public string MRP_FORMAT
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString(this.mrp, this.chkMrp);
                }
            }
            public string WAG_FORMAT
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString(this.wag, this.chkWag);
                }
            }
            public string MNG_FORMAT
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString(this.mng, this.chkMng);
                }
            }
            public string TAX_FORMAT
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString(this.tax, this.chkTax);
                }
            }
            public string POS_FORMAT
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString(this.pos, this.chkPos);
                }
            }
            public string MTN_FORMAT
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString(this.mtn, this.chkMtn);
                }
            }
            /// <summary>
            /// Each count is stored as is, and no relation between categories is enforced, so each
            /// category can carry its own number of decimals.
            /// </summary>
            public int ACC
            {
                get
                {
                    return this.acc;
                }
                set
                {
                    this.acc = value;
                }
            }
            public int INV
            {
                get
                {
                    return this.inv;
                }
                set
                {
                    this.inv = value;
                }
            }
            public int MON
            {
                get
                {
                    return this.mon;
                }
                set
                {
                    this.mon = value;
                }
            }
            public int FIX
            {
                get
                {
                    return this.fix;
                }
                set
                {
                    this.fix = value;
                }
            }
            public int MRP
            {
                get
                {
                    return this.mrp;
                }
                set
                {
                    this.mrp = value;
                }
            }
            public int WAG
            {
                get
                {
                    return this.wag;
                }
                set
                {
                    this.wag = value;
                }
            }
            public int MNG
            {
                get
                {
                    return this.mng;
                }
                set
                {
                    this.mng = value;
                }
            }
            public int TAX
            {
                get
                {
                    return this.tax;
                }
                set
                {
                    this.tax = value;
                }
            }
            public int POS
            {
                get
                {
                    return this.pos;
                }
                set
                {
                    this.pos = value;
                }
            }
            public int MTN
            {
                get
                {
                    return this.mtn;
                }
                set
                {
                    this.mtn = value;
                }
            }
            /// <summary>
            /// A true flag switches that category's format from fixed decimals to at most that many
            /// decimals, with trailing zeros dropped.
            /// </summary>
            public bool CHK_ACC
            {
                get
                {
                    return this.chkAcc;
                }
                set
                {
                    this.chkAcc = value;
                }
            }
            public bool CHK_INV
            {
                get
                {
                    return this.chkInv;
                }
                set
                {
                    this.chkInv = value;
                }
            }
            public bool CHK_MON
            {
                get
                {
                    return this.chkMon;
                }
                set
                {
                    this.chkMon = value;
                }
            }
            public bool CHK_FIX
            {
                get
                {
                    return this.chkFix;
                }
                set
                {
                    this.chkFix = value;
                }
            }
            public bool CHK_MRP
            {
                get
                {
                    return this.chkMrp;
                }
                set
                {
                    this.chkMrp = value;
                }
            }
            public bool CHK_WAG
            {
                get
                {
                    return this.chkWag;
                }
                set
                {
                    this.chkWag = value;
                }
            }
            public bool CHK_MNG
            {
                get
                {
                    return this.chkMng;
                }
                set
                {
                    this.chkMng = value;
                }
            }
            public bool CHK_TAX
            {
                get
                {
                    return this.chkTax;
                }
                set
                {
                    this.chkTax = value;
                }
            }
            public bool CHK_POS
            {
                get
                {
                    return this.chkPos;
                }
                set
                {
                    this.chkPos = value;
                }
            }
            public bool CHK_MTN
            {
                get
                {
                    return this.chkMtn;
                }
                set
                {
                    this.chkMtn = value;
                }
            }
        }

        /// <summary>
        /// Holds a single count and flag for one quantity. Its only format is the grouped
        /// GetFormatString result; for example, POI_QTY_MRP = 4 with the flag false gives "N4".
        /// </summary>
        [Serializable]
        public struct MrpDecimalDigits
        {
            private int poiQtyMrp;
            private bool chkPoiQtyMrp;
            public string POI_QTY_MRP_FORMAT
            {
                get
                {
                    return DecimalDigitsInfo.GetFormatString(this.poiQtyMrp, this.chkPoiQtyMrp);
                }
            }
            public int POI_QTY_MRP
            {
                get
                {
                    return this.poiQtyMrp;
                }
                set
                {
                    this.poiQtyMrp = value;
                }
            }
            public bool CHK_POI_QTY_MRP
            {
                get
                {
                    return this.chkPoiQtyMrp;
                }
                set
                {
                    this.chkPoiQtyMrp = value;
                }
            }
        }
    }
}
