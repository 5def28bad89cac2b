/*
 * Client proxy for a SOAP statement service, plus the data shapes it returns. StatementService
 * offers a blocking GetStatements and a Begin/End pair for the same operation; both pass no
 * parameters and cast the first result element to an array of WSStatement. WSStatement carries
 * period dates, credit figures, a due date and its WSTransaction list, and WSTransaction holds one
 * line item. Both data classes are plain property bags with no validation.
 */
namespace Mellelix.Silverlight.Ixrelix.Insurance.StatementWS {
    using System;
    using System.Windows.Browser;
    using System.Windows.Browser.Net;
    
    
    public class StatementService : SoapHttpClientProtocol {
        
        /// <summary>
        /// The endpoint is fixed here; assign Url after construction to target another host.
        /// </summary>
        public StatementService() {
            this.Url = @"http://localhost/IxrelixInsurance.Webservice/StatementService.asmx";
        }
        
        /// <summary>
        /// Blocks until the call returns; the reply's first element must be a statement array,
        /// since a value of any other type makes the cast throw.
        /// </summary>
        public WSStatement[] GetStatements() {
            object[] results = this.Invoke("GetStatements", new ServiceParameter[0], typeof(WSStatement[]));
            return ((WSStatement[])(results[0]));
        }
        
        /// <summary>
        /// Starts the asynchronous form; the returned IAsyncResult must be handed to
        /// EndGetStatements to obtain the data.
        /// </summary>
        public IAsyncResult BeginGetStatements(AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetStatements", new ServiceParameter[0], typeof(WSStatement[]), callback, asyncState);
        }
        
        /// <summary>
        /// Completes a call begun by BeginGetStatements and unwraps the result the same way as
        /// GetStatements.
        /// </summary>
        public WSStatement[] EndGetStatements(IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WSStatement[])(results[0]));
        }
    }

	public class WSStatement
	{
		private System.DateTime startDateField;

		private string abbreviationField;

		private string titleField;

		private System.DateTime endDateField;

		private double creditAvailableField;

		private double overLimitAmountField;

		private System.DateTime paymentDueDateField;

		private WSTransaction[] transactionsField;

		public System.DateTime StartDate
		{
			get
			{
				return this.startDateField;
			}
			set
			{
				this.startDateField = value;
			}
		}

		public string Abbreviation
		{
			get
			{
				return this.abbreviationField;
			}
			set
			{
				this.abbreviationField = value;
			}
		}

		public string Title
		{
			get
			{
				return this.titleField;
			}
			set
			{
				this.titleField = value;
			}
		}

		public System.DateTime EndDate
		{
			get
			{
				return this.endDateField;
			}
			set
			{
				this.endDateField = value;
			}
		}

		public double CreditAvailable
		{
			get
			{
				return this.creditAvailableField;
			}
			set
			{
				this.creditAvailableField = value;
			}
		}

		public double OverLimitAmount
		{
			get
			{
				return this.overLimitAmountField;
			}
			set
			{
				this.overLimitAmountField = value;
			}
		}

		
		public System.DateTime PaymentDueDate
		{
			get
			{
				return this.paymentDueDateField;
			}
			set
			{
				this.paymentDueDateField = value;
			}
		}

		public WSTransaction[] Transactions
		{
			get
			{
				return this.transactionsField;
			}
			set
			{
				this.transactionsField = value;
			}
		}
	}

	public class WSTransaction
	{
		private System.DateTime dateField;

		/// <summary>
		/// Amount is held as text, unlike the numeric Withdrawal, Deposit and Balance, so it must
		/// be parsed before any arithmetic.
		/// </summary>
		private string amountField;

		private string descriptionField;

		private double withdrawalField;

		private double depositField;

		private double balanceField;

		private bool infoTreatmentIndicatorField;

		public System.DateTime Date
		{
			get
			{
				return this.dateField;
			}
			set
			{
				this.dateField = value;
			}
		}

		public string Amount
		{
			get
			{
				return this.amountField;
			}
			set
			{
				this.amountField = value;
			}
		}

		public string Description
		{
			get
			{
				return this.descriptionField;
			}
			set
			{
				this.descriptionField = value;
			}
		}

		public double Withdrawal
		{
			get
			{
				return this.withdrawalField;
			}
			set
			{
				this.withdrawalField = value;
			}
		}

		public double Deposit
		{
			get
			{
				return this.depositField;
			}
			set
			{
				this.depositField = value;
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

		public bool InfoTreatmentIndicator
		{
			get
			{
				return this.infoTreatmentIndicatorField;
			}
			set
			{
				this.infoTreatmentIndicatorField = value;
			}
		}
	}
}
