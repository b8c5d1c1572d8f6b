/*
 * Plain data shapes nested in MonInteTicketEntity, with one _In/_Out pair per device operation:
 * opening the card, checking invoice status and stock, voiding a blank invoice, printing, issuing
 * (direct and asynchronous), querying an issued invoice, closing the card and fetching a PDF link.
 * Every _Out type begins with RetCode and RetMsg, so a caller can check the outcome the same way
 * before reading any other field. Issuing uses a header type plus a separate row type for line
 * items, and the header holds its rows only through an untyped Array. The asynchronous issue reply
 * carries no invoice data; the query pair returns that data, keyed by infoBillNumber.
 */
using System;

namespace Priratec.Windows.Forms.UC
{
    /// <summary>
    /// 铭盛税控接入 类
    /// </summary>
    public class MonInteTicketEntity
    {
        /// <summary>
        /// 开卡入参
        /// </summary>
        public class Open_In
        {
            /// <summary>
            /// 证书密码
            /// </summary>
            public string certPassWord { get; set; }
            /// <summary>
            /// 上传失败票数据是否重传
            /// </summary>
            public short uploadInvoiceAuto { get; set; }
        }

        /// <summary>
        /// 开卡返回
        /// </summary>
        public class Open_Out
        {
            /// <summary>
            /// 返回代码
            /// </summary>
            public short RetCode { get; set; }
            /// <summary>
            /// 返回信息
            /// </summary>
            public string RetMsg { get; set; }
            /// <summary>
            /// 纳税人识别号
            /// </summary>
            public string TaxCode { get; set; }
            /// <summary>
            /// 纳税人名称
            /// </summary>
            public string cropName { get; set; }
            /// <summary>
            /// 税控盘号
            /// </summary>
            public int MachineNo { get; set; }
            /// <summary>
            /// 是否发票已用完 0:否 1：是
            /// </summary>
            public int isInvEmpty { get; set; }
            /// <summary>
            /// 单张发票限额
            /// </summary>
            public double InvLimit { get; set; }
            /// <summary>
            ///  是否锁死 0:否 1：是；票种到达锁死期
            /// </summary>
            public int isLockReached { get; set; }
            /// <summary>
            ///  是否报警 0:否 1：是；票种到达预警期
            /// </summary>
            public int isRepReached { get; set; }
        }

        /// <summary>
        /// 发票用户状态查询入参
        /// </summary>
        public class IsExistTax_In
        {
            /// <summary>
            /// 发票种类
            /// </summary>
            public int infoKind { get; set; }
        }

        /// <summary>
        /// 发票用户状态查询返回
        /// </summary>
        public class IsExistTax_Out
        {
            /// <summary>
            /// 返回代码
            /// </summary>
            public short RetCode { get; set; }
            /// <summary>
            /// 返回信息
            /// </summary>
            public string RetMsg { get; set; }
            /// <summary>
            /// 税控时钟
            /// </summary>
            public string TaxClock { get; set; }
            /// <summary>
            /// 类型
            /// </summary>
            public string infoTypeCode { get; set; }
            /// <summary>
            /// 发票号码
            /// </summary>
            public string infoNumber { get; set; }
            /// <summary>
            /// 发票种类
            /// </summary>
            public short infoKind { get; set; }
            /// <summary>
            /// 当月剩余发票张数
            /// </summary>
            public int InvStock { get; set; }
            /// <summary>
            /// 发票单张限额
            /// </summary>
            public decimal InvLimit { get; set; }
            /// <summary>
            /// 纳税人识别号
            /// </summary>
            public string TaxCode { get; set; }
            /// <summary>
            /// 纳税人名称
            /// </summary>
            public string cropName { get; set; }
            /// <summary>
            /// 税控盘号
            /// </summary>
            public int MachineNo { get; set; }
            /// <summary>
            /// 是否发票已用完 0:否 1：是
            /// </summary>
            public int isInvEmpty { get; set; }
            /// <summary>
            /// 是否锁死 0:否 1：是；票种到达锁死期
            /// </summary>
            public int isLockReached { get; set; }
            /// <summary>
            ///  是否报警 0:否 1：是；票种到达预警期
            /// </summary>
            public int isRepReached { get; set; }
        }

        /// <summary>
        /// 空白作废入参
        /// </summary>
        public class CancelTax_In
        {
            /// <summary>
            /// 发票种类
            /// </summary>
            public short infoKind { get; set; }
            /// <summary>
            /// 发票代码
            /// </summary>
            public string infoTypeCode { get; set; }
            /// <summary>
            /// 发票号码
            /// </summary>
            public string infoNumber { get; set; }
        }

        /// <summary>
        /// 空白作废返回
        /// </summary>
        public class CancelTax_Out
        {
            /// <summary>
            /// 返回代码
            /// </summary>
            public short RetCode { get; set; }
            /// <summary>
            /// 返回信息
            /// </summary>
            public string RetMsg { get; set; }
        }

        /// <summary>
        /// 发票打印入参
        /// </summary>
        public class PrintTax_In
        {
            /// <summary>
            /// 发票种类
            /// </summary>
            public short infoKind { get; set; }
            /// <summary>
            /// 发票代码
            /// </summary>
            public string infoTypeCode { get; set; }
            /// <summary>
            /// 发票号码
            /// </summary>
            public string infoNumber { get; set; }
            /// <summary>
            /// 发票打印方式：0小发票打印；1正数发票打印；2负数发票打印
            /// </summary>
            public short printType { get; set; }
            /// <summary>
            /// 打印时是否弹出确认框0:不弹出 1：弹出
            /// </summary>
            public short confirmWin { get; set; }
        }

        /// <summary>
        /// 发票打印返回
        /// </summary>
        public class PrintTax_Out
        {
            /// <summary>
            /// 返回代码
            /// </summary>
            public short RetCode { get; set; }
            /// <summary>
            /// 返回信息
            /// </summary>
            public string RetMsg { get; set; }
        }

        /// <summary>
        /// 发票开具入参
        /// </summary>
        public class InvoiceTax_In
        {
            /// <summary>
            /// 外部单号
            /// </summary>
            public string infoBillNumber { get; set; }
            /// <summary>
            /// 发票种类
            /// </summary>
            public short infoKind { get; set; }
            /// <summary>
            /// 客户名称
            /// </summary>
            public string cName { get; set; }
            /// <summary>
            /// 公司地址
            /// </summary>
            public string cAddress { get; set; }
            /// <summary>
            /// 开户行及账号
            /// </summary>
            public string cBank { get; set; }
            /// <summary>
            /// 客户税号
            /// </summary>
            public string cTaxCode { get; set; }
            /// <summary>
            /// 税率
            /// </summary>
            public short taxRate { get; set; }
            /// <summary>
            /// 收款人
            /// </summary>
            public string cashier { get; set; }
            /// <summary>
            /// 复核人
            /// </summary>
            public string checker { get; set; }
            /// <summary>
            /// 开票人
            /// </summary>
            public string invoicer { get; set; }
            /// <summary>
            /// 清单简称
            /// </summary>
            public string listName { get; set; }
            /// <summary>
            /// 销方地址
            /// </summary>
            public string sAddress { get; set; }
            /// <summary>
            /// 销方电话
            /// </summary>
            public string sBank { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string notes { get; set; }
            /// <summary>
            /// Line items of the invoice. The property is typed System.Array, so the compiler
            /// accepts an array of any element type, and nothing here binds it to
            /// InvoiceTax_details; whoever fills it decides what the rows look like. Row money and
            /// quantity values are strings, while totalAmount and totalTaxAmount below are double.
            /// Code that builds the totals from the rows therefore has to parse each row first:
            /// rows with amount "100.00" and "50.50" parse to 100.0 and 50.5, which sum to 150.5.
            /// </summary>
            public Array details { get; set; }
            /// <summary>
            /// 销售合计
            /// </summary>
            public double totalAmount { get; set; }
            /// <summary>
            /// 税额合计
            /// </summary>
            public double totalTaxAmount { get; set; }
            /// <summary>
            /// 对应蓝字发票号
            /// </summary>
            public string correspondingNumber { get; set; }
            /// <summary>
            /// 对应蓝字发票代码
            /// </summary>
            public string correspondingTypeCode { get; set; }
            /// <summary>
            /// 0:无折扣行 1：折扣行
            /// </summary>
            public int discountFlag { get; set; }
            /// <summary>
            /// 负数发票标志 0：正票 1：负票
            /// </summary>
            public int negativeFlag { get; set; }
            /// <summary>
            /// 开具负数发票时对应的红字确认单编号
            /// </summary>
            public string negNoticeNo { get; set; }
        }

        /// <summary>
        /// Row shape for one invoice line. Amount, quantity, price and tax amount are strings, so
        /// their number format is left to whoever fills them, while priceKind and taxRate are short
        /// and sequence is int. discountFlag here is a per-row string, unlike the int discountFlag
        /// on InvoiceTax_In, which marks the whole invoice. goodsNoVer, goodsTaxNo, taxPre,
        /// taxPreCon and zeroTax describe the tax classification of the goods, and the values they
        /// may take are not constrained by this type.
        /// </summary>
        public class InvoiceTax_details
        {
            /// <summary>
            /// 含税金额
            /// </summary>
            public string amount { get; set; }
            /// <summary>
            /// 商品名称
            /// </summary>
            public string goodsName { get; set; }
            /// <summary>
            /// 数量
            /// </summary>
            public string number { get; set; }
            /// <summary>
            /// 单价
            /// </summary>
            public string price { get; set; }
            /// <summary>
            /// 单位
            /// </summary>
            public string unit { get; set; }
            /// <summary>
            /// 单价标志 0：不含税 1：含税
            /// </summary>
            public short priceKind { get; set; }
            /// <summary>
            /// 型号
            /// </summary>
            public string standard { get; set; }
            /// <summary>
            /// 税率
            /// </summary>
            public short taxRate { get; set; }
            /// <summary>
            /// 项目名称
            /// </summary>
            public string taxItem { get; set; }
            /// <summary>
            /// 税额
            /// </summary>
            public string taxAmount { get; set; }
            /// <summary>
            /// 是否折扣行 0-非折扣行 1-折扣行
            /// </summary>
            public string discountFlag { get; set; }
            /// <summary>
            /// 折扣行正常行 0-正常行 1-折扣行
            /// </summary>
            public string discountRate { get; set; }
            /// <summary>
            /// 行序号
            /// </summary>
            public int sequence { get; set; }
            /// <summary>
            /// 版本号
            /// </summary>
            public string goodsNoVer { get; set; }
            /// <summary>
            /// 商品编码
            /// </summary>
            public string goodsTaxNo { get; set; }
            /// <summary>
            /// 含税标志
            /// </summary>
            public string taxPre { get; set; }
            /// <summary>
            /// 优惠政策
            /// </summary>
            public string taxPreCon { get; set; }
            /// <summary>
            /// 零税率标志
            /// </summary>
            public string zeroTax { get; set; }
            /// <summary>
            /// 客商编码
            /// </summary>
            public string cropGoodsNo { get; set; }
            /// <summary>
            /// 扣除额
            /// </summary>
            public string taxDeduction { get; set; }
        }

        /// <summary>
        /// 发票开具响应
        /// </summary>
        public class InvoiceTax_Out
        {
            /// <summary>
            /// 返回代码
            /// </summary>
            public short RetCode { get; set; }
            /// <summary>
            /// 返回信息
            /// </summary>
            public string RetMsg { get; set; }
            /// <summary>
            /// 发票代码
            /// </summary>
            public string infoTypeCode { get; set; }
            /// <summary>
            /// 发票号码
            /// </summary>
            public string infoNumber { get; set; }
            /// <summary>
            /// 开票时间
            /// </summary>
            public string infoDate { get; set; }
            /// <summary>
            /// 明细月份 格式：20171205
            /// </summary>
            public int infoMonth { get; set; }
            /// <summary>
            /// 发票金额
            /// </summary>
            public double infoAmount { get; set; }
            /// <summary>
            /// 发票税额
            /// </summary>
            public double infoTaxAmount { get; set; }
            /// <summary>
            /// 外部单号
            /// </summary>
            public string infoBillNumber { get; set; }
            /// <summary>
            /// 清单标志
            /// </summary>
            public int GoodsListFlag { get; set; }
            /// <summary>
            /// 发票种类
            /// </summary>
            public short infoKind { get; set; }
            /// <summary>
            /// 发票对应pdf的URL
            /// </summary>
            public string pdfUrl { get; set; }
            /// <summary>
            /// pdf下载失败原因
            /// </summary>
            public string downPdfMsg { get; set; }
            /// <summary>
            /// 数电票验签正确否的数字签名
            /// </summary>
            public string  sign { get; set; }
            /// <summary>
            /// 数电用户密文
            /// </summary>
            public string cipher { get; set; }
            /// <summary>
            /// 数电票校验明文
            /// </summary>
            public string checkCode { get; set; }

        }

        /// <summary>
        /// 发票开具异步版入参
        /// </summary>
        public class InvoiceTaxAsyn_In
        {
            /// <summary>
            /// 外部单号
            /// </summary>
            public string infoBillNumber { get; set; }
            /// <summary>
            /// 发票种类
            /// </summary>
            public short infoKind { get; set; }
            /// <summary>
            /// 客户名称
            /// </summary>
            public string cName { get; set; }
            /// <summary>
            /// 公司地址
            /// </summary>
            public string cAddress { get; set; }
            /// <summary>
            /// 开户行及账号
            /// </summary>
            public string cBank { get; set; }
            /// <summary>
            /// 客户税号
            /// </summary>
            public string cTaxCode { get; set; }
            /// <summary>
            /// 税率
            /// </summary>
            public short taxRate { get; set; }
            /// <summary>
            /// 收款人
            /// </summary>
            public string cashier { get; set; }
            /// <summary>
            /// 复核人
            /// </summary>
            public string checker { get; set; }
            /// <summary>
            /// 开票人
            /// </summary>
            public string invoicer { get; set; }
            /// <summary>
            /// 清单简称
            /// </summary>
            public string listName { get; set; }
            /// <summary>
            /// 销方地址
            /// </summary>
            public string sAddress { get; set; }
            /// <summary>
            /// 销方电话
            /// </summary>
            public string sBank { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string notes { get; set; }

            /// <summary>
            /// Same untyped Array of line rows as InvoiceTax_In.details. InvoiceTaxAsyn_In repeats
            /// every InvoiceTax_In field with the same names and types, so a field added or retyped
            /// in one needs the same change in the other if the two are to stay interchangeable.
            /// The reply, InvoiceTaxAsyn_Out, holds only RetCode and RetMsg. The invoice code,
            /// number, date and PDF URL for an asynchronous issue are what InvoiceQuery_Out
            /// carries, looked up by the infoBillNumber set here.
            /// </summary>
            public Array details { get; set; }
            /// <summary>
            /// 销售合计
            /// </summary>
            public double totalAmount { get; set; }
            /// <summary>
            /// 税额合计
            /// </summary>
            public double totalTaxAmount { get; set; }
            /// <summary>
            /// 对应蓝字发票号
            /// </summary>
            public string correspondingNumber { get; set; }
            /// <summary>
            /// 对应蓝字发票代码
            /// </summary>
            public string correspondingTypeCode { get; set; }
            /// <summary>
            /// 0:无折扣行 1：折扣行
            /// </summary>
            public int discountFlag { get; set; }
            /// <summary>
            /// 负数发票标志 0：正票 1：负票
            /// </summary>
            public int negativeFlag { get; set; }
            /// <summary>
            /// 开具负数发票时对应的红字确认单编号
            /// </summary>
            public string negNoticeNo { get; set; }
        }

        /// <summary>
        /// Row shape for the asynchronous issue, field for field the same as InvoiceTax_details,
        /// including the string amounts and the string discountFlag and discountRate. Because the
        /// Array-typed details property accepts either row class, the two copies differ only by
        /// name. Keeping their fields aligned lets a row list built for one issue path be reused
        /// for the other by copying values across.
        /// </summary>
        public class InvoiceTaxAsyn_details
        {
            /// <summary>
            /// 含税金额
            /// </summary>
            public string amount { get; set; }
            /// <summary>
            /// 商品名称
            /// </summary>
            public string goodsName { get; set; }
            /// <summary>
            /// 数量
            /// </summary>
            public string number { get; set; }
            /// <summary>
            /// 单价
            /// </summary>
            public string price { get; set; }
            /// <summary>
            /// 单位
            /// </summary>
            public string unit { get; set; }
            /// <summary>
            /// 单价标志 0：不含税 1：含税
            /// </summary>
            public short priceKind { get; set; }
            /// <summary>
            /// 型号
            /// </summary>
            public string standard { get; set; }
            /// <summary>
            /// 税率
            /// </summary>
            public short taxRate { get; set; }
            /// <summary>
            /// 项目名称
            /// </summary>
            public string taxItem { get; set; }
            /// <summary>
            /// 税额
            /// </summary>
            public string taxAmount { get; set; }
            /// <summary>
            /// 是否折扣行 0-非折扣行 1-折扣行
            /// </summary>
            public string discountFlag { get; set; }
            /// <summary>
            /// 折扣行正常行 0-正常行 1-折扣行
            /// </summary>
            public string discountRate { get; set; }
            /// <summary>
            /// 行序号
            /// </summary>
            public int sequence { get; set; }
            /// <summary>
            /// 版本号
            /// </summary>
            public string goodsNoVer { get; set; }
            /// <summary>
            /// 商品编码
            /// </summary>
            public string goodsTaxNo { get; set; }
            /// <summary>
            /// 含税标志
            /// </summary>
            public string taxPre { get; set; }
            /// <summary>
            /// 优惠政策
            /// </summary>
            public string taxPreCon { get; set; }
            /// <summary>
            /// 零税率标志
            /// </summary>
            public string zeroTax { get; set; }
            /// <summary>
            /// 客商编码
            /// </summary>
            public string cropGoodsNo { get; set; }
            /// <summary>
            /// 扣除额
            /// </summary>
            public string taxDeduction { get; set; }
        }

        /// <summary>
        /// 发票开具异步版响应
        /// </summary>
        public class InvoiceTaxAsyn_Out
        {
            /// <summary>
            /// 返回代码
            /// </summary>
            public short RetCode { get; set; }
            /// <summary>
            /// 返回信息
            /// </summary>
            public string RetMsg { get; set; }
        }

        /// <summary>
        /// 发票查询入参
        /// </summary>
        public class InvoiceQuery_In
        {
            /// <summary>
            /// 外部单号
            /// </summary>
            public string infoBillNumber { get; set; }
        }

        /// <summary>
        /// 发票查询出参
        /// </summary>
        public class InvoiceQuery_Out
        {
            /// <summary>
            /// 返回代码
            /// </summary>
            public short RetCode { get; set; }
            /// <summary>
            /// 返回信息
            /// </summary>
            public string RetMsg { get; set; }
            /// <summary>
            /// 发票代码
            /// </summary>
            public string infoTypeCode { get; set; }
            /// <summary>
            /// 发票号码
            /// </summary>
            public string infoNumber { get; set; }
            /// <summary>
            /// 开票时间
            /// </summary>
            public string infoDate { get; set; }
            /// <summary>
            /// 明细月份 格式：20171205
            /// </summary>
            public int infoMonth { get; set; }
            /// <summary>
            /// 发票金额
            /// </summary>
            public double infoAmount { get; set; }
            /// <summary>
            /// 发票税额
            /// </summary>
            public double infoTaxAmount { get; set; }
            /// <summary>
            /// 外部单号
            /// </summary>
            public string infoBillNumber { get; set; }
            /// <summary>
            /// 清单标志
            /// </summary>
            public int GoodsListFlag { get; set; }
            /// <summary>
            /// 发票种类
            /// </summary>
            public short infoKind { get; set; }
            /// <summary>
            /// 发票对应pdf的URL
            /// </summary>
            public string pdfUrl { get; set; }
            /// <summary>
            /// pdf下载失败原因
            /// </summary>
            public string downPdfMsg { get; set; }
            /// <summary>
            /// 数电票验签正确否的数字签名
            /// </summary>
            public string sign { get; set; }
            /// <summary>
            /// 数电用户密文
            /// </summary>
            public string cipher { get; set; }
            /// <summary>
            /// 数电票校验明文
            /// </summary>
            public string checkCode { get; set; }
        }

        /// <summary>
        /// 关卡出参
        /// </summary>
        public class CloseCard_Out
        {
            /// <summary>
            /// 返回代码
            /// </summary>
            public short RetCode { get; set; }
            /// <summary>
            /// 返回信息
            /// </summary>
            public string RetMsg { get; set; }
        }

        /// <summary>
        /// PDF查询入参
        /// </summary>
        public class QuereyPDF_In
        {
            /// <summary>
            /// 发票种类
            /// </summary>
            public short infoKind { get; set; }
            /// <summary>
            /// 发票代码
            /// </summary>
            public string infoTypeCode { get; set; }
            /// <summary>
            /// 发票号码
            /// </summary>
            public string infoNumber { get; set; }
        }

        /// <summary>
        /// PDF查询出参
        /// </summary>
        public class QuereyPDF_Out
        {
            /// <summary>
            /// 返回代码
            /// </summary>
            public short RetCode { get; set; }
            /// <summary>
            /// 返回信息
            /// </summary>
            public string RetMsg { get; set; }
            /// <summary>
            /// 发票对应pdf的URL
            /// </summary>
            public string pdfUrl { get; set; }
        }


    }
}
