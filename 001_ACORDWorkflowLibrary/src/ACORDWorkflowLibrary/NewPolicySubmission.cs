/*
 * Turns an application form saved as XML into a PolicySubmissionDetails that holds applicant,
 * policy, agent and source-application parts. CreatePolicySubmissionDetails binds the prefix ns1
 * to the form namespace and finds OLifE. It then reads the Policy under Holding and the first
 * Party, with that Party's Person and Address. Each value goes through Text, which yields "" for
 * any missing node, and amounts go through Amount, which yields 0 for text that is not a number.
 * Only a missing OLifE stops the read with an exception; any other gap leaves an empty or zero
 * field. The agent and source parts come from fixed values, except the agent's state, which is
 * copied from the applicant.
 */
using System;
using System.Globalization;
using System.Xml;
using ACORD_TXLife;
using TXLife.DataObjects;

namespace ACORDWorkflowLibrary
{
    /// <summary>
    /// Reads an uploaded application form (TXLife/TXLifeRequest/OLifE with Holding/Policy and a Party
    /// with Person, Address, Phone and EMailAddress, as the InfoPath form saves it) into the details
    /// that PolicySubmissionBuilder turns into a 103 request.
    /// </summary>
    public class NewPolicySubmission
    {
        private const string ACORDNamespace = "http://ACORD.org/Standards/Life/2";
        private const string SOURCE_APP_NAME = "InsuranceLifeFormNew";
        private const string CARRIER_CODE = "1234567890";
        private const string CARRIER_NAME = "Example Insurance Company";

        public PolicySubmissionDetails CreatePolicySubmissionDetails(string policyNumber, XmlDocument requestForm)
        {
            // The manager uses the document's own name table, and every path below uses ns1, so
            // elements in any other namespace, or in none, don't match.
            XmlNamespaceManager ns = new XmlNamespaceManager(requestForm.NameTable);
            ns.AddNamespace("ns1", ACORDNamespace);
            XmlNode olife = requestForm.SelectSingleNode("ns1:TXLife/ns1:TXLifeRequest/ns1:OLifE", ns);
            if (olife == null)
                throw new XmlException("The form holds no TXLife/TXLifeRequest/OLifE");
            XmlNode policy = olife.SelectSingleNode("ns1:Holding/ns1:Policy", ns);
            XmlNode party = olife.SelectSingleNode("ns1:Party", ns);
            // A form without a Party still reads: person and address stay null, and Text turns
            // each of their fields into "".
            XmlNode person = party == null ? null : party.SelectSingleNode("ns1:Person", ns);
            XmlNode address = party == null ? null : party.SelectSingleNode("ns1:Address", ns);

            ApplicantDetails applicant = new ApplicantDetails();
            applicant.FirstName = Text(person, "FirstName", ns);
            applicant.LastName = Text(person, "LastName", ns);
            applicant.Title = Text(person, "Title", ns);
            applicant.Occupation = Text(person, "Occupation", ns);
            applicant.GenderIsMale = string.Equals(Text(person, "Gender", ns), "Male", StringComparison.OrdinalIgnoreCase);
            DateTime birthDate;
            // A birth date that doesn't parse, the empty string included, leaves birthDate at
            // DateTime.MinValue, the value TryParse sets on failure.
            DateTime.TryParse(Text(person, "BirthDate", ns), CultureInfo.InvariantCulture, DateTimeStyles.None, out birthDate);
            applicant.DateOfBirth = birthDate;
            applicant.Salary = Amount(Text(person, "EstSalary", ns));
            applicant.GovernmentID = Text(party, "GovtID", ns);
            applicant.StreetAddress = Text(address, "Line1", ns);
            applicant.City = Text(address, "City", ns);
            applicant.State = Text(address, "AddressState", ns);
            applicant.PostalCode = Text(address, "Zip", ns);

            PolicyDetails policyDetails = new PolicyDetails();
            policyDetails.PolicyId = policyNumber;
            // Text prefixes ns1:, so this path becomes ns1:Life/ns1:FaceAmt under Policy; each
            // further step of a deeper path must name the prefix itself.
            policyDetails.PolicyAmount = Amount(Text(policy, "Life/ns1:FaceAmt", ns));
            policyDetails.PolicyEffectiveDate = DateTime.Today;
            policyDetails.ProductType = Text(policy, "ProductType", ns);
            policyDetails.ProductCode = Text(policy, "ProductCode", ns);
            policyDetails.ProductName = Text(policy, "PlanName", ns);

            AgentDetails agent = new AgentDetails();
            agent.FirstName = "Customer";
            agent.LastName = "Care";
            agent.OrganizationName = CARRIER_NAME;
            agent.State = applicant.State;
            agent.PhoneIsBusiness = true;

            SourceAppDetails source = new SourceAppDetails();
            source.SourceAppName = SOURCE_APP_NAME;
            source.CarrierCode = CARRIER_CODE;
            source.CarrierName = CARRIER_NAME;

            PolicySubmissionDetails details = new PolicySubmissionDetails();
            details.Applicant = applicant;
            details.Policy = policyDetails;
            details.Agent = agent;
            details.SourceApp = source;
            return details;
        }

        // The trimmed text of the ns1 element at path below node, or "" where there is none.
        private static string Text(XmlNode node, string path, XmlNamespaceManager ns)
        {
            XmlNode found = node == null ? null : node.SelectSingleNode("ns1:" + path, ns);
            return found == null ? "" : found.InnerText.Trim();
        }

        /// <summary>
        /// NumberStyles.Number accepts separators and a sign in invariant form: "250,000.50" gives
        /// 250000.50, while "$250,000" or "" gives 0.
        /// </summary>
        private static decimal Amount(string text)
        {
            decimal amount;
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out amount) ? amount : 0;
        }
    }
}
