using System;
using ACORD_TXLife;
using TXLife.DataObjects;
using TXLife.Formatter;

// Builds a 103 New Business request from the details given on the command line
// (policy number, first name, last name, state, amount) and prints it as TXLife XML,
// then the 121 MIB order built from it.
class Program
{
    static void Main(string[] args)
    {
        string[] a = args.Length >= 5 ? args : new[] { "1001", "Ann", "Lee", "Florida", "250000" };
        PolicySubmissionDetails details = new PolicySubmissionDetails();
        details.Applicant = new ApplicantDetails { FirstName = a[1], LastName = a[2], State = a[3],
            GovernmentID = "123-45-6789", DateOfBirth = new DateTime(1970, 1, 1), SmokerStatus = 1 };
        details.Policy = new PolicyDetails { PolicyId = a[0], PolicyAmount = decimal.Parse(a[4]),
            ProductType = "Term Life", ProductCode = "TL20", ProductName = "Term 20", PolicyEffectiveDate = DateTime.Today };
        details.Agent = new AgentDetails { FirstName = "Bob", LastName = "Ray", OrganizationName = "Agency", State = a[3] };
        details.SourceApp = new SourceAppDetails { SourceAppName = "ACORDTXLifeExample", CarrierCode = "C1", CarrierName = "Carrier" };

        TXLifeRequest_Type request = new PolicySubmissionBuilder().BuildPolicySubmission(details);
        TXLifeBuilder.DumpMsg(request, "103 New Business");
        TXLifeBuilder.DumpMsg(TXLifeOrderUtils.BuildOrderRequest(ref request, "ReqMIBCheck", OLI_LU_REQCAT.REQ_CAT_REPORT,
            OLI_LU_REQCODE.REQ_CODE_REP_MIB, "Example Insurance Company", "1234567890", "Fulfiller", "2222"), "121 Order");
    }
}
