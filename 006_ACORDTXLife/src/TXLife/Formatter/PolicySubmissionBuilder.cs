/*
 * Turns a PolicySubmissionDetails into a TXLife new-business request. TXLifeBuilder supplies the
 * envelope with the 103 transaction type, and BuildOLifERequest fills in its OLifE body. The body
 * holds a holding that wraps the policy, life and coverage, plus the applicant party, an agent
 * party from BuildAgentPartyDetails, a product and two relations that link them by string id. One
 * timestamp, taken at the start, is shared by the envelope, the source info and the age
 * computation. The ids assigned here are the keys that TXLifeBuilder.ExtractOLifEData uses to
 * resolve relations, so they must stay consistent with each other.
 */
using System;
using ACORD_TXLife;
using TXLife.DataObjects;
using System.IO;

namespace TXLife.Formatter {

	/// <summary>
	/// Summary description for PolicyUtils.
	/// </summary>
	public class PolicySubmissionBuilder {

		// Image file containing signature
		public const String imageFileName = "InsuranceDemoClient\\Signature.jpg";

		/// <summary>
		/// Applicant, Policy, Agent and SourceApp must all be set on s, because each is
		/// dereferenced while the body is built and a null part ends in a NullReferenceException.
		/// </summary>
		public TXLifeRequest_Type BuildPolicySubmission( PolicySubmissionDetails s ) {
			// Local time is taken once, so the envelope's TransExeDate/Time, SourceInfo's
			// CreationDate/Time and the applicant's age all refer to the same instant.
			DateTime timestamp = DateTime.Now;
			TXLifeRequest_Type request = TXLifeBuilder.CreateTxLifeRequest( timestamp, OLI_LU_TRANS_TYPE_CODES.TRANS_TYPE_CODE_103 );
					
			//Build the body of New Business Application Request
			request.OLifE = BuildOLifERequest(timestamp, s);

			return request;

		}//BuildPolicySubmission

		private OLifE_Type BuildOLifERequest ( DateTime timestamp, PolicySubmissionDetails applDetails ) {
			ApplicantDetails a = applDetails.Applicant ;
			PolicyDetails p = applDetails.Policy ;
			SourceAppDetails source = applDetails.SourceApp ;

			OLifE_Type oLifE = new OLifE_Type();

			//Build the source data
			SourceInfo_Type sourceInfo = new SourceInfo_Type( );
			oLifE.SourceInfo = sourceInfo;

			sourceInfo.CreationDate = timestamp;
			sourceInfo.CreationDateSpecified = true;
			sourceInfo.CreationTime = timestamp;
			sourceInfo.CreationTimeSpecified = true;
			sourceInfo.SourceInfoName = source.SourceAppName;

			//Product Coverage setup.
			Coverage_Type coverage1 = new Coverage_Type();
			coverage1.id = "Coverage1_2";
			coverage1.PlanName = p.ProductName;
			coverage1.ShortName = p.ProductCode;
			coverage1.IndicatorCode = OLI_LU_COVINDCODE.COVINDCODE_BASE;
			coverage1.DeathBenefitOptType = OLI_LU_DTHBENETYPE.DEATH_BENEFIT_TYPE_OTHER;
			coverage1.CurrentAmt = p.PolicyAmount;
			coverage1.CurrentAmtSpecified = true;


			//Policy details
			Policy_Type policy = new Policy_Type();
			policy.id = "Policy1_2";
			policy.PolNumber = p.PolicyId;
			policy.EffDate = p.PolicyEffectiveDate;
			policy.EffDateSpecified = true;
			// ProductType is held as a name and converted to its coded value here; the result is
			// reused below as the product's PolicyProductTypeCode.
			policy.ProductType = OLI_LU_POLPROD.LookupValueByName( p.ProductType );
			policy.ProductCode = p.ProductCode;
			policy.PlanName = p.ProductName;

			//Add the life data to the policy
			Life_Type life = new Life_Type();
			policy.Life = life ;
			life.QualPlanType   = OLI_LU_QUALPLAN.QUALPLAN_OTHER;
			life.FaceAmt        = p.PolicyAmount;
			life.FaceAmtSpecified = true;

			//Setup the life participant
			LifeParticipant_Type participant = new LifeParticipant_Type();
			// Must equal party.id ("applicant") set below, so that the participant points at the
			// applicant party.
			participant.PartyID = "applicant";
			participant.LifeParticipantRoleCode = OLI_LU_PARTICROLE.PARTICIPANT_ROLE_PRIMARY_INSURED;
			// Smoker status is looked up by code, while state and product type are looked up by
			// name.
			participant.SmokerStat = OLI_LU_SMOKERSTAT.LookupValueByCode( a.SmokerStatus );
			participant.UnderwritingClass = OLI_LU_UNWRITECLASS.UNDERWRITING_CLASS_PREFERRED_RISK;

			// Nesting is participant inside coverage, coverage inside life, life inside policy
			// (and later policy inside holding).
			coverage1.LifeParticipant = new LifeParticipant_Type[] { participant };

			life.Coverage     = new Coverage_Type[] { coverage1 };

			//Add the holding. Association to policy
			Holding_Type holding = new Holding_Type();
			holding.id = "Holding_1";
			holding.HoldingTypeCode = OLI_LU_HOLDTYPE.HOLDING_TYPE_POLICY;
			holding.HoldingStatus = OLI_LU_HOLDSTAT.HOLDING_STATUS_PROPOSED ;
			holding.Policy = policy;
			

			//Build the party details
			Party_Type party = new Party_Type();
			// This id is what participant.PartyID, the two relations and ExtractOLifEData's
			// parties table key on.
			party.id = "applicant";
			party.FullName = a.FirstName + " " + a.LastName;
			party.PartyTypeCode = OLI_LU_PARTY.PARTY_TYPE_PERSON;
			party.GovtID = a.GovernmentID;
			party.PrefComm = OLI_LU_PREFCOMM.PREFERRED_COMM_PHONE;

			//Build person details
			Person_Type personData =new Person_Type();
			personData.FirstName = a.FirstName;
			personData.LastName = a.LastName;
			personData.Title = a.Title;
			personData.Occupation = a.Occupation;
			personData.MarStat = OLI_LU_MARSTAT.MARRIED;
			personData.Gender = a.GenderIsMale ? OLI_LU_GENDER.MALE : OLI_LU_GENDER.FEMALE;
			personData.BirthDate = a.DateOfBirth;
			personData.BirthDateSpecified = true;
			// The age is whole days since birth divided by 365 with integer division, with leap
			// days not counted separately; for example, 12,000 days gives 12000/365 = 32, since
			// 32.88 is truncated.
			long days = (long)(timestamp - a.DateOfBirth).TotalDays;
			personData.Age = (days/365).ToString();
			personData.Citizenship = OLI_LU_NATION.NATION_US;
			personData.DriversLicenseCountry = OLI_LU_NATION.NATION_US;
			// The license number and license state reuse the applicant's GovernmentID and State;
			// no separate license fields are read.
			String driverLicense = a.GovernmentID;
			String state = a.State;
			personData.DriversLicenseNum = driverLicense;
			personData.DriversLicenseState = OLI_LU_STATE.LookupValueByName(state);
			personData.EstSalary = a.Salary;
			// These Specified flags control whether the serializer emits the element, so a salary
			// or other income of zero or less is left out.
			personData.EstSalarySpecified = a.Salary > 0;
			personData.EstGrossAnnualOtherIncome = a.OtherIncome;
			personData.EstGrossAnnualOtherIncomeSpecified = a.OtherIncome > 0;
			// Reuses the participant's looked-up value, so the person and the participant report
			// the same smoker status.
			personData.SmokerStat = participant.SmokerStat;

			//Build address details
			Address_Type address  = new Address_Type();
			address.Line1 = a.StreetAddress;
			address.City  = a.City;
			address.AddressState = a.State;
			address.AddressStateTC = OLI_LU_STATE.LookupValueByName(a.State);
			address.Zip = a.PostalCode;
			address.PrefAddr = OLI_LU_BOOLEAN.ACORD_BOOLEAN_TRUE;

			//Build phone details
			Phone_Type phone = new Phone_Type();
			// The phone values are constants rather than taken from ApplicantDetails, so every
			// applicant gets this same business number.
			phone.AreaCode = "305";
			phone.DialNumber = "123-4567";
			phone.Ext = "101";
			phone.id = "Phone_101";
			phone.PhoneTypeCode = OLI_LU_PHONETYPE.PHONETYPE_BUSINESS;

			if (applDetails.NeedAttachment) {
				//Add a image attachment
				Attachment_Type attachData = new Attachment_Type( );
				attachData.id = "signatureImage";
				attachData.AttachmentBasicType = new OLI_LU_BASICATTACHMENTTYPE();
				attachData.AttachmentBasicType.tc = "3";
				attachData.AttachmentBasicType.Value = "File";

				attachData.AttachmentLocation = new OLI_LU_ATTACHLOCATION() ;
				attachData.AttachmentLocation.tc = "3";
				attachData.AttachmentLocation.Value = "Inline";
				attachData.AttachmentType = new OLI_LU_ATTACHMENTTYPE() ;
				attachData.AttachmentType.tc = "13";
				attachData.AttachmentType.Value = "Wet signature image";
				attachData.Description = "Insured's Authorization Signature";
				attachData.Item = new OLI_LU_VARIANT();
				attachData.Item.tc = "3";
				attachData.Item.contentType = "image/jpeg";
				attachData.Item.contentType1 = "image/jpeg";
							
								
				//Get sample image
				attachData.Item.Value = File.ReadAllBytes( imageFileName );
							
				attachData.MimeType = "image/jpeg";
				attachData.MimeTypeTC = new OLI_LU_MIMETYPE();
				attachData.MimeTypeTC.tc = "3";
				attachData.MimeTypeTC.Value = "image/jpeg";

				party.Attachment = new Attachment_Type[] { attachData };
			}

			party.Item = personData;
			party.Address = new Address_Type[] {address};
			party.Phone = new Phone_Type[] {phone};

			//Build the agent party details
			Party_Type agentParty = BuildAgentPartyDetails(applDetails.Agent);

			//Prepare the product details.
			PolicyProduct_Type productData = new PolicyProduct_Type();
			productData.id                    = "PolicyProduct_1";
			productData.CarrierCode           = source.CarrierCode;
			productData.CarrierName           = source.CarrierName;
			productData.ProductCode           = p.ProductCode;
			productData.ShortName             = p.ProductName;
			// Reuses the code computed for the policy, so the policy and the product carry the
			// same product type.
			productData.PolicyProductTypeCode = policy.ProductType;
			productData.LineOfBusiness        = OLI_LU_LINEBUS.BU_LIFE;

			//Now add the relationship between agent and insured party
			Relation_Type insuredToAgent = new Relation_Type();
			insuredToAgent.id                   = "Relation_1";
			// The insured is on the originating side and the agent on the related side;
			// ExtractOLifEData takes the agent from RelatedObjectID when it sees a party-to-party
			// relation with the agent role.
			insuredToAgent.OriginatingObjectID  = party.id;
			insuredToAgent.RelatedObjectID      = agentParty.id;
			insuredToAgent.OriginatingObjectType = OLI_LU_OBJECTTYPE.OBJ_TYPE_PARTY ;
			insuredToAgent.RelatedObjectType      = OLI_LU_OBJECTTYPE.OBJ_TYPE_PARTY ;
			insuredToAgent.RelationRoleCode     = OLI_LU_REL.REL_CODE_AGENT ;

			//Setup the relationship between holding and insured party
			Relation_Type holdingToInsured = new Relation_Type();
			holdingToInsured.id                   = "Relation_2";
			// The holding originates and the insured party is related; extraction takes the
			// insured party from RelatedObjectID for a holding-to-party relation with the insured
			// role.
			holdingToInsured.OriginatingObjectID  = holding.id;
			holdingToInsured.RelatedObjectID      = party.id;
			holdingToInsured.OriginatingObjectType = OLI_LU_OBJECTTYPE.OBJ_TYPE_HOLDING ;
			holdingToInsured.RelatedObjectType      = OLI_LU_OBJECTTYPE.OBJ_TYPE_PARTY ;
			holdingToInsured.RelationRoleCode     = OLI_LU_REL.REL_CODE_INSURED ;

			//Combine all policy submission data.
			oLifE.Items = new Object[] {holding,party,agentParty,productData,insuredToAgent,holdingToInsured} ;


			//All done.
			return oLifE;

		} //BuildOLifERequest

		/// <summary>
		/// Builds the agent party with id "agent", which Relation_1 refers to; a null ag throws as
		/// soon as FirstName is read.
		/// </summary>
		private Party_Type BuildAgentPartyDetails ( AgentDetails ag ) {

			Person_Type personData = new Person_Type();
			personData.FirstName = ag.FirstName;
			personData.LastName = ag.LastName;
			personData.Title = ag.Title;
			personData.Occupation = ag.Occupation;

			Address_Type address  = new Address_Type();
			address.id = "address_agent";
			// The organization name goes in Line1 and the street in Line2.
			address.Line1 = ag.OrganizationName;
			address.Line2 = ag.StreetAddress;
			address.City  = ag.City;
			address.AddressState = ag.State;
			address.AddressStateTC = OLI_LU_STATE.LookupValueByName(address.AddressState );

			Phone_Type phone = new Phone_Type();
			phone.id = "phone_agent";
			// PhoneIsBusiness chooses between the business and home phone type codes.
			phone.PhoneTypeCode = ag.PhoneIsBusiness ? OLI_LU_PHONETYPE.PHONETYPE_BUSINESS : OLI_LU_PHONETYPE.PHONETYPE_HOME ;
			phone.AreaCode = ag.PhoneAreaCode;
			phone.DialNumber = ag.PhoneNumber;

			Party_Type party = new Party_Type();
			party.id = "agent";
			party.FullName = personData.FirstName + " " + personData.LastName ;
			party.Item = personData;
			party.Address = new Address_Type[] {address} ;
			party.Phone = new Phone_Type[] {phone} ;

			return party;
		}
	} //PolicySubmissionBuilder

} //namespace
