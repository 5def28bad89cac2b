/*
 * A SOAP client for the account web service, together with the account record its one operation
 * returns. GetAccounts makes a blocking call. BeginGetAccounts and EndGetAccounts split the same
 * call into a start and a finish. All three pass an empty parameter list and WSAccount[] as the
 * expected result type, then take the first element of the returned object array. WSAccount only
 * holds the values of one account.
 */
using System;
using System.Windows.Browser.Net;

namespace Mellelix.Silverlight.Ixrelix.Insurance.AccountWS
{
    public class AccountService : SoapHttpClientProtocol
    {
        /// <summary>
        /// The endpoint is fixed here, so every new instance targets the same local service until a
        /// caller assigns Url itself.
        /// </summary>
        public AccountService()
        {
            this.Url = "http://localhost/IxrelixInsurance.Webservice/AccountService.asmx";
        }

        public WSAccount [] GetAccounts() 
        {
            // The operation takes no arguments, hence the zero-length parameter array. The type
            // argument tells Invoke which .NET type to read the reply into.
            object[] results = Invoke("GetAccounts", new SoapHttpClientProtocol.ServiceParameter[0], typeof(WSAccount []));
            // The reply arrives as an object array whose first slot holds the return value. The
            // cast throws InvalidCastException if that slot holds anything other than a WSAccount
            // array, and a null slot comes back as null.
            return ((WSAccount [])(results[0]));
        }
        
        /// <summary>
        /// This returns at once with the IAsyncResult for the call. callback and asyncState are
        /// handed through unchanged. The result must be passed to EndGetAccounts to obtain the
        /// accounts.
        /// </summary>
        public IAsyncResult BeginGetAccounts(AsyncCallback callback, object asyncState) 
        {
                return BeginInvoke("GetAccounts", new SoapHttpClientProtocol.ServiceParameter[0], typeof(WSAccount []), callback, asyncState);
        }
        
        public WSAccount [] EndGetAccounts(IAsyncResult asyncResult) 
        {
            // EndInvoke is given the IAsyncResult that BeginGetAccounts returned. The reply is
            // then unpacked the same way as in GetAccounts.
            object[] results = EndInvoke(asyncResult);
            return ((WSAccount [])(results[0]));
        }
    }
    
    /// <summary>
    /// Every property is a plain get/set over its backing field, with no checks. Unset dates stay
    /// at DateTime's default value, and Type is kept as the raw int from the reply.
    /// </summary>
    public class WSAccount 
    {
        private int idField;
        
        private string nameField;
        
        private string accountNumberField;
        
        private double balanceField;
        
        private double minimumPaymentField;
        
        private double nextPaymentAmountField;
        
        private DateTime nextPaymentDueDateField;
        
        private int typeField;
        
        private string visualNameField;
        
        private DateTime lastTransactionDateField;
        
        private double lastTransactionAmountField;
        
        public int Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
        
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        public string AccountNumber
        {
            get
            {
                return this.accountNumberField;
            }
            set
            {
                this.accountNumberField = value;
            }
        }
        
        public double Balance
        {
            get
            {
                return this.balanceField;
            }
            set
            {
                this.balanceField = value;
            }
        }
        
        public double MinimumPayment
        {
            get
            {
                return this.minimumPaymentField;
            }
            set
            {
                this.minimumPaymentField = value;
            }
        }
        
        public double NextPaymentAmount
        {
            get
            {
                return this.nextPaymentAmountField;
            }
            set
            {
                this.nextPaymentAmountField = value;
            }
        }
        
        public DateTime NextPaymentDueDate
        {
            get
            {
                return this.nextPaymentDueDateField;
            }
            set
            {
                this.nextPaymentDueDateField = value;
            }
        }
        
        public int Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
        
        public string VisualName
        {
            get
            {
                return this.visualNameField;
            }
            set
            {
                this.visualNameField = value;
            }
        }
        
        public DateTime LastTransactionDate
        {
            get
            {
                return this.lastTransactionDateField;
            }
            set
            {
                this.lastTransactionDateField = value;
            }
        }
        
        public double LastTransactionAmount
        {
            get
            {
                return this.lastTransactionAmountField;
            }
            set
            {
                this.lastTransactionAmountField = value;
            }
        }
    }
}
