/*
 * Collects document numbers and barcodes for one print job as ';'-joined strings with a copy
 * count. NewCls creates the object, and SetInfo appends with a leading ';'. TrimStart removes that
 * separator once. NewCls leaves ExtParaList null.
 */
using System;
using System.Collections.Generic;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 存放打印單條碼的信息
    /// </summary>
    public class PrintBilBarInfo
    {
        /// <summary>
        /// 單號
        /// </summary>
        public string BilNos { get; set; }

        /// <summary>
        /// 條碼
        /// </summary>
        public string BarCodes { get; set; }

        /// <summary>
        /// 份數
        /// </summary>
        public int Copys { get; set; }

        /// <summary>
        /// 額外屬性
        /// 當某些打印共用存儲過程時，使用此值區分不同的打印表
        /// </summary>
        public Dictionary<string, string> ExtParaList { get; set; }

        public static PrintBilBarInfo NewCls(string pBilNos, string pBarCodes, int pCopys)
        {
            PrintBilBarInfo newCls = new PrintBilBarInfo();
            newCls.BilNos = pBilNos;
            newCls.BarCodes = pBarCodes;
            newCls.Copys = pCopys;
            return newCls;
        }

        public void SetInfo(string pBilNos, string pBarCodes)
        {
            // Always prefixes ';'. Example: starting from empty, SetInfo("A01","B01") gives
            // ";A01", and TrimStart then gives "A01". A null BilNos concatenates as empty.
            this.BilNos = this.BilNos + ";" + pBilNos;
            this.BarCodes = this.BarCodes + ";" + pBarCodes;
        }

        /// <summary>
        /// 累計打印份數，相同單號時需累加
        /// </summary>
        /// <param name="pCopys"></param>
        public void AddCopys(int pCopys)
        {
            this.Copys += pCopys;
        }

        public void TrimStart()
        {
            // Removes only one leading ';', so ";;A01" becomes ";A01".
            if (this.BilNos.StartsWith(";"))
                this.BilNos = this.BilNos.Remove(0, 1);
            if (this.BarCodes.StartsWith(";"))
                this.BarCodes = this.BarCodes.Remove(0, 1);
        }
    }
}
