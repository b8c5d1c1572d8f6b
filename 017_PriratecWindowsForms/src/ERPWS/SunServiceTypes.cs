/*
 * The completion delegates and event-argument types of the SunService SOAP proxy,
 * written as wsdl.exe writes them for the operations the proxy declares.
 */
namespace Priratec.Windows.Forms.ERPWS {
    using System;

    /// <summary>
    /// Handler signature for a finished AddUsrMsg call; e carries the outcome, and its Result can
    /// be read only when no error or cancellation was recorded.
    /// </summary>
    public delegate void AddUsrMsgCompletedEventHandler(object sender, AddUsrMsgCompletedEventArgs e);

    public partial class AddUsrMsgCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// The call's return values in order; this operation's single string is at index 0.
        /// </summary>
        private object[] results;
        /// <summary>
        /// The error, cancel flag and caller state go to the base class, and the array is stored as
        /// passed. Because the constructor is internal, only this assembly can create these
        /// arguments; handlers only receive them.
        /// </summary>
        internal AddUsrMsgCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                // Throws instead of returning a value when the call failed (the error wrapped in a
                // TargetInvocationException) or was cancelled (an InvalidOperationException).
                this.RaiseExceptionIfNecessary();
                // A null entry is returned as null; an entry of another type throws
                // InvalidCastException.
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler signature for a finished CancelPOMsg call, whose arguments expose one string result.
    /// </summary>
    public delegate void CancelPOMsgCompletedEventHandler(object sender, CancelPOMsgCompletedEventArgs e);

    public partial class CancelPOMsgCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CancelPOMsgCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Same guard as the other results: an error or cancellation throws here; otherwise the
        /// string at index 0 is returned.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished CalcSoBilProgressBar call; unlike the string operations, its result
    /// is a DataSet.
    /// </summary>
    public delegate void CalcSoBilProgressBarCompletedEventHandler(object sender, CalcSoBilProgressBarCompletedEventArgs e);

    public partial class CalcSoBilProgressBarCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CalcSoBilProgressBarCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Checks for an error or cancellation, then casts results[0] to DataSet; each read returns
        /// the stored object itself, so every handler sees the same instance.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished GetSoBilDetailData call, whose arguments carry one DataSet.
    /// </summary>
    public delegate void GetSoBilDetailDataCompletedEventHandler(object sender, GetSoBilDetailDataCompletedEventArgs e);

    public partial class GetSoBilDetailDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSoBilDetailDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// The DataSet at index 0 after the error and cancel check; it is null if the call returned
        /// none.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished CalcuSingleEST_DD call, which returns one DataSet.
    /// </summary>
    public delegate void CalcuSingleEST_DDCompletedEventHandler(object sender, CalcuSingleEST_DDCompletedEventArgs e);

    public partial class CalcuSingleEST_DDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CalcuSingleEST_DDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Throws for a failed or cancelled call; otherwise returns the DataSet at index 0.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished CalcuMultiEST_DD call, with one DataSet result.
    /// </summary>
    public delegate void CalcuMultiEST_DDCompletedEventHandler(object sender, CalcuMultiEST_DDCompletedEventArgs e);

    public partial class CalcuMultiEST_DDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CalcuMultiEST_DDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Like every Result here, this runs the error and cancel check before it reads index 0.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished ReadPOS call; the result is a DataSet.
    /// </summary>
    public delegate void ReadPOSCompletedEventHandler(object sender, ReadPOSCompletedEventArgs e);

    public partial class ReadPOSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadPOSCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Returns results[0] as a DataSet once the call is known to have succeeded.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished ModifyPOS call; the result is a string.
    /// </summary>
    public delegate void ModifyPOSCompletedEventHandler(object sender, ModifyPOSCompletedEventArgs e);

    public partial class ModifyPOSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ModifyPOSCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// The string at index 0; it throws instead when the call ended in an error or a
        /// cancellation.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished DoClosePOS call, with one string result.
    /// </summary>
    public delegate void DoClosePOSCompletedEventHandler(object sender, DoClosePOSCompletedEventArgs e);

    public partial class DoClosePOSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DoClosePOSCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Guarded read of the single string return value.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished SetPosStatus call, returning a string.
    /// </summary>
    public delegate void SetPosStatusCompletedEventHandler(object sender, SetPosStatusCompletedEventArgs e);

    public partial class SetPosStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SetPosStatusCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Runs the error and cancel check, then returns the string at index 0.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished SetPosStatus_B2C call, returning a string.
    /// </summary>
    public delegate void SetPosStatus_B2CCompletedEventHandler(object sender, SetPosStatus_B2CCompletedEventArgs e);

    public partial class SetPosStatus_B2CCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SetPosStatus_B2CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// The single string result; reading it after a failed call rethrows the failure.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished GetPosData_B2C call, which returns four strings instead of one.
    /// </summary>
    public delegate void GetPosData_B2CCompletedEventHandler(object sender, GetPosData_B2CCompletedEventArgs e);

    public partial class GetPosData_B2CCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Holds four values: index 0 backs Result, and indexes 1 to 3 back the three table strings
        /// exposed below.
        /// </summary>
        private object[] results;
        internal GetPosData_B2CCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        /// <summary>
        /// The second return value, at index 1; each property repeats the check, so any of them
        /// throws for a failed or cancelled call.
        /// </summary>
        public string MfPosTbl {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        /// <summary>
        /// The third return value, at index 2.
        /// </summary>
        public string TfPosTbl {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
        /// <summary>
        /// The fourth and last return value, at index 3; an array with fewer than four entries
        /// makes this read throw IndexOutOfRangeException.
        /// </summary>
        public string UsersTbl {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished GetPosData4Online call, which returns a string and a DataSet.
    /// </summary>
    public delegate void GetPosData4OnlineCompletedEventHandler(object sender, GetPosData4OnlineCompletedEventArgs e);

    public partial class GetPosData4OnlineCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Index 0 holds the string result and index 1 holds the DataSet read through dsPo.
        /// </summary>
        private object[] results;
        internal GetPosData4OnlineCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        /// <summary>
        /// The DataSet at index 1, behind the same error and cancel check as Result; the property
        /// keeps its lowercase name as it stands.
        /// </summary>
        public System.Data.DataSet dsPo {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[1]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished GetSOSTATUS call, with a DataSet result.
    /// </summary>
    public delegate void GetSOSTATUSCompletedEventHandler(object sender, GetSOSTATUSCompletedEventArgs e);

    public partial class GetSOSTATUSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSOSTATUSCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Guarded cast of index 0 to DataSet.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished GetPrdtMark call, with a DataSet result.
    /// </summary>
    public delegate void GetPrdtMarkCompletedEventHandler(object sender, GetPrdtMarkCompletedEventArgs e);

    public partial class GetPrdtMarkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetPrdtMarkCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Returns the DataSet at index 0 only for a call that finished without error or
        /// cancellation.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished GetPrdt1 call, with a DataSet result.
    /// </summary>
    public delegate void GetPrdt1CompletedEventHandler(object sender, GetPrdt1CompletedEventArgs e);

    public partial class GetPrdt1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetPrdt1CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Guarded DataSet read from index 0.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished InsertErpFile call, returning a string.
    /// </summary>
    public delegate void InsertErpFileCompletedEventHandler(object sender, InsertErpFileCompletedEventArgs e);

    public partial class InsertErpFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InsertErpFileCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// The string at index 0, behind the error and cancel check.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished UploadErpFile call, returning a string.
    /// </summary>
    public delegate void UploadErpFileCompletedEventHandler(object sender, UploadErpFileCompletedEventArgs e);

    public partial class UploadErpFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadErpFileCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Guarded read of the string result.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished InsertERPPic call, returning a string.
    /// </summary>
    public delegate void InsertERPPicCompletedEventHandler(object sender, InsertERPPicCompletedEventArgs e);

    public partial class InsertERPPicCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InsertERPPicCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Returns the string at index 0, or throws if the call failed or was cancelled.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished UpdateERPRem call, returning a string.
    /// </summary>
    public delegate void UpdateERPRemCompletedEventHandler(object sender, UpdateERPRemCompletedEventArgs e);

    public partial class UpdateERPRemCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateERPRemCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Guarded read of the single string.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished UpdatePrdtBuy call, returning a string.
    /// </summary>
    public delegate void UpdatePrdtBuyCompletedEventHandler(object sender, UpdatePrdtBuyCompletedEventArgs e);

    public partial class UpdatePrdtBuyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdatePrdtBuyCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// The string at index 0 after the error and cancel check.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished GetPrdtFilePointer call, returning a string.
    /// </summary>
    public delegate void GetPrdtFilePointerCompletedEventHandler(object sender, GetPrdtFilePointerCompletedEventArgs e);

    public partial class GetPrdtFilePointerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetPrdtFilePointerCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Guarded read of the string result.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished DeletePrdtFile call, returning a string.
    /// </summary>
    public delegate void DeletePrdtFileCompletedEventHandler(object sender, DeletePrdtFileCompletedEventArgs e);

    public partial class DeletePrdtFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DeletePrdtFileCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Returns the string at index 0, or throws for a failed or cancelled call.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished EchoWS call, returning a string.
    /// </summary>
    public delegate void EchoWSCompletedEventHandler(object sender, EchoWSCompletedEventArgs e);

    public partial class EchoWSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal EchoWSCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Guarded read of the single string.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished SetEvalBUY call, returning a string.
    /// </summary>
    public delegate void SetEvalBUYCompletedEventHandler(object sender, SetEvalBUYCompletedEventArgs e);

    public partial class SetEvalBUYCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SetEvalBUYCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// The string at index 0 after the error and cancel check.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished SetEvalSELL call, returning a string.
    /// </summary>
    public delegate void SetEvalSELLCompletedEventHandler(object sender, SetEvalSELLCompletedEventArgs e);

    public partial class SetEvalSELLCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SetEvalSELLCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Guarded read of the string result.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished CancelBill call, returning a string.
    /// </summary>
    public delegate void CancelBillCompletedEventHandler(object sender, CancelBillCompletedEventArgs e);

    public partial class CancelBillCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CancelBillCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Returns the string at index 0, or throws if the call failed or was cancelled.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished callAction call; the lowercase name is kept as it stands, and the
    /// result is a string.
    /// </summary>
    public delegate void callActionCompletedEventHandler(object sender, callActionCompletedEventArgs e);

    public partial class callActionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal callActionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Guarded read of the single string.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished UserRegister call, returning a string.
    /// </summary>
    public delegate void UserRegisterCompletedEventHandler(object sender, UserRegisterCompletedEventArgs e);

    public partial class UserRegisterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UserRegisterCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// The string at index 0 after the error and cancel check.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished UserCheck call, returning a string.
    /// </summary>
    public delegate void UserCheckCompletedEventHandler(object sender, UserCheckCompletedEventArgs e);

    public partial class UserCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UserCheckCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Guarded read of the string result.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished UserOpenStore call, returning a string.
    /// </summary>
    public delegate void UserOpenStoreCompletedEventHandler(object sender, UserOpenStoreCompletedEventArgs e);

    public partial class UserOpenStoreCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UserOpenStoreCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Returns the string at index 0, or throws for a failed or cancelled call.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler for a finished GetPrice call, the last operation here; its result is a DataSet.
    /// </summary>
    public delegate void GetPriceCompletedEventHandler(object sender, GetPriceCompletedEventArgs e);

    public partial class GetPriceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetPriceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Guarded cast of index 0 to DataSet; a null entry comes back as null.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

}
