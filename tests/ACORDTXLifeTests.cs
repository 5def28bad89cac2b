/*
 * Tests build ACORD TXLife messages with the library's builders from fixed test details, write
 * them out through TXLifeBuilder.DumpMsg and read them back with XmlSerializer. They then check
 * the transaction types, the order of the OLifE items, and the values given by
 * ExtractTxRequestData, the status encoders and decoders, and the state lookups. Details supplies
 * the input, and RoundTrip shows that a message survives its XML form. Extract wraps the long list
 * of out parameters so that tests keep only the policy, the amount, the insured and the agent.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using ACORD_TXLife;
using TXLife.DataObjects;
using TXLife.Formatter;
using Xunit;

public class ACORDTXLifeTests
{
    /// <summary>
    /// Later asserts depend on these values: the full name Ann Lee, the amount 250000 read back as
    /// FaceAmt and CurrentAmt, and the long state name Florida, which the builder turns into state
    /// code 12. Only the policy number varies between tests.
    /// </summary>
    public static PolicySubmissionDetails Details(string policyNumber)
    {
        PolicySubmissionDetails s = new PolicySubmissionDetails();
        s.Applicant = new ApplicantDetails { FirstName = "Ann", LastName = "Lee", GovernmentID = "123-45-6789",
            DateOfBirth = new DateTime(1970, 5, 1), GenderIsMale = false, SmokerStatus = 1, Salary = 80000,
            StreetAddress = "1 Main St", City = "Miami", State = "Florida", PostalCode = "33101" };
        s.Policy = new PolicyDetails { PolicyId = policyNumber, PolicyAmount = 250000, ProductType = "Term Life",
            ProductCode = "TL20", ProductName = "Term 20", PolicyEffectiveDate = new DateTime(2026, 1, 1) };
        s.Agent = new AgentDetails { FirstName = "Bob", LastName = "Ray", OrganizationName = "Agency", State = "WA" };
        s.SourceApp = new SourceAppDetails { SourceAppName = "Test", CarrierCode = "C1", CarrierName = "Carrier" };
        return s;
    }

    /// <summary>
    /// DumpMsg writes to the console, so Console.Out is swapped for a StringWriter and restored in
    /// a finally block even if DumpMsg throws. Everything before the first '&lt;' is cut off, so
    /// any text printed ahead of the XML never reaches the deserializer; output with no '&lt;'
    /// gives IndexOf -1, and Substring then throws ArgumentOutOfRangeException.
    /// </summary>
    static T RoundTrip<T>(T value)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { TXLifeBuilder.DumpMsg(value, "test"); } finally { Console.SetOut(console); }
        string xml = output.ToString();
        xml = xml.Substring(xml.IndexOf('<'));
        return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
    }

    /// <summary>
    /// The Hashtable starts null and is passed by ref; olife, holding, life, number and product are
    /// discarded. The method returns the same request it was given.
    /// </summary>
    static TXLifeRequest_Type Extract(TXLifeRequest_Type req, out Policy_Type policy, out decimal amount,
        out Party_Type insured, out Party_Type agent)
    {
        Hashtable parties = null; OLifE_Type olife; Holding_Type holding; Life_Type life; string number; PolicyProduct_Type product;
        TXLifeBuilder.ExtractTxRequestData(req, ref parties, out olife, out holding, out policy, out life, out number,
            out amount, out insured, out agent, out product);
        return req;
    }

    [Fact]
    public void SubmissionIsA103RequestThatSerializesAndReadsBack()
    {
        TXLifeRequest_Type req = RoundTrip(new PolicySubmissionBuilder().BuildPolicySubmission(Details("P-1")));
        Assert.Equal("103", req.TransType.tc);
        // The six items come in a fixed order that the indexes below rely on: holding, applicant
        // party, agent party, product, and relations at 4 and 5.
        Assert.Equal(6, req.OLifE.Items.Length);
        Holding_Type holding = (Holding_Type)req.OLifE.Items[0];
        Assert.Equal("P-1", holding.Policy.PolNumber);
        Assert.Equal(250000m, holding.Policy.Life.FaceAmt);
        Assert.Equal("4", holding.Policy.ProductType.tc);
        // The face amount also reaches the first coverage as its current amount.
        Assert.Equal(250000m, holding.Policy.Life.Coverage[0].CurrentAmt);
        Party_Type applicant = (Party_Type)req.OLifE.Items[1];
        Person_Type person = (Person_Type)applicant.Item;
        Assert.Equal("Ann Lee", applicant.FullName);
        Assert.Equal(new DateTime(1970, 5, 1), person.BirthDate);
        Assert.Equal("12", applicant.Address[0].AddressStateTC.tc);
        Assert.Equal("305", applicant.Phone[0].AreaCode);
        Assert.Equal("agent", ((Party_Type)req.OLifE.Items[2]).id);
        Assert.IsType<PolicyProduct_Type>(req.OLifE.Items[3]);
        Assert.Equal("32", ((Relation_Type)req.OLifE.Items[5]).RelationRoleCode.tc);
    }

    [Fact]
    public void ExtractFindsPolicyInsuredAndAgentThroughTheRelations()
    {
        Policy_Type policy; decimal amount; Party_Type insured, agent;
        Extract(new PolicySubmissionBuilder().BuildPolicySubmission(Details("P-2")), out policy, out amount, out insured, out agent);
        Assert.Equal("P-2", policy.PolNumber);
        Assert.Equal(250000m, amount);
        Assert.Equal("applicant", insured.id);
        Assert.Equal("agent", agent.id);

        // Assert.Throws matches the exact type, so extracting from a request with nothing set must
        // throw a plain Exception, not a subclass of it.
        Exception e = Assert.Throws<Exception>(() => Extract(new TXLifeRequest_Type(), out policy, out amount, out insured, out agent));
        Assert.Equal("Missing some TXLifeRequest data", e.Message);
    }

    [Fact]
    public void ExtractRefusesARelationToAMissingParty()
    {
        TXLifeRequest_Type req = new PolicySubmissionBuilder().BuildPolicySubmission(Details("P-3"));
        ((Relation_Type)req.OLifE.Items[4]).RelatedObjectID = "nobody";
        Policy_Type policy; decimal amount; Party_Type insured, agent;
        Exception e = Assert.Throws<Exception>(() => Extract(req, out policy, out amount, out insured, out agent));
        Assert.Contains("Missing agent party data [nobody]", e.Message);
    }

    [Fact]
    public void OrderRequestCarriesRequirementAndOrdererAndFulfiller()
    {
        TXLifeRequest_Type req = new PolicySubmissionBuilder().BuildPolicySubmission(Details("P-4"));
        // req is passed by ref, as BuildOrderRequest's signature requires.
        TXLifeRequest_Type order = RoundTrip(TXLifeOrderUtils.BuildOrderRequest(ref req, "ReqMIBCheck",
            OLI_LU_REQCAT.REQ_CAT_REPORT, OLI_LU_REQCODE.REQ_CODE_REP_MIB, "Org", "123", "Fulfiller Inc", "2222"));
        Assert.Equal("121", order.TransType.tc);
        RequirementInfo_Type info = ((Holding_Type)order.OLifE.Items[0]).Policy.RequirementInfo[0];
        Assert.Equal("3", info.ReqCategory.tc);
        Assert.Equal("21", info.ReqCode.tc);
        // The requirement's unique id is the order's own TransRefGUID, and the requirement applies
        // to the submission's applicant party.
        Assert.Equal(order.TransRefGUID, info.RequirementInfoUniqueID);
        Assert.Equal("applicant", info.AppliesToPartyID);
        Assert.Equal("fulfiller", info.PreferredReqFulfiller[0].FulfillerPartyID);
        Assert.Equal("2222", info.PreferredReqFulfiller[0].ACORDVendorCode);
        // The orderer and fulfiller parties are not at fixed indexes, so these checks search all
        // items.
        Assert.Contains(order.OLifE.Items, i => i is Party_Type && ((Party_Type)i).id == "orderer" && ((Party_Type)i).FullName == "Org");
        Assert.Contains(order.OLifE.Items, i => i is Party_Type && ((Party_Type)i).id == "fulfiller" && ((Party_Type)i).FullName == "Fulfiller Inc");
    }

    [Fact]
    public void StatusRequestAndResponseRoundTrip()
    {
        string policyId, orderId; RequirementInfo_Type reqInfo; Party_Type insured, agent;
        TXLifeStatusUtils.DecodeStatusRequest(RoundTrip(TXLifeStatusUtils.BuildStatusRequest("P-5")),
            out policyId, out orderId, out reqInfo, out insured, out agent);
        Assert.Equal("P-5", policyId);
        // A status request built from a policy number alone carries no order id.
        Assert.Null(orderId);

        Party_Type insuredParty = new Party_Type { id = "ins" }, agentParty = new Party_Type { id = "agt" };
        // Status 11 with no requirement info encodes as transaction type 1122 and reads back below
        // as REQ_STATUS_COMPLETED.
        TXLifeResponse_Type response = RoundTrip(TXLifeStatusUtils.BuildStatusQueryResponse("P-5", "ORD-1", 11, null, insuredParty, agentParty, 1000m));
        Assert.Equal("1122", response.TransType.tc);
        OLI_LU_REQSTAT status = TXLifeStatusUtils.DecodeStatusResponse(response, out policyId, out orderId, out insured, out agent);
        Assert.Equal(OLI_LU_REQSTAT.REQ_STATUS_COMPLETED, status);
        Assert.Equal("P-5", policyId);
        Assert.Equal("ORD-1", orderId);
        Assert.Equal("ins", insured.id);
        Assert.Equal("agt", agent.id);
    }

    [Fact]
    public void StatusErrorsAreRefusedOrReported()
    {
        // A null policy id is refused while the response is being built.
        Assert.Throws<ArgumentException>(() => TXLifeStatusUtils.BuildStatusQueryResponse(null, "O", 11, null, null, null, 0m));
        string policyId, orderId; Party_Type insured, agent;
        Assert.Equal(OLI_LU_REQSTAT.REQ_STATUS_ERROR,
            TXLifeStatusUtils.DecodeStatusResponse(new TXLifeResponse_Type(), out policyId, out orderId, out insured, out agent));
        Assert.Equal(OLI_LU_REQSTAT.REQ_STATUS_UNKNOWN, OLI_LU_REQSTAT.LookupValue(999));
    }

    [Fact]
    public void StateLookupFindsShortAndLongNamesAndFallsBackToUnknown()
    {
        // Assert.Same requires the lookups to return the shared static entries themselves; a name
        // that matches nothing falls back to STATE_UNKNWON rather than null.
        Assert.Same(OLI_LU_STATE.STATE_WA, OLI_LU_STATE.LookupValueByName("Washington"));
        Assert.Same(OLI_LU_STATE.STATE_FL, OLI_LU_STATE.LookupValueByShortName("FL"));
        Assert.Same(OLI_LU_STATE.STATE_UNKNWON, OLI_LU_STATE.LookupValueByName("Nowhere"));
    }
}
