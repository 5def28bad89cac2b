using System;

namespace TXLife.DataObjects
{
	/// <summary>
	/// The applicant: the person, the address and the figures copied into the applicant party.
	/// </summary>
	[Serializable]
	public class ApplicantDetails {
		public String FirstName { get; set; }
		public String LastName { get; set; }
		public String Title { get; set; }
		public String Occupation { get; set; }
		public bool GenderIsMale { get; set; }
		public DateTime DateOfBirth { get; set; }
		public String GovernmentID { get; set; }
		/// <summary>
		/// The OLI_LU_SMOKERSTAT tc code.
		/// </summary>
		public int SmokerStatus { get; set; }
		public decimal Salary { get; set; }
		public decimal OtherIncome { get; set; }
		public String StreetAddress { get; set; }
		public String City { get; set; }
		/// <summary>
		/// A state's short or long name, resolved through OLI_LU_STATE.LookupValueByName.
		/// </summary>
		public String State { get; set; }
		public String PostalCode { get; set; }
	} //ApplicantDetails

	/// <summary>
	/// The agent who sells the policy.
	/// </summary>
	[Serializable]
	public class AgentDetails {
		public String FirstName { get; set; }
		public String LastName { get; set; }
		public String Title { get; set; }
		public String Occupation { get; set; }
		public String OrganizationName { get; set; }
		public String StreetAddress { get; set; }
		public String City { get; set; }
		public String State { get; set; }
		public bool PhoneIsBusiness { get; set; }
		public String PhoneAreaCode { get; set; }
		public String PhoneNumber { get; set; }
	} //AgentDetails

	/// <summary>
	/// The application that sends the submission, and the carrier it is for.
	/// </summary>
	[Serializable]
	public class SourceAppDetails {
		public String SourceAppName { get; set; }
		public String CarrierCode { get; set; }
		public String CarrierName { get; set; }
	} //SourceAppDetails
}
