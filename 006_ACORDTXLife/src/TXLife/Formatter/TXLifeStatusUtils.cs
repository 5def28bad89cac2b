/*
 * Builds and reads TXLife status-query transactions. BuildStatusRequest wraps a policy number in a
 * holding. The two decode methods hand the OLifE content to TXLifeBuilder extraction helpers, then
 * read the order ID and the requirement status from the policy's first RequirementInfo entry.
 * BuildStatusQueryResponse assembles a holding, policy, life, coverage and participant tree, plus
 * Relation objects that link the holding to the insured party and the insured to the agent. Every
 * method is static, and no state is shared between calls.
 */
using System;
using System.Collections;

using TXLife.Formatter;
using ACORD_TXLife;

namespace TXLife.Formatter
{

    public  class TXLifeStatusUtils
    {
		public static TXLifeRequest_Type BuildStatusRequest(string policyNumber) 
		{
			DateTime now = DateTime.Now;
			// The request carries TRANS_TYPE_CODE_122. The response built in
			// BuildStatusQueryResponse uses TRANS_TYPE_CODE_1122 instead.
			TXLifeRequest_Type txRequest = TXLifeBuilder.CreateTxLifeRequest(now,OLI_LU_TRANS_TYPE_CODES.TRANS_TYPE_CODE_122);

			// Set required OLifE elements
			txRequest.OLifE = new OLifE_Type();
			Policy_Type policy = new Policy_Type();
			policy.id="Policy1";
			policy.PolNumber = policyNumber;
			
			Holding_Type holding = new Holding_Type();
			holding.id="Holding1";
			holding.Policy = policy;
			// Items holds only the holding, and the policy is reached through holding.Policy. No
			// Party or Relation objects go into the request.
			txRequest.OLifE.Items = new object[]{holding};

			return txRequest;
		}
		/// <summary>
		/// A missing policy throws ArgumentException. A missing RequirementInfo array, or a null
		/// first entry, only logs a warning and leaves orderID null. Missing parties are also just
		/// logged and come back as null.
		/// </summary>
		public static void DecodeStatusRequest(TXLifeRequest_Type txStatusRequest, 
			out string policyID,  out string orderID, out RequirementInfo_Type reqInfo,
			out Party_Type insuredParty, out Party_Type agentParty)
		{
			OLifE_Type olife_data; 
			Holding_Type holding;
			Policy_Type policy;
			Life_Type life;
			decimal premiumAmt;
			PolicyProduct_Type policyProduct;
			Hashtable  object_hash = new Hashtable();
			TXLifeBuilder.ExtractTxRequestData(txStatusRequest, 
				ref object_hash, out olife_data,
				out holding, out policy, out life, out policyID, out premiumAmt, 
				out insuredParty, out agentParty, out policyProduct);
			// This is preset so the out parameter is assigned on every path that returns normally.
			reqInfo=null;
			if(policy != null) 
			{
				if(policy.RequirementInfo != null) 
				{
					 // Only the first requirement is read. Any further entries are ignored.
					 reqInfo = policy.RequirementInfo[0];
					if(reqInfo != null)
					{
						orderID = reqInfo.RequirementInfoUniqueID;
					}
					else 
					{
						Console.WriteLine("Warning: No Order Requirement info found in request");
						orderID = null;
					}
				} 
				else 
				{
					Console.WriteLine("Warning: No Order Requirement info found in request");
					orderID = null;
				}
			}
			else 
			{
				throw new ArgumentException("No Policy info found in request");
			}
			if (insuredParty == null) 
			{
				Console.WriteLine("Warning: No insured party info found in request");
			}
			if (agentParty == null) 
			{
				Console.WriteLine("Warning: No agent party info found in request");
			}
		}
		public static OLI_LU_REQSTAT DecodeStatusResponse(TXLifeResponse_Type txStatusResponse, 
			out string policyID, out string orderID,
			out Party_Type insuredParty, out Party_Type agentParty)
		{
			// All out parameters are preset to null so they are still assigned when the catch
			// block returns an error status.
			policyID=null;
			orderID=null;
			insuredParty = null;
			agentParty = null;

			OLI_LU_REQSTAT status;
			// Any exception inside this block becomes REQ_STATUS_ERROR rather than propagating.
			// That includes a null response and an empty RequirementInfo array, where index 0
			// throws. In those cases the log message may show policyID as empty.
			try 
			{
				OLifE_Type olife_data;
				Holding_Type holding;
				Policy_Type policy;
				Life_Type life;
				decimal premiumAmt;
				PolicyProduct_Type policyProduct;
				Hashtable  object_hash = new Hashtable();

				olife_data = txStatusResponse.OLifE;
				TXLifeBuilder.ExtractOLifEData(ref olife_data, 
					ref object_hash, out holding,
					out policy, out life, out policyID, out premiumAmt, 
					out insuredParty, out agentParty, out policyProduct);
				if(policy != null) 
				{
					if(policy.RequirementInfo != null) 
					{
						RequirementInfo_Type reqInfo = policy.RequirementInfo[0];
						if(reqInfo != null)
						{
							orderID = reqInfo.RequirementInfoUniqueID;
							// The status comes from the first requirement only. A missing policy
							// or requirement yields REQ_STATUS_UNKNOWN.
							status = reqInfo.ReqStatus;
						}
						else 
						{
							Console.WriteLine("No Order Requirement info found in response");
							status = OLI_LU_REQSTAT.REQ_STATUS_UNKNOWN;
						}
					} 
					else 
					{
						Console.WriteLine("No Order Requirement info found in response");
						status = OLI_LU_REQSTAT.REQ_STATUS_UNKNOWN;
					}
				}
				else 
				{
					Console.WriteLine("No Policy info found in response");
					status = OLI_LU_REQSTAT.REQ_STATUS_UNKNOWN;
				}
			}
			catch (Exception e ) 
			{
				Console.WriteLine("Runtime Exception retrieving status for policy# " 
					+ policyID + " \n " + e.ToString()
					+ " \n " + e.InnerException);
				status =  OLI_LU_REQSTAT.REQ_STATUS_ERROR;
			}
			return status;
		}
		/// <summary>
		/// A null policyID throws ArgumentException before any OLifE items are added. A null
		/// requestReqInfo only skips copying the category and code.
		/// </summary>
		public static	TXLifeResponse_Type BuildStatusQueryResponse(string policyID, string orderID, int reqStatusValue, RequirementInfo_Type requestReqInfo, Party_Type insuredParty, Party_Type agentParty, decimal faceAmt)
		{
			DateTime now = DateTime.Now;
			TXLifeResponse_Type txResponse = new TXLifeResponse_Type(); 
			txResponse.TransType = OLI_LU_TRANS_TYPE_CODES.TRANS_TYPE_CODE_1122;
			// This assigns the shared static instance, not a copy, so changing its tc or Value
			// would affect every use of it.
			txResponse.TestIndicator = OLI_LU_BOOLEAN.ACORD_BOOLEAN_TRUE;
			txResponse.TransExeDate = now;
			txResponse.TransExeTime = now;
			txResponse.OLifE = new OLifE_Type();

			Holding_Type holding = new Holding_Type();
			holding.id = "Hold1";
			if(policyID != null) 
			{
				Policy_Type policy = new Policy_Type();
				policy.id = "Policy1";
				policy.PolNumber = policyID;
				holding.Policy = policy;
				RequirementInfo_Type reqInfo = new RequirementInfo_Type();
				reqInfo.RequirementInfoUniqueID = orderID;

				if(null != requestReqInfo) 
				{
					reqInfo.ReqCategory = requestReqInfo.ReqCategory;
					reqInfo.ReqCode = requestReqInfo.ReqCode;
				}

				// The integer status from the caller is mapped to a status object here.
				OLI_LU_REQSTAT status = OLI_LU_REQSTAT.LookupValue(reqStatusValue);
				reqInfo.ReqStatus = status;

				// Each null check below creates a default object only where one is missing, so the
				// single-element coverage and participant arrays always end up with a non-null
				// first entry.
				Life_Type life = policy.Life;
				if(null == life) 
				{
					life = policy.Life = new Life_Type();
					life.id="Life3";
					life.QualPlanType = OLI_LU_QUALPLAN.QUALPLAN_OTHER;
				}

				Coverage_Type[] coverages = life.Coverage;
				if(null == coverages) 
				{
					coverages =  life.Coverage = new Coverage_Type[1];
				}
				Coverage_Type coverage =  coverages[0];
				if(null == coverage) 
				{
					coverage = coverages[0] = new Coverage_Type();
					coverage.id = "Coverage1";
					coverage.DeathBenefitOptType = OLI_LU_DTHBENETYPE.DEATH_BENEFIT_TYPE_OTHER;
					coverage.IndicatorCode = OLI_LU_COVINDCODE.COVINDCODE_BASE;
				}

				LifeParticipant_Type[] participants = coverage.LifeParticipant;
				if(null == participants) 
				{
					participants = coverage.LifeParticipant = new LifeParticipant_Type[1];
				}
				LifeParticipant_Type participant = participants[0];
				if(null == participant) 
				{
					participant = participants[0] = new LifeParticipant_Type();
					participant.LifeParticipantRoleCode = OLI_LU_PARTICROLE.PARTICIPANT_ROLE_PRIMARY_INSURED;
					participant.UnderwritingClass = OLI_LU_UNWRITECLASS.UNDERWRITING_CLASS_PREFERRED_RISK;
				}
				// A zero faceAmt leaves both amounts unset, with their Specified flags false, so
				// the serializer omits them. For example, 250000 sets Life.FaceAmt and
				// Coverage.CurrentAmt to 250000.
				if(new decimal(0) != faceAmt) 
				{
					life.FaceAmt = faceAmt;
					life.FaceAmtSpecified = true;
					coverage.CurrentAmt = faceAmt;
					coverage.CurrentAmtSpecified = true;
				}
				// The insured's id is used as the link for the participant and for both AppliesTo
				// fields on the requirement.
				if(null != insuredParty) 
				{
					participant.PartyID = insuredParty.id;
					reqInfo.AppliesToParticipantID = insuredParty.id;
					reqInfo.AppliesToPartyID = insuredParty.id;

				}
				policy.RequirementInfo = new RequirementInfo_Type[] {reqInfo};
			}
			else 
			{
				throw new ArgumentException("No policy detailed present");
			}
			// Items are added in this order: holding, insured, insured relation, agent relation,
			// agent. With both parties present, the array has five items.
			System.Collections.ArrayList olife_data = new System.Collections.ArrayList();
			olife_data.Add(holding);
			if(null != insuredParty) 
			{
				olife_data.Add(insuredParty);
				Relation_Type insured_rel = new Relation_Type();
				insured_rel.id = "Relation5";
				insured_rel.OriginatingObjectID = holding.id;
				insured_rel.RelatedObjectID = insuredParty.id;
				insured_rel.OriginatingObjectType = OLI_LU_OBJECTTYPE.OBJ_TYPE_HOLDING;
				insured_rel.RelatedObjectType = OLI_LU_OBJECTTYPE.OBJ_TYPE_PARTY;
				insured_rel.RelationRoleCode = OLI_LU_REL.REL_CODE_INSURED;
				olife_data.Add(insured_rel);
				// The agent relation originates from the insured, so it is created only when an
				// insured is present. An agent given without an insured is added with no Relation
				// at all.
				if(null != agentParty) 
				{
					Relation_Type agent_rel = new Relation_Type();
					agent_rel.id = "Relation6";
					agent_rel.OriginatingObjectID = insuredParty.id;
					agent_rel.RelatedObjectID = agentParty.id;
					agent_rel.OriginatingObjectType = OLI_LU_OBJECTTYPE.OBJ_TYPE_PARTY;
					agent_rel.RelatedObjectType = OLI_LU_OBJECTTYPE.OBJ_TYPE_PARTY;
					agent_rel.RelationRoleCode = OLI_LU_REL.REL_CODE_AGENT;
					olife_data.Add(agent_rel);
				}
			}
			if(null != agentParty) 
			{
				olife_data.Add(agentParty);
			}

			txResponse.OLifE.Items = olife_data.ToArray();
			return txResponse;
		}
	}
}
