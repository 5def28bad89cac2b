/*
 * Holds a SOAP client proxy for a bill-pay web service and the data classes its replies are read
 * into. BillPayService calls the GetPayees operation either blocking or as a Begin/End pair; both
 * paths unwrap the first reply value as a WSBillPayee array, and each payee carries a History
 * array of WSBillPayment records. The payee and payment classes are plain get/set property bags so
 * the serializer can fill them.
 */
namespace Mellelix.Silverlight.Ixrelix.Insurance.BillPayWS {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services;
    using System.Windows.Browser.Net;
    
    
    /// <remarks/>
    public class BillPayService : System.Windows.Browser.Net.SoapHttpClientProtocol {
        
        /// <remarks/>
        public BillPayService() {
            // Endpoint that every call on this instance is sent to; callers can set Url to point
            // at another server.
            this.Url = "http://localhost/IxrelixInsurance.Webservice/BillPayService.asmx";
        }
        
        /// <remarks/>
        public WSBillPayee[] GetPayees() {
            // GetPayees takes no arguments, so an empty parameter array is sent; the type argument
            // tells Invoke what to deserialize the reply into.
            object[] results = this.Invoke("GetPayees", new SoapHttpClientProtocol.ServiceParameter[0], typeof(WSBillPayee[]));
            // The payee array is the first element of the reply values.
            return ((WSBillPayee[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPayees(System.AsyncCallback callback, object asyncState) {
            // Non-blocking form; pass the IAsyncResult handed to the callback on to EndGetPayees
            // to get the payees.
            return this.BeginInvoke("GetPayees", new SoapHttpClientProtocol.ServiceParameter[0], typeof(WSBillPayee[]), callback, asyncState);
        }
        
        /// <remarks/>
        public WSBillPayee[] EndGetPayees(System.IAsyncResult asyncResult) {
            // Finishes a call started by BeginGetPayees and unwraps the reply the same way as the
            // blocking GetPayees.
            object[] results = this.EndInvoke(asyncResult);
            return ((WSBillPayee[])(results[0]));
        }        
    }
    
    /// <remarks/>
    public class WSBillPayee {
        
        private string nameField;
        
        private string accountNumberField;
        
        private bool isRecurringField;
        
        private WSBillPayment[] historyField;
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string AccountNumber {
            get {
                return this.accountNumberField;
            }
            set {
                this.accountNumberField = value;
            }
        }
        
        /// <remarks/>
        public bool IsRecurring {
            get {
                return this.isRecurringField;
            }
            set {
                this.isRecurringField = value;
            }
        }
        
        /// <remarks/>
        public WSBillPayment[] History {
            get {
                return this.historyField;
            }
            set {
                this.historyField = value;
            }
        }
    }
    
    /// <remarks/>
    public class WSBillPayment {
        
        private double paymentField;
        
        private System.DateTime datePaidField;
        
        private string fromAccField;

        /// <remarks/>
        public double Payment {
            get {
                return this.paymentField;
            }
            set {
                this.paymentField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DatePaid {
            get {
                return this.datePaidField;
            }
            set {
                this.datePaidField = value;
            }
        }
        
        /// <remarks/>
        public string FromAcc {
            get {
                return this.fromAccField;
            }
            set {
                this.fromAccField = value;
            }
        }
    }
}
