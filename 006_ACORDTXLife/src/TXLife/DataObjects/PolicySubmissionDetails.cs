/*
 * Holds the input for one new-business policy submission as plain settable objects: the applicant,
 * the policy, the agent, the originating application and a flag for a signature attachment.
 * PolicySubmissionBuilder reads every part when it builds a request, so each reference should be
 * set before that call; nothing here validates the values.
 */
using System;

namespace TXLife.DataObjects
{
	/// <summary>
	/// Summary description for PolicySubmissionDetails.
	/// </summary>

	[Serializable]
	public class PolicySubmissionDetails {
		private ApplicantDetails applicant ;
		private PolicyDetails policy;
		private AgentDetails agent;
		private SourceAppDetails sourceApp;
		/// <summary>
		/// When true, the builder reads the signature image from disk and attaches it to the
		/// applicant party; when false, no file is read.
		/// </summary>
		private bool needAttachment;

		public bool NeedAttachment {
			get {return needAttachment;} 
			set {needAttachment = value;}
		}
		public ApplicantDetails Applicant {
			get { return applicant; }
			set { applicant = value; }
		}

		public PolicyDetails Policy {
			get { return policy; }
			set { policy = value; }
		}
		
		public AgentDetails Agent {
			get { return agent; }
			set { agent = value; }
		} 
		public SourceAppDetails SourceApp {
			get { return sourceApp; }
			set { sourceApp = value; }
		} 
	} //PolicySubmissionDetails

	[Serializable]
	public class PolicyDetails {
		private String policyId;
		private decimal policyAmount;
		private DateTime policyEffectiveDate;
		private String productType;
		private String productCode;
		private String productName;

		public DateTime PolicyEffectiveDate {
			get { return policyEffectiveDate; }
			set { policyEffectiveDate = value; }
		}

		public String PolicyId {
			get { return policyId; }
			set { policyId = value; }
		}

		public String ProductType {
			get { return productType; }
			set { productType = value; }
		}

		public String ProductCode {
			get { return productCode; }
			set { productCode = value; }
		}

		public String ProductName {
			get { return productName; }
			set { productName = value; }
		}

		public decimal PolicyAmount {
			get { return policyAmount; }
			set { policyAmount = value; }
		}
		/// <summary>
		/// Concatenates every field, using the current culture's formatting for the amount and the
		/// date; a null string appears as empty text and an unset date prints DateTime.MinValue.
		/// </summary>
		public override string ToString() {
			return "Policy ID# = " + PolicyId + " Amount = " + PolicyAmount + " Type = " + ProductType + " Code = " + ProductCode + " Name = " + ProductName + " EffDate = " + PolicyEffectiveDate;  
		}
	} //PolicyDetails
}
