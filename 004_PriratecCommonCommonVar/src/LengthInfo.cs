/*
 * Keeps maximum lengths for code and number fields as mutable objects with built-in defaults, plus
 * a precision-and-scale pair for numbers. DictLengthInfo only offers one static slot per group.
 * Each slot is null until a caller assigns an instance. After that, every reader in the process
 * shares that one object, so setting a property through it changes the length seen everywhere.
 */
namespace Priratec.Common.CommonVar
{
    using System;

    /// <summary>
    /// All fields are static class references that start as null. Reading, for example,
    /// DictLengthInfo.PRDT.PRD_NO before assignment throws NullReferenceException.
    /// </summary>
    [Serializable]
    public class DictLengthInfo
    {
        public static CommonLengthInfo COMMON;
        public static PrdtLengthInfo PRDT;
        public static PswdLengthInfo PSWD;
        public static SalmLengthInfo SALM;
        public static CustLengthInfo CUST;
        public static DeptLengthInfo DEPT;
        public static AccnLengthInfo ACCN;
        public static CurIdLengthInfo CUR_ID;
        public static BaccLengthInfo BACC;
    }

    [Serializable]
    public class CommonLengthInfo
    {
        /// <summary>
        /// Every new instance starts with 12 for DEFAULT, 2 for BIL_ID, 20 for BIL_NO and 1 for
        /// CLS_ID. Setters accept any int, including zero and negatives.
        /// </summary>
        private int defaultLength = 12;
        private int bilIdLength = 2;
        private int bilNoLength = 20;
        private int clsIdLength = 1;
        /// <summary>
        /// This public field stays null until assigned; creating a CommonLengthInfo does not create
        /// a NumberLengthInfo.
        /// </summary>
        public NumberLengthInfo Number;

        public int DEFAULT
        {
            get
            {
                return this.defaultLength;
            }
            set
            {
                this.defaultLength = value;
            }
        }

        public int BIL_ID
        {
            get
            {
                return this.bilIdLength;
            }
            set
            {
                this.bilIdLength = value;
            }
        }

        public int BIL_NO
        {
            get
            {
                return this.bilNoLength;
            }
            set
            {
                this.bilNoLength = value;
            }
        }

        public int CLS_ID
        {
            get
            {
                return this.clsIdLength;
            }
            set
            {
                this.clsIdLength = value;
            }
        }
    }

    [Serializable]
    public class NumberLengthInfo
    {
        /// <summary>
        /// Defaults to 28 total digits with 8 after the point. This pair is independent of
        /// DecimalDigitsInfo's static 22 and 8, and the setters do not check Scale against
        /// Precision.
        /// </summary>
        private int precision = 0x1c;
        private int scale = 8;
        public int Precision
        {
            get
            {
                return this.precision;
            }
            set
            {
                this.precision = value;
            }
        }
        public int Scale
        {
            get
            {
                return this.scale;
            }
            set
            {
                this.scale = value;
            }
        }
    }

    [Serializable]
    public class PrdtLengthInfo
    {
        /// <summary>
        /// New instances start at 30 for PRD_NO and 40 for PRD_MARK; each setter changes only its
        /// own instance.
        /// </summary>
        private int prdNoLength = 30;
        private int prdMarkLength = 40;
        public int PRD_NO
        {
            get
            {
                return this.prdNoLength;
            }
            set
            {
                this.prdNoLength = value;
            }
        }

        public int PRD_MARK
        {
            get
            {
                return this.prdMarkLength;
            }
            set
            {
                this.prdMarkLength = value;
            }
        }
    }

    [Serializable]
    public class PswdLengthInfo
    {
        private int usrLength = 12;
        public int USR
        {
            get
            {
                return this.usrLength;
            }
            set
            {
                this.usrLength = value;
            }
        }
    }

    [Serializable]
    public class SalmLengthInfo
    {
        private int salNoLength = 12;
        public int SAL_NO
        {
            get
            {
                return this.salNoLength;
            }
            set
            {
                this.salNoLength = value;
            }
        }
    }

    [Serializable]
    public class CustLengthInfo
    {
        private int cusNoLength = 12;
        public int CUS_NO
        {
            get
            {
                return this.cusNoLength;
            }
            set
            {
                this.cusNoLength = value;
            }
        }
    }

    [Serializable]
    public class DeptLengthInfo
    {
        private int depNoLength = 8;
        public int DEP_NO
        {
            get
            {
                return this.depNoLength;
            }
            set
            {
                this.depNoLength = value;
            }
        }
    }

    [Serializable]
    public class AccnLengthInfo
    {
        private int accNoLength = 20;
        public int ACC_NO
        {
            get
            {
                return this.accNoLength;
            }
            set
            {
                this.accNoLength = value;
            }
        }
    }

    [Serializable]
    public class CurIdLengthInfo
    {
        private int curIdLength = 4;
        public int CUR_ID
        {
            get
            {
                return this.curIdLength;
            }
            set
            {
                this.curIdLength = value;
            }
        }
    }

    [Serializable]
    public class BaccLengthInfo
    {
        /// <summary>
        /// Defaults to 4, the same value as CurIdLengthInfo, but the two are stored and changed
        /// separately.
        /// </summary>
        private int baccNoLength = 4;
        public int BACC_NO
        {
            get
            {
                return this.baccNoLength;
            }
            set
            {
                this.baccNoLength = value;
            }
        }
    }
}
