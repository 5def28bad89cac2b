/*
 * Client proxy and data types for a SOAP service operation that returns a mortgage account.
 * MortgageService calls GetMortgage either synchronously or through a Begin/End pair and casts the
 * first result to WSMortgageAccount. WSMortgageAccount extends the general WSAccount fields with
 * loan figures and holds a WSAmortizationSchedule, so one call yields the account and its schedule
 * as a single object graph. The data classes are plain field-backed properties with no validation.
 */
namespace Mellelix.Silverlight.Ixrelix.Insurance.MortgageWS {
    using System;

    /// <summary>
    /// Builds on SoapHttpClientProtocol, which supplies Url, Invoke, BeginInvoke and EndInvoke.
    /// </summary>
    public class MortgageService : System.Windows.Browser.Net.SoapHttpClientProtocol {

        /// <summary>
        /// Sets a fixed endpoint. A caller that needs another host must overwrite Url after
        /// construction and before any call.
        /// </summary>
        public MortgageService() {
            this.Url = "http://localhost/IxrelixInsurance.Webservice/MortgageService.asmx";
        }

        /// <summary>
        /// Sends GetMortgage with an empty parameter array and blocks until the reply arrives. The
        /// type argument tells Invoke how to read the response, and the cast assumes the first
        /// result is a WSMortgageAccount.
        /// </summary>
        public WSMortgageAccount GetMortgage() {
            object[] results = this.Invoke("GetMortgage", new System.Windows.Browser.Net.SoapHttpClientProtocol.ServiceParameter[0], typeof(WSMortgageAccount));
            return ((WSMortgageAccount)(results[0]));
        }

        /// <summary>
        /// Starts the same call without blocking. The callback runs on completion and asyncState is
        /// passed through to it. Pair each call with EndGetMortgage using the returned
        /// IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginGetMortgage(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetMortgage", new System.Windows.Browser.Net.SoapHttpClientProtocol.ServiceParameter[0], typeof(WSMortgageAccount), callback, asyncState);
        }

        /// <summary>
        /// Takes the IAsyncResult from BeginGetMortgage and casts the first result entry the same
        /// way the synchronous method does.
        /// </summary>
        public WSMortgageAccount EndGetMortgage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSMortgageAccount)(results[0]));
        }
    }

    /// <summary>
    /// Common account fields that WSMortgageAccount inherits. Each property just reads or writes
    /// its backing field, so it holds whatever the response or a caller set.
    /// </summary>
    public class WSAccount {
        
        private int idField;
        
        private string nameField;
        
        private string accountNumberField;
        
        private double balanceField;
        
        private double minimumPaymentField;
        
        private double nextPaymentAmountField;
        
        /// <summary>
        /// DateTime is a value type, so a date that is never set reads as DateTime.MinValue, not
        /// null.
        /// </summary>
        private System.DateTime nextPaymentDueDateField;
        
        /// <summary>
        /// Type is kept as a raw int; nothing in this class maps it to named account kinds.
        /// </summary>
        private int typeField;
        
        private string visualPathField;
        
        private System.DateTime lastTransactionDateField;
        
        private double lastTransactionAmountField;

        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        public string AccountNumber {
            get {
                return this.accountNumberField;
            }
            set {
                this.accountNumberField = value;
            }
        }

        public double Balance {
            get {
                return this.balanceField;
            }
            set {
                this.balanceField = value;
            }
        }

        public double MinimumPayment {
            get {
                return this.minimumPaymentField;
            }
            set {
                this.minimumPaymentField = value;
            }
        }

        public double NextPaymentAmount {
            get {
                return this.nextPaymentAmountField;
            }
            set {
                this.nextPaymentAmountField = value;
            }
        }

        public System.DateTime NextPaymentDueDate {
            get {
                return this.nextPaymentDueDateField;
            }
            set {
                this.nextPaymentDueDateField = value;
            }
        }

        public int Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        public string VisualPath {
            get {
                return this.visualPathField;
            }
            set {
                this.visualPathField = value;
            }
        }

        public System.DateTime LastTransactionDate {
            get {
                return this.lastTransactionDateField;
            }
            set {
                this.lastTransactionDateField = value;
            }
        }

        public double LastTransactionAmount {
            get {
                return this.lastTransactionAmountField;
            }
            set {
                this.lastTransactionAmountField = value;
            }
        }
    }

    /// <summary>
    /// Adds mortgage figures to WSAccount; GetMortgage and EndGetMortgage cast their result to this
    /// type.
    /// </summary>
    public class WSMortgageAccount : WSAccount {
        
        private double interestRateField;
        
        private double amountPastDueField;
        
        private double nextPaymentPrincipalField;
        
        private double nextPaymentInterestField;
        
        private System.DateTime projectedPaymentCompleteDateField;
        
        /// <summary>
        /// A reference to the nested schedule. It stays null unless the response or a caller sets
        /// it, so readers must check it before using its fields.
        /// </summary>
        private WSAmortizationSchedule paymentScheduleField;
        
        private double taxValueHouseField;

        public double InterestRate {
            get {
                return this.interestRateField;
            }
            set {
                this.interestRateField = value;
            }
        }

        public double AmountPastDue {
            get {
                return this.amountPastDueField;
            }
            set {
                this.amountPastDueField = value;
            }
        }

        public double NextPaymentPrincipal {
            get {
                return this.nextPaymentPrincipalField;
            }
            set {
                this.nextPaymentPrincipalField = value;
            }
        }

        public double NextPaymentInterest {
            get {
                return this.nextPaymentInterestField;
            }
            set {
                this.nextPaymentInterestField = value;
            }
        }

        public System.DateTime ProjectedPaymentCompleteDate {
            get {
                return this.projectedPaymentCompleteDateField;
            }
            set {
                this.projectedPaymentCompleteDateField = value;
            }
        }

        public WSAmortizationSchedule PaymentSchedule {
            get {
                return this.paymentScheduleField;
            }
            set {
                this.paymentScheduleField = value;
            }
        }

        public double TaxValueHouse {
            get {
                return this.taxValueHouseField;
            }
            set {
                this.taxValueHouseField = value;
            }
        }
    }

    /// <summary>
    /// Schedule summary held in WSMortgageAccount.PaymentSchedule. Every figure is stored
    /// independently and none is computed here. TotalPayments, PeriodicInterestRate and TotalRepaid
    /// are therefore not kept in step with TermInYears, AnnualInterestRate or PrincipalBorrowed by
    /// this class.
    /// </summary>
    public class WSAmortizationSchedule {
        
        /// <summary>
        /// ScheduleId is a string, unlike the int Id on WSAccount.
        /// </summary>
        private string scheduleIdField;
        
        private double principalBorrowedField;
        
        private int termInYearsField;
        
        private int totalPaymentsField;
        
        private double annualInterestRateField;
        
        private double periodicInterestRateField;
        
        private double regularPaymentAmountField;
        
        private double finalBalloonPaymentField;
        
        private double totalRepaidField;
        
        /// <summary>
        /// Stored as given; this class applies no percentage scaling.
        /// </summary>
        private double totalInterestAsPercentOfPrincipalField;
        
        /// <summary>
        /// Like the other dates here, it reads as DateTime.MinValue when never set.
        /// </summary>
        private System.DateTime startDateField;

        public string ScheduleId {
            get {
                return this.scheduleIdField;
            }
            set {
                this.scheduleIdField = value;
            }
        }

        public double PrincipalBorrowed {
            get {
                return this.principalBorrowedField;
            }
            set {
                this.principalBorrowedField = value;
            }
        }

        public int TermInYears {
            get {
                return this.termInYearsField;
            }
            set {
                this.termInYearsField = value;
            }
        }

        public int TotalPayments {
            get {
                return this.totalPaymentsField;
            }
            set {
                this.totalPaymentsField = value;
            }
        }

        public double AnnualInterestRate {
            get {
                return this.annualInterestRateField;
            }
            set {
                this.annualInterestRateField = value;
            }
        }

        public double PeriodicInterestRate {
            get {
                return this.periodicInterestRateField;
            }
            set {
                this.periodicInterestRateField = value;
            }
        }

        public double RegularPaymentAmount {
            get {
                return this.regularPaymentAmountField;
            }
            set {
                this.regularPaymentAmountField = value;
            }
        }

        public double FinalBalloonPayment {
            get {
                return this.finalBalloonPaymentField;
            }
            set {
                this.finalBalloonPaymentField = value;
            }
        }

        public double TotalRepaid {
            get {
                return this.totalRepaidField;
            }
            set {
                this.totalRepaidField = value;
            }
        }

        public double TotalInterestAsPercentOfPrincipal {
            get {
                return this.totalInterestAsPercentOfPrincipalField;
            }
            set {
                this.totalInterestAsPercentOfPrincipalField = value;
            }
        }

        public System.DateTime StartDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
    }
}
