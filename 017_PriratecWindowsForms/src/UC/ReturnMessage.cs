namespace Priratec.Windows.Forms.UC
{
    /// <summary>
    /// 返回值
    /// </summary>
    public class ReturnMessage
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool RetIsSucess { get; set; }
        /// <summary>
        /// 返回信息
        /// </summary>
        public string RetMsg { get; set; }
        /// <summary>
        /// 税控机开票接口的返回值
        /// </summary>
        public MonInteTicketEntity.Open_Out RetOpen_Out { get; set; }
        /// <summary>
        /// 监测开发票标准是否有变化接口的返回值
        /// </summary>
        public MonInteTicketEntity.IsExistTax_Out RetIsExistTax_Out { get; set; }
        /// <summary>
        /// 异常作废接口的返回值
        /// </summary>
        public MonInteTicketEntity.CancelTax_Out RetCancelTax_Out { get; set; }
        /// <summary>
        /// 发票打印接口的返回值
        /// </summary>
        public MonInteTicketEntity.PrintTax_Out RetPrintTax_Out { get; set; }
        /// <summary>
        /// 发票开票接口的返回值
        /// </summary>
        public MonInteTicketEntity.InvoiceTax_Out RetInvoiceTax_Out { get; set; }
        /// <summary>
        /// 发票开票异步返回异常或结果信息接口的返回值
        /// </summary>
        public MonInteTicketEntity.InvoiceTaxAsyn_Out RetInvoiceTaxAsyn_Out { get; set; }
        /// <summary>
        /// 发票查询接口的返回值
        /// </summary>
        public MonInteTicketEntity.InvoiceQuery_Out RetInvoiceQuery_Out { get; set; }
        /// <summary>
        /// 关闭开票设备接口的返回值
        /// </summary>
        public MonInteTicketEntity.CloseCard_Out RetCloseCard_Out { get; set; }
        /// <summary>
        /// 发票PDF返回路径接口的返回值
        /// </summary>
        public MonInteTicketEntity.QuereyPDF_Out RetQuereyPDF_Out { get; set; }
    }
}
