namespace Priratec.Windows.Forms.ERPWS {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SunServiceSoap", Namespace="http://www.priratec.com/")]
    public class SunService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private IctSoapHeader ictSoapHeaderValueField;
        
        private System.Threading.SendOrPostCallback AddUsrMsgOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelPOMsgOperationCompleted;
        
        private System.Threading.SendOrPostCallback CalcSoBilProgressBarOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSoBilDetailDataOperationCompleted;

        private System.Threading.SendOrPostCallback CalcuSingleEST_DDOperationCompleted;

        private System.Threading.SendOrPostCallback CalcuMultiEST_DDOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadPOSOperationCompleted;
        
        private System.Threading.SendOrPostCallback ModifyPOSOperationCompleted;
        
        private System.Threading.SendOrPostCallback DoClosePOSOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetPosStatusOperationCompleted;

        private System.Threading.SendOrPostCallback SetPosStatus_B2COperationCompleted;

        private System.Threading.SendOrPostCallback GetPosData_B2COperationCompleted;

        private System.Threading.SendOrPostCallback GetPosData4OnlineOperationCompleted;

        private System.Threading.SendOrPostCallback GetSOSTATUSOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPrdtMarkOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPrdt1OperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertErpFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadErpFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertERPPicOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateERPRemOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePrdtBuyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPrdtFilePointerOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeletePrdtFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback EchoWSOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetEvalBUYOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetEvalSELLOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelBillOperationCompleted;
        
        private System.Threading.SendOrPostCallback callActionOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserRegisterOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserOpenStoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPriceOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public SunService() {
            this.Url = global::Priratec.Windows.Forms.Properties.Settings.Default.UserControls_ERPWS_SunService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public IctSoapHeader IctSoapHeaderValue {
            get {
                return this.ictSoapHeaderValueField;
            }
            set {
                this.ictSoapHeaderValueField = value;
            }
        }

        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event AddUsrMsgCompletedEventHandler AddUsrMsgCompleted;
        
        /// <remarks/>
        public event CancelPOMsgCompletedEventHandler CancelPOMsgCompleted;
        
        /// <remarks/>
        public event CalcSoBilProgressBarCompletedEventHandler CalcSoBilProgressBarCompleted;
        
        /// <remarks/>
        public event GetSoBilDetailDataCompletedEventHandler GetSoBilDetailDataCompleted;

        /// <remarks/>
        public event CalcuSingleEST_DDCompletedEventHandler CalcuSingleEST_DDCompleted;

        /// <remarks/>
        public event CalcuMultiEST_DDCompletedEventHandler CalcuMultiEST_DDCompleted;
        
        /// <remarks/>
        public event ReadPOSCompletedEventHandler ReadPOSCompleted;
        
        /// <remarks/>
        public event ModifyPOSCompletedEventHandler ModifyPOSCompleted;
        
        /// <remarks/>
        public event DoClosePOSCompletedEventHandler DoClosePOSCompleted;
        
        /// <remarks/>
        public event SetPosStatusCompletedEventHandler SetPosStatusCompleted;

        /// <remarks/>
        public event SetPosStatus_B2CCompletedEventHandler SetPosStatus_B2CCompleted;

        /// <remarks/>
        public event GetPosData_B2CCompletedEventHandler GetPosData_B2CCompleted;

        /// <remarks/>
        public event GetPosData4OnlineCompletedEventHandler GetPosData4OnlineCompleted;

        /// <remarks/>
        public event GetSOSTATUSCompletedEventHandler GetSOSTATUSCompleted;
        
        /// <remarks/>
        public event GetPrdtMarkCompletedEventHandler GetPrdtMarkCompleted;
        
        /// <remarks/>
        public event GetPrdt1CompletedEventHandler GetPrdt1Completed;
        
        /// <remarks/>
        public event InsertErpFileCompletedEventHandler InsertErpFileCompleted;
        
        /// <remarks/>
        public event UploadErpFileCompletedEventHandler UploadErpFileCompleted;
        
        /// <remarks/>
        public event InsertERPPicCompletedEventHandler InsertERPPicCompleted;
        
        /// <remarks/>
        public event UpdateERPRemCompletedEventHandler UpdateERPRemCompleted;
        
        /// <remarks/>
        public event UpdatePrdtBuyCompletedEventHandler UpdatePrdtBuyCompleted;
        
        /// <remarks/>
        public event GetPrdtFilePointerCompletedEventHandler GetPrdtFilePointerCompleted;
        
        /// <remarks/>
        public event DeletePrdtFileCompletedEventHandler DeletePrdtFileCompleted;
        
        /// <remarks/>
        public event EchoWSCompletedEventHandler EchoWSCompleted;
        
        /// <remarks/>
        public event SetEvalBUYCompletedEventHandler SetEvalBUYCompleted;
        
        /// <remarks/>
        public event SetEvalSELLCompletedEventHandler SetEvalSELLCompleted;
        
        /// <remarks/>
        public event CancelBillCompletedEventHandler CancelBillCompleted;
        
        /// <remarks/>
        public event callActionCompletedEventHandler callActionCompleted;
        
        /// <remarks/>
        public event UserRegisterCompletedEventHandler UserRegisterCompleted;
        
        /// <remarks/>
        public event UserCheckCompletedEventHandler UserCheckCompleted;
        
        /// <remarks/>
        public event UserOpenStoreCompletedEventHandler UserOpenStoreCompleted;
        
        /// <remarks/>
        public event GetPriceCompletedEventHandler GetPriceCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/AddUsrMsg", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddUsrMsg(string BilNO, string paramters) {
            object[] results = this.Invoke("AddUsrMsg", new object[] {
                        BilNO,
                        paramters});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AddUsrMsgAsync(string BilNO, string paramters) {
            this.AddUsrMsgAsync(BilNO, paramters, null);
        }
        
        /// <remarks/>
        public void AddUsrMsgAsync(string BilNO, string paramters, object userState) {
            if ((this.AddUsrMsgOperationCompleted == null)) {
                this.AddUsrMsgOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddUsrMsgOperationCompleted);
            }
            this.InvokeAsync("AddUsrMsg", new object[] {
                        BilNO,
                        paramters}, this.AddUsrMsgOperationCompleted, userState);
        }
        
        private void OnAddUsrMsgOperationCompleted(object arg) {
            if ((this.AddUsrMsgCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddUsrMsgCompleted(this, new AddUsrMsgCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/CancelPOMsg", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CancelPOMsg(string BilNO, string paramters) {
            object[] results = this.Invoke("CancelPOMsg", new object[] {
                        BilNO,
                        paramters});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CancelPOMsgAsync(string BilNO, string paramters) {
            this.CancelPOMsgAsync(BilNO, paramters, null);
        }
        
        /// <remarks/>
        public void CancelPOMsgAsync(string BilNO, string paramters, object userState) {
            if ((this.CancelPOMsgOperationCompleted == null)) {
                this.CancelPOMsgOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelPOMsgOperationCompleted);
            }
            this.InvokeAsync("CancelPOMsg", new object[] {
                        BilNO,
                        paramters}, this.CancelPOMsgOperationCompleted, userState);
        }
        
        private void OnCancelPOMsgOperationCompleted(object arg) {
            if ((this.CancelPOMsgCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelPOMsgCompleted(this, new CancelPOMsgCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/CalcSoBilProgressBar", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet CalcSoBilProgressBar(string sSoNo, string flag) {
            object[] results = this.Invoke("CalcSoBilProgressBar", new object[] {
                        sSoNo,
                        flag});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void CalcSoBilProgressBarAsync(string sSoNo, string flag) {
            this.CalcSoBilProgressBarAsync(sSoNo, flag, null);
        }
        
        /// <remarks/>
        public void CalcSoBilProgressBarAsync(string sSoNo, string flag, object userState) {
            if ((this.CalcSoBilProgressBarOperationCompleted == null)) {
                this.CalcSoBilProgressBarOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCalcSoBilProgressBarOperationCompleted);
            }
            this.InvokeAsync("CalcSoBilProgressBar", new object[] {
                        sSoNo,
                        flag}, this.CalcSoBilProgressBarOperationCompleted, userState);
        }
        
        private void OnCalcSoBilProgressBarOperationCompleted(object arg) {
            if ((this.CalcSoBilProgressBarCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CalcSoBilProgressBarCompleted(this, new CalcSoBilProgressBarCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/GetSoBilDetailData", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetSoBilDetailData(string sSoNo, string bilid) {
            object[] results = this.Invoke("GetSoBilDetailData", new object[] {
                        sSoNo,
                        bilid});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetSoBilDetailDataAsync(string sSoNo, string bilid) {
            this.GetSoBilDetailDataAsync(sSoNo, bilid, null);
        }
        
        /// <remarks/>
        public void GetSoBilDetailDataAsync(string sSoNo, string bilid, object userState) {
            if ((this.GetSoBilDetailDataOperationCompleted == null)) {
                this.GetSoBilDetailDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSoBilDetailDataOperationCompleted);
            }
            this.InvokeAsync("GetSoBilDetailData", new object[] {
                        sSoNo,
                        bilid}, this.GetSoBilDetailDataOperationCompleted, userState);
        }
        
        private void OnGetSoBilDetailDataOperationCompleted(object arg) {
            if ((this.GetSoBilDetailDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSoBilDetailDataCompleted(this, new GetSoBilDetailDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/CalcuSingleEST_DD", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet CalcuSingleEST_DD(string rSoNo, int rEst_Itm) {
            object[] results = this.Invoke("CalcuSingleEST_DD", new object[] {
                        rSoNo,
                        rEst_Itm});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void CalcuSingleEST_DDAsync(string rSoNo, int rEst_Itm) {
            this.CalcuSingleEST_DDAsync(rSoNo, rEst_Itm, null);
        }
        
        /// <remarks/>
        public void CalcuSingleEST_DDAsync(string rSoNo, int rEst_Itm, object userState) {
            if ((this.CalcuSingleEST_DDOperationCompleted == null)) {
                this.CalcuSingleEST_DDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCalcuSingleEST_DDOperationCompleted);
            }
            this.InvokeAsync("CalcuSingleEST_DD", new object[] {
                        rSoNo,
                        rEst_Itm}, this.CalcuSingleEST_DDOperationCompleted, userState);
        }
        
        private void OnCalcuSingleEST_DDOperationCompleted(object arg) {
            if ((this.CalcuSingleEST_DDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CalcuSingleEST_DDCompleted(this, new CalcuSingleEST_DDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/CalcuMultiEST_DD", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet CalcuMultiEST_DD(string rSoNo) {
            object[] results = this.Invoke("CalcuMultiEST_DD", new object[] {
                        rSoNo});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void CalcuMultiEST_DDAsync(string rSoNo) {
            this.CalcuMultiEST_DDAsync(rSoNo, null);
        }
        
        /// <remarks/>
        public void CalcuMultiEST_DDAsync(string rSoNo, object userState) {
            if ((this.CalcuMultiEST_DDOperationCompleted == null)) {
                this.CalcuMultiEST_DDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCalcuMultiEST_DDOperationCompleted);
            }
            this.InvokeAsync("CalcuMultiEST_DD", new object[] {
                        rSoNo}, this.CalcuMultiEST_DDOperationCompleted, userState);
        }
        
        private void OnCalcuMultiEST_DDOperationCompleted(object arg) {
            if ((this.CalcuMultiEST_DDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CalcuMultiEST_DDCompleted(this, new CalcuMultiEST_DDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/ReadPOS", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ReadPOS(string OS_ID, string OS_NO, bool isSchema, string paramters) {
            object[] results = this.Invoke("ReadPOS", new object[] {
                        OS_ID,
                        OS_NO,
                        isSchema,
                        paramters});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void ReadPOSAsync(string OS_ID, string OS_NO, bool isSchema, string paramters) {
            this.ReadPOSAsync(OS_ID, OS_NO, isSchema, paramters, null);
        }
        
        /// <remarks/>
        public void ReadPOSAsync(string OS_ID, string OS_NO, bool isSchema, string paramters, object userState) {
            if ((this.ReadPOSOperationCompleted == null)) {
                this.ReadPOSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadPOSOperationCompleted);
            }
            this.InvokeAsync("ReadPOS", new object[] {
                        OS_ID,
                        OS_NO,
                        isSchema,
                        paramters}, this.ReadPOSOperationCompleted, userState);
        }
        
        private void OnReadPOSOperationCompleted(object arg) {
            if ((this.ReadPOSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadPOSCompleted(this, new ReadPOSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/ModifyPOS", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ModifyPOS(string OS_ID, string OS_NO, System.Data.DataSet ChangedDS, string paramters) {
            object[] results = this.Invoke("ModifyPOS", new object[] {
                        OS_ID,
                        OS_NO,
                        ChangedDS,
                        paramters});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ModifyPOSAsync(string OS_ID, string OS_NO, System.Data.DataSet ChangedDS, string paramters) {
            this.ModifyPOSAsync(OS_ID, OS_NO, ChangedDS, paramters, null);
        }
        
        /// <remarks/>
        public void ModifyPOSAsync(string OS_ID, string OS_NO, System.Data.DataSet ChangedDS, string paramters, object userState) {
            if ((this.ModifyPOSOperationCompleted == null)) {
                this.ModifyPOSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyPOSOperationCompleted);
            }
            this.InvokeAsync("ModifyPOS", new object[] {
                        OS_ID,
                        OS_NO,
                        ChangedDS,
                        paramters}, this.ModifyPOSOperationCompleted, userState);
        }
        
        private void OnModifyPOSOperationCompleted(object arg) {
            if ((this.ModifyPOSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyPOSCompleted(this, new ModifyPOSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/DoClosePOS", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DoClosePOS(string TB_NO, string OS_ID, string OS_NO, bool close, string paramters) {
            object[] results = this.Invoke("DoClosePOS", new object[] {
                        TB_NO,
                        OS_ID,
                        OS_NO,
                        close,
                        paramters});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DoClosePOSAsync(string TB_NO, string OS_ID, string OS_NO, bool close, string paramters) {
            this.DoClosePOSAsync(TB_NO, OS_ID, OS_NO, close, paramters, null);
        }
        
        /// <remarks/>
        public void DoClosePOSAsync(string TB_NO, string OS_ID, string OS_NO, bool close, string paramters, object userState) {
            if ((this.DoClosePOSOperationCompleted == null)) {
                this.DoClosePOSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoClosePOSOperationCompleted);
            }
            this.InvokeAsync("DoClosePOS", new object[] {
                        TB_NO,
                        OS_ID,
                        OS_NO,
                        close,
                        paramters}, this.DoClosePOSOperationCompleted, userState);
        }
        
        private void OnDoClosePOSOperationCompleted(object arg) {
            if ((this.DoClosePOSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DoClosePOSCompleted(this, new DoClosePOSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/SetPosStatus", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SetPosStatus(string OS_NO, string STATUS, string TB_NO, string SHOP_NO, string paramters) {
            object[] results = this.Invoke("SetPosStatus", new object[] {
                        OS_NO,
                        STATUS,
                        TB_NO,
                        SHOP_NO,
                        paramters});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SetPosStatusAsync(string OS_NO, string STATUS, string TB_NO, string SHOP_NO, string paramters) {
            this.SetPosStatusAsync(OS_NO, STATUS, TB_NO, SHOP_NO, paramters, null);
        }
        
        /// <remarks/>
        public void SetPosStatusAsync(string OS_NO, string STATUS, string TB_NO, string SHOP_NO, string paramters, object userState) {
            if ((this.SetPosStatusOperationCompleted == null)) {
                this.SetPosStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetPosStatusOperationCompleted);
            }
            this.InvokeAsync("SetPosStatus", new object[] {
                        OS_NO,
                        STATUS,
                        TB_NO,
                        SHOP_NO,
                        paramters}, this.SetPosStatusOperationCompleted, userState);
        }
        
        private void OnSetPosStatusOperationCompleted(object arg) {
            if ((this.SetPosStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetPosStatusCompleted(this, new SetPosStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/SetPosStatus_B2C", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SetPosStatus_B2C(string osno, string paramters) {
            object[] results = this.Invoke("SetPosStatus_B2C", new object[] {
                        osno,
                        paramters});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SetPosStatus_B2CAsync(string osno, string paramters) {
            this.SetPosStatus_B2CAsync(osno, paramters, null);
        }
        
        /// <remarks/>
        public void SetPosStatus_B2CAsync(string osno, string paramters, object userState) {
            if ((this.SetPosStatus_B2COperationCompleted == null)) {
                this.SetPosStatus_B2COperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetPosStatus_B2COperationCompleted);
            }
            this.InvokeAsync("SetPosStatus_B2C", new object[] {
                        osno,
                        paramters}, this.SetPosStatus_B2COperationCompleted, userState);
        }
        
        private void OnSetPosStatus_B2COperationCompleted(object arg) {
            if ((this.SetPosStatus_B2CCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetPosStatus_B2CCompleted(this, new SetPosStatus_B2CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/GetPosData_B2C", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPosData_B2C(string osNo, int LangID, string paramters, out string MfPosTbl, out string TfPosTbl, out string UsersTbl) {
            object[] results = this.Invoke("GetPosData_B2C", new object[] {
                        osNo,
                        LangID,
                        paramters});
            MfPosTbl = ((string)(results[1]));
            TfPosTbl = ((string)(results[2]));
            UsersTbl = ((string)(results[3]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetPosData_B2CAsync(string osNo, int LangID, string paramters) {
            this.GetPosData_B2CAsync(osNo, LangID, paramters, null);
        }
        
        /// <remarks/>
        public void GetPosData_B2CAsync(string osNo, int LangID, string paramters, object userState) {
            if ((this.GetPosData_B2COperationCompleted == null)) {
                this.GetPosData_B2COperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPosData_B2COperationCompleted);
            }
            this.InvokeAsync("GetPosData_B2C", new object[] {
                        osNo,
                        LangID,
                        paramters}, this.GetPosData_B2COperationCompleted, userState);
        }
        
        private void OnGetPosData_B2COperationCompleted(object arg) {
            if ((this.GetPosData_B2CCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPosData_B2CCompleted(this, new GetPosData_B2CCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/GetPosData4Online", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPosData4Online(string osNo, int LangID, string paramters, out System.Data.DataSet dsPo) {
            object[] results = this.Invoke("GetPosData4Online", new object[] {
                        osNo,
                        LangID,
                        paramters});
            dsPo = ((System.Data.DataSet)(results[1]));
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void GetPosData4OnlineAsync(string osNo, int LangID, string paramters) {
            this.GetPosData4OnlineAsync(osNo, LangID, paramters, null);
        }
        
        /// <remarks/>
        public void GetPosData4OnlineAsync(string osNo, int LangID, string paramters, object userState) {
            if ((this.GetPosData4OnlineOperationCompleted == null)) {
                this.GetPosData4OnlineOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPosData4OnlineOperationCompleted);
            }
            this.InvokeAsync("GetPosData4Online", new object[] {
                        osNo,
                        LangID,
                        paramters}, this.GetPosData4OnlineOperationCompleted, userState);
        }
        
        private void OnGetPosData4OnlineOperationCompleted(object arg) {
            if ((this.GetPosData4OnlineCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPosData4OnlineCompleted(this, new GetPosData4OnlineCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/GetSOSTATUS", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetSOSTATUS(string BilNO, string paramters) {
            object[] results = this.Invoke("GetSOSTATUS", new object[] {
                        BilNO,
                        paramters});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetSOSTATUSAsync(string BilNO, string paramters) {
            this.GetSOSTATUSAsync(BilNO, paramters, null);
        }
        
        /// <remarks/>
        public void GetSOSTATUSAsync(string BilNO, string paramters, object userState) {
            if ((this.GetSOSTATUSOperationCompleted == null)) {
                this.GetSOSTATUSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSOSTATUSOperationCompleted);
            }
            this.InvokeAsync("GetSOSTATUS", new object[] {
                        BilNO,
                        paramters}, this.GetSOSTATUSOperationCompleted, userState);
        }
        
        private void OnGetSOSTATUSOperationCompleted(object arg) {
            if ((this.GetSOSTATUSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSOSTATUSCompleted(this, new GetSOSTATUSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/GetPrdtMark", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPrdtMark(string prdNo, string paramters) {
            object[] results = this.Invoke("GetPrdtMark", new object[] {
                        prdNo,
                        paramters});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetPrdtMarkAsync(string prdNo, string paramters) {
            this.GetPrdtMarkAsync(prdNo, paramters, null);
        }
        
        /// <remarks/>
        public void GetPrdtMarkAsync(string prdNo, string paramters, object userState) {
            if ((this.GetPrdtMarkOperationCompleted == null)) {
                this.GetPrdtMarkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPrdtMarkOperationCompleted);
            }
            this.InvokeAsync("GetPrdtMark", new object[] {
                        prdNo,
                        paramters}, this.GetPrdtMarkOperationCompleted, userState);
        }
        
        private void OnGetPrdtMarkOperationCompleted(object arg) {
            if ((this.GetPrdtMarkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPrdtMarkCompleted(this, new GetPrdtMarkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/GetPrdt1", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPrdt1(string PrdNo, string ShopNo, string PrdMark, bool InCludeAllPrdMark, short ChkStock_Qty, string paramters) {
            object[] results = this.Invoke("GetPrdt1", new object[] {
                        PrdNo,
                        ShopNo,
                        PrdMark,
                        InCludeAllPrdMark,
                        ChkStock_Qty,
                        paramters});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetPrdt1Async(string PrdNo, string ShopNo, string PrdMark, bool InCludeAllPrdMark, short ChkStock_Qty, string paramters) {
            this.GetPrdt1Async(PrdNo, ShopNo, PrdMark, InCludeAllPrdMark, ChkStock_Qty, paramters, null);
        }
        
        /// <remarks/>
        public void GetPrdt1Async(string PrdNo, string ShopNo, string PrdMark, bool InCludeAllPrdMark, short ChkStock_Qty, string paramters, object userState) {
            if ((this.GetPrdt1OperationCompleted == null)) {
                this.GetPrdt1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPrdt1OperationCompleted);
            }
            this.InvokeAsync("GetPrdt1", new object[] {
                        PrdNo,
                        ShopNo,
                        PrdMark,
                        InCludeAllPrdMark,
                        ChkStock_Qty,
                        paramters}, this.GetPrdt1OperationCompleted, userState);
        }
        
        private void OnGetPrdt1OperationCompleted(object arg) {
            if ((this.GetPrdt1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPrdt1Completed(this, new GetPrdt1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/InsertErpFile", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InsertErpFile(string cityprdNo, int erpFileID) {
            object[] results = this.Invoke("InsertErpFile", new object[] {
                        cityprdNo,
                        erpFileID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void InsertErpFileAsync(string cityprdNo, int erpFileID) {
            this.InsertErpFileAsync(cityprdNo, erpFileID, null);
        }
        
        /// <remarks/>
        public void InsertErpFileAsync(string cityprdNo, int erpFileID, object userState) {
            if ((this.InsertErpFileOperationCompleted == null)) {
                this.InsertErpFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertErpFileOperationCompleted);
            }
            this.InvokeAsync("InsertErpFile", new object[] {
                        cityprdNo,
                        erpFileID}, this.InsertErpFileOperationCompleted, userState);
        }
        
        private void OnInsertErpFileOperationCompleted(object arg) {
            if ((this.InsertErpFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertErpFileCompleted(this, new InsertErpFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/UploadErpFile", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UploadErpFile(int erpoffset, int fileSize, string erpPoint, string cityPoint, bool mainPic) {
            object[] results = this.Invoke("UploadErpFile", new object[] {
                        erpoffset,
                        fileSize,
                        erpPoint,
                        cityPoint,
                        mainPic});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void UploadErpFileAsync(int erpoffset, int fileSize, string erpPoint, string cityPoint, bool mainPic) {
            this.UploadErpFileAsync(erpoffset, fileSize, erpPoint, cityPoint, mainPic, null);
        }
        
        /// <remarks/>
        public void UploadErpFileAsync(int erpoffset, int fileSize, string erpPoint, string cityPoint, bool mainPic, object userState) {
            if ((this.UploadErpFileOperationCompleted == null)) {
                this.UploadErpFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadErpFileOperationCompleted);
            }
            this.InvokeAsync("UploadErpFile", new object[] {
                        erpoffset,
                        fileSize,
                        erpPoint,
                        cityPoint,
                        mainPic}, this.UploadErpFileOperationCompleted, userState);
        }
        
        private void OnUploadErpFileOperationCompleted(object arg) {
            if ((this.UploadErpFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadErpFileCompleted(this, new UploadErpFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/InsertERPPic", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InsertERPPic(string fileName, string commNo, string cityprdNo, string itm) {
            object[] results = this.Invoke("InsertERPPic", new object[] {
                        fileName,
                        commNo,
                        cityprdNo,
                        itm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void InsertERPPicAsync(string fileName, string commNo, string cityprdNo, string itm) {
            this.InsertERPPicAsync(fileName, commNo, cityprdNo, itm, null);
        }
        
        /// <remarks/>
        public void InsertERPPicAsync(string fileName, string commNo, string cityprdNo, string itm, object userState) {
            if ((this.InsertERPPicOperationCompleted == null)) {
                this.InsertERPPicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertERPPicOperationCompleted);
            }
            this.InvokeAsync("InsertERPPic", new object[] {
                        fileName,
                        commNo,
                        cityprdNo,
                        itm}, this.InsertERPPicOperationCompleted, userState);
        }
        
        private void OnInsertERPPicOperationCompleted(object arg) {
            if ((this.InsertERPPicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertERPPicCompleted(this, new InsertERPPicCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/UpdateERPRem", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateERPRem(string prdNo, string remXml) {
            object[] results = this.Invoke("UpdateERPRem", new object[] {
                        prdNo,
                        remXml});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateERPRemAsync(string prdNo, string remXml) {
            this.UpdateERPRemAsync(prdNo, remXml, null);
        }
        
        /// <remarks/>
        public void UpdateERPRemAsync(string prdNo, string remXml, object userState) {
            if ((this.UpdateERPRemOperationCompleted == null)) {
                this.UpdateERPRemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateERPRemOperationCompleted);
            }
            this.InvokeAsync("UpdateERPRem", new object[] {
                        prdNo,
                        remXml}, this.UpdateERPRemOperationCompleted, userState);
        }
        
        private void OnUpdateERPRemOperationCompleted(object arg) {
            if ((this.UpdateERPRemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateERPRemCompleted(this, new UpdateERPRemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/UpdatePrdtBuy", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdatePrdtBuy(string buyXml) {
            object[] results = this.Invoke("UpdatePrdtBuy", new object[] {
                        buyXml});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void UpdatePrdtBuyAsync(string buyXml) {
            this.UpdatePrdtBuyAsync(buyXml, null);
        }
        
        /// <remarks/>
        public void UpdatePrdtBuyAsync(string buyXml, object userState) {
            if ((this.UpdatePrdtBuyOperationCompleted == null)) {
                this.UpdatePrdtBuyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePrdtBuyOperationCompleted);
            }
            this.InvokeAsync("UpdatePrdtBuy", new object[] {
                        buyXml}, this.UpdatePrdtBuyOperationCompleted, userState);
        }
        
        private void OnUpdatePrdtBuyOperationCompleted(object arg) {
            if ((this.UpdatePrdtBuyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdatePrdtBuyCompleted(this, new UpdatePrdtBuyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/GetPrdtFilePointer", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPrdtFilePointer(string commNo, string fileIDBuy, bool mainPic) {
            object[] results = this.Invoke("GetPrdtFilePointer", new object[] {
                        commNo,
                        fileIDBuy,
                        mainPic});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetPrdtFilePointerAsync(string commNo, string fileIDBuy, bool mainPic) {
            this.GetPrdtFilePointerAsync(commNo, fileIDBuy, mainPic, null);
        }
        
        /// <remarks/>
        public void GetPrdtFilePointerAsync(string commNo, string fileIDBuy, bool mainPic, object userState) {
            if ((this.GetPrdtFilePointerOperationCompleted == null)) {
                this.GetPrdtFilePointerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPrdtFilePointerOperationCompleted);
            }
            this.InvokeAsync("GetPrdtFilePointer", new object[] {
                        commNo,
                        fileIDBuy,
                        mainPic}, this.GetPrdtFilePointerOperationCompleted, userState);
        }
        
        private void OnGetPrdtFilePointerOperationCompleted(object arg) {
            if ((this.GetPrdtFilePointerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPrdtFilePointerCompleted(this, new GetPrdtFilePointerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/DeletePrdtFile", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeletePrdtFile(string prdNo, string fileID) {
            object[] results = this.Invoke("DeletePrdtFile", new object[] {
                        prdNo,
                        fileID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DeletePrdtFileAsync(string prdNo, string fileID) {
            this.DeletePrdtFileAsync(prdNo, fileID, null);
        }
        
        /// <remarks/>
        public void DeletePrdtFileAsync(string prdNo, string fileID, object userState) {
            if ((this.DeletePrdtFileOperationCompleted == null)) {
                this.DeletePrdtFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeletePrdtFileOperationCompleted);
            }
            this.InvokeAsync("DeletePrdtFile", new object[] {
                        prdNo,
                        fileID}, this.DeletePrdtFileOperationCompleted, userState);
        }
        
        private void OnDeletePrdtFileOperationCompleted(object arg) {
            if ((this.DeletePrdtFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeletePrdtFileCompleted(this, new DeletePrdtFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/EchoWS", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string EchoWS(string sUrl, bool CallAttnBuy, string paramters) {
            object[] results = this.Invoke("EchoWS", new object[] {
                        sUrl,
                        CallAttnBuy,
                        paramters});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void EchoWSAsync(string sUrl, bool CallAttnBuy, string paramters) {
            this.EchoWSAsync(sUrl, CallAttnBuy, paramters, null);
        }
        
        /// <remarks/>
        public void EchoWSAsync(string sUrl, bool CallAttnBuy, string paramters, object userState) {
            if ((this.EchoWSOperationCompleted == null)) {
                this.EchoWSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEchoWSOperationCompleted);
            }
            this.InvokeAsync("EchoWS", new object[] {
                        sUrl,
                        CallAttnBuy,
                        paramters}, this.EchoWSOperationCompleted, userState);
        }
        
        private void OnEchoWSOperationCompleted(object arg) {
            if ((this.EchoWSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EchoWSCompleted(this, new EchoWSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/SetEvalBUY", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SetEvalBUY(string OS_NO, int EVAL_TYPE, string EVAL_REM, string TB_NO, string TB_OID, string paramters) {
            object[] results = this.Invoke("SetEvalBUY", new object[] {
                        OS_NO,
                        EVAL_TYPE,
                        EVAL_REM,
                        TB_NO,
                        TB_OID,
                        paramters});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SetEvalBUYAsync(string OS_NO, int EVAL_TYPE, string EVAL_REM, string TB_NO, string TB_OID, string paramters) {
            this.SetEvalBUYAsync(OS_NO, EVAL_TYPE, EVAL_REM, TB_NO, TB_OID, paramters, null);
        }
        
        /// <remarks/>
        public void SetEvalBUYAsync(string OS_NO, int EVAL_TYPE, string EVAL_REM, string TB_NO, string TB_OID, string paramters, object userState) {
            if ((this.SetEvalBUYOperationCompleted == null)) {
                this.SetEvalBUYOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetEvalBUYOperationCompleted);
            }
            this.InvokeAsync("SetEvalBUY", new object[] {
                        OS_NO,
                        EVAL_TYPE,
                        EVAL_REM,
                        TB_NO,
                        TB_OID,
                        paramters}, this.SetEvalBUYOperationCompleted, userState);
        }
        
        private void OnSetEvalBUYOperationCompleted(object arg) {
            if ((this.SetEvalBUYCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetEvalBUYCompleted(this, new SetEvalBUYCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/SetEvalSELL", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SetEvalSELL(string OS_NO, int EVAL_TYPE, string EVAL_REM, string TB_NO, string TB_OID, string paramters) {
            object[] results = this.Invoke("SetEvalSELL", new object[] {
                        OS_NO,
                        EVAL_TYPE,
                        EVAL_REM,
                        TB_NO,
                        TB_OID,
                        paramters});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SetEvalSELLAsync(string OS_NO, int EVAL_TYPE, string EVAL_REM, string TB_NO, string TB_OID, string paramters) {
            this.SetEvalSELLAsync(OS_NO, EVAL_TYPE, EVAL_REM, TB_NO, TB_OID, paramters, null);
        }
        
        /// <remarks/>
        public void SetEvalSELLAsync(string OS_NO, int EVAL_TYPE, string EVAL_REM, string TB_NO, string TB_OID, string paramters, object userState) {
            if ((this.SetEvalSELLOperationCompleted == null)) {
                this.SetEvalSELLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetEvalSELLOperationCompleted);
            }
            this.InvokeAsync("SetEvalSELL", new object[] {
                        OS_NO,
                        EVAL_TYPE,
                        EVAL_REM,
                        TB_NO,
                        TB_OID,
                        paramters}, this.SetEvalSELLOperationCompleted, userState);
        }
        
        private void OnSetEvalSELLOperationCompleted(object arg) {
            if ((this.SetEvalSELLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetEvalSELLCompleted(this, new SetEvalSELLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/CancelBill", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CancelBill(string shopNo, string usrType, string tbNo, string paramters) {
            object[] results = this.Invoke("CancelBill", new object[] {
                        shopNo,
                        usrType,
                        tbNo,
                        paramters});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CancelBillAsync(string shopNo, string usrType, string tbNo, string paramters) {
            this.CancelBillAsync(shopNo, usrType, tbNo, paramters, null);
        }
        
        /// <remarks/>
        public void CancelBillAsync(string shopNo, string usrType, string tbNo, string paramters, object userState) {
            if ((this.CancelBillOperationCompleted == null)) {
                this.CancelBillOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelBillOperationCompleted);
            }
            this.InvokeAsync("CancelBill", new object[] {
                        shopNo,
                        usrType,
                        tbNo,
                        paramters}, this.CancelBillOperationCompleted, userState);
        }
        
        private void OnCancelBillOperationCompleted(object arg) {
            if ((this.CancelBillCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelBillCompleted(this, new CancelBillCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/callAction", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string callAction(string shopNo, string tbNo, string actType, string paramters) {
            object[] results = this.Invoke("callAction", new object[] {
                        shopNo,
                        tbNo,
                        actType,
                        paramters});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void callActionAsync(string shopNo, string tbNo, string actType, string paramters) {
            this.callActionAsync(shopNo, tbNo, actType, paramters, null);
        }
        
        /// <remarks/>
        public void callActionAsync(string shopNo, string tbNo, string actType, string paramters, object userState) {
            if ((this.callActionOperationCompleted == null)) {
                this.callActionOperationCompleted = new System.Threading.SendOrPostCallback(this.OncallActionOperationCompleted);
            }
            this.InvokeAsync("callAction", new object[] {
                        shopNo,
                        tbNo,
                        actType,
                        paramters}, this.callActionOperationCompleted, userState);
        }
        
        private void OncallActionOperationCompleted(object arg) {
            if ((this.callActionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.callActionCompleted(this, new callActionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/UserRegister", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UserRegister(string shopNo, string PgmType, int LangID, string paramters) {
            object[] results = this.Invoke("UserRegister", new object[] {
                        shopNo,
                        PgmType,
                        LangID,
                        paramters});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void UserRegisterAsync(string shopNo, string PgmType, int LangID, string paramters) {
            this.UserRegisterAsync(shopNo, PgmType, LangID, paramters, null);
        }
        
        /// <remarks/>
        public void UserRegisterAsync(string shopNo, string PgmType, int LangID, string paramters, object userState) {
            if ((this.UserRegisterOperationCompleted == null)) {
                this.UserRegisterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserRegisterOperationCompleted);
            }
            this.InvokeAsync("UserRegister", new object[] {
                        shopNo,
                        PgmType,
                        LangID,
                        paramters}, this.UserRegisterOperationCompleted, userState);
        }
        
        private void OnUserRegisterOperationCompleted(object arg) {
            if ((this.UserRegisterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserRegisterCompleted(this, new UserRegisterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/UserCheck", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UserCheck(string shopNo, string Mail, int LangID, string pgmType, string paramters) {
            object[] results = this.Invoke("UserCheck", new object[] {
                        shopNo,
                        Mail,
                        LangID,
                        pgmType,
                        paramters});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void UserCheckAsync(string shopNo, string Mail, int LangID, string pgmType, string paramters) {
            this.UserCheckAsync(shopNo, Mail, LangID, pgmType, paramters, null);
        }
        
        /// <remarks/>
        public void UserCheckAsync(string shopNo, string Mail, int LangID, string pgmType, string paramters, object userState) {
            if ((this.UserCheckOperationCompleted == null)) {
                this.UserCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserCheckOperationCompleted);
            }
            this.InvokeAsync("UserCheck", new object[] {
                        shopNo,
                        Mail,
                        LangID,
                        pgmType,
                        paramters}, this.UserCheckOperationCompleted, userState);
        }
        
        private void OnUserCheckOperationCompleted(object arg) {
            if ((this.UserCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserCheckCompleted(this, new UserCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/UserOpenStore", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UserOpenStore(string shopNo, string url, int LangID, string PgmType, string paramters) {
            object[] results = this.Invoke("UserOpenStore", new object[] {
                        shopNo,
                        url,
                        LangID,
                        PgmType,
                        paramters});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void UserOpenStoreAsync(string shopNo, string url, int LangID, string PgmType, string paramters) {
            this.UserOpenStoreAsync(shopNo, url, LangID, PgmType, paramters, null);
        }
        
        /// <remarks/>
        public void UserOpenStoreAsync(string shopNo, string url, int LangID, string PgmType, string paramters, object userState) {
            if ((this.UserOpenStoreOperationCompleted == null)) {
                this.UserOpenStoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserOpenStoreOperationCompleted);
            }
            this.InvokeAsync("UserOpenStore", new object[] {
                        shopNo,
                        url,
                        LangID,
                        PgmType,
                        paramters}, this.UserOpenStoreOperationCompleted, userState);
        }
        
        private void OnUserOpenStoreOperationCompleted(object arg) {
            if ((this.UserOpenStoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserOpenStoreCompleted(this, new UserOpenStoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("IctSoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.priratec.com/GetPrice", RequestNamespace="http://www.priratec.com/", ResponseNamespace="http://www.priratec.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPrice(System.Data.DataSet BuyDS, string usrBuy, string curId, string paramters) {
            object[] results = this.Invoke("GetPrice", new object[] {
                        BuyDS,
                        usrBuy,
                        curId,
                        paramters});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetPriceAsync(System.Data.DataSet BuyDS, string usrBuy, string curId, string paramters) {
            this.GetPriceAsync(BuyDS, usrBuy, curId, paramters, null);
        }
        
        /// <remarks/>
        public void GetPriceAsync(System.Data.DataSet BuyDS, string usrBuy, string curId, string paramters, object userState) {
            if ((this.GetPriceOperationCompleted == null)) {
                this.GetPriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPriceOperationCompleted);
            }
            this.InvokeAsync("GetPrice", new object[] {
                        BuyDS,
                        usrBuy,
                        curId,
                        paramters}, this.GetPriceOperationCompleted, userState);
        }
        
        private void OnGetPriceOperationCompleted(object arg) {
            if ((this.GetPriceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPriceCompleted(this, new GetPriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
