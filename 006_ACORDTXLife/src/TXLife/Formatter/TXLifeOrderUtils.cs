/*
 * Builds a type-121 order transaction from an existing request. TXLifeBuilder.ExtractTxRequestData
 * pulls the policy and insured party out of the input, and a new request stamped with the current
 * time is created. The input's OLifE items are copied into a list, and CreateRequirementsInfoData
 * appends orderer and fulfiller parties to that list. The resulting requirement is attached to the
 * extracted policy, and the list becomes the new request's OLifE items.
 */
using System;
using System.Collections;
using ACORD_TXLife;

namespace TXLife.Formatter
{
	/// <summary>
	/// Helper routines for constructing a transaction request.
	/// </summary>
	public class TXLifeOrderUtils
	{
		// construct a 121 order request
		public static TXLifeRequest_Type BuildOrderRequest( 
			ref TXLifeRequest_Type inputReq,	
			string name, OLI_LU_REQCAT reqCategory, OLI_LU_REQCODE reqCode,
			string myOrgName, string myOrgAccountCode,
			string preferredFulfillerName, string preferredFulfillerVendorCode )
		{
			// set up TX,Holding,Policy,Life,Fulfiller objects
			Hashtable requestHashValues = new Hashtable();
			OLifE_Type oLifeObj;
			Holding_Type holdingToCopy; Policy_Type policyToCopy;
			Life_Type lifeToCopy; Party_Type partyToCopy; string faceAmt;
			decimal faceAmount; Party_Type reqPreferredFulfiller;
			PolicyProduct_Type reqPolicyProduct;
           	
			TXLifeBuilder.ExtractTxRequestData(inputReq,ref requestHashValues,out oLifeObj,
				out holdingToCopy,out policyToCopy,out lifeToCopy,out faceAmt, out faceAmount,
				out partyToCopy, out reqPreferredFulfiller, out reqPolicyProduct);

			// set up Txn values
			DateTime dt = System.DateTime.Now;
			TXLifeRequest_Type reqOrdStatusTrans = 
				TXLifeBuilder.CreateTxLifeRequest(dt ,OLI_LU_TRANS_TYPE_CODES.TRANS_TYPE_CODE_121);
			// The new request's TransRefGUID becomes the requirement's unique ID, so the
			// requirement is tied to this transaction.
			string transRefGuid = reqOrdStatusTrans.TransRefGUID;
			reqOrdStatusTrans.id = "order";
			// Add a new OLifE Obj
			reqOrdStatusTrans.OLifE = new OLifE_Type();
			// The list starts with the input request's items. Orderer and fulfiller parties are
			// added after them, and a cloned insured party may be moved to the end.
			ArrayList olifeRoot = new ArrayList();
			olifeRoot.AddRange(inputReq.OLifE.Items);

			// Add a new RequirementInfo element
			RequirementInfo_Type requirementInfo = 
				CreateRequirementsInfoData(name,transRefGuid,reqCategory,
				reqCode,preferredFulfillerName,preferredFulfillerVendorCode,
				myOrgName,myOrgAccountCode,olifeRoot);

			// Update insured party data
			if(partyToCopy != null)
			{
				requirementInfo.AppliesToPartyID = partyToCopy.id;
				requirementInfo.AppliesToParticipantID = partyToCopy.id;
				// For every code except REQ_CODE_REP_APS, the insured party is swapped for a clone
				// with Attachment cleared, so attachments are not carried into the order. Remove
				// drops only the first matching entry.
				if(!reqCode.Equals(OLI_LU_REQCODE.REQ_CODE_REP_APS))
				{
					olifeRoot.Remove(partyToCopy);
					partyToCopy = (Party_Type)partyToCopy.Clone();
					partyToCopy.Attachment = null;
					olifeRoot.Add(partyToCopy);
				}
			}
			else
			{
				Console.WriteLine("Warning: No Insured Party info found in request");
			}
			// This replaces any requirement list already on the policy with the single new
			// requirement.
			policyToCopy.RequirementInfo = new RequirementInfo_Type[] {requirementInfo};
			reqOrdStatusTrans.OLifE.Items = olifeRoot.ToArray();

			// return txRequest
			return reqOrdStatusTrans; 
		}

		/// <summary>
		/// Creates the requirement and appends exactly two parties, the orderer and then the
		/// fulfiller, to orderItems. This mutates the caller's list.
		/// </summary>
		private static RequirementInfo_Type CreateRequirementsInfoData(
			string name,
			string orderId,
			OLI_LU_REQCAT reqCategory,
			OLI_LU_REQCODE reqCode,
			string preferredFulfillerName,
			string preferredFulfillerVendorCode,
			string myOrgName,
			string myOrgAccountCode,
			ArrayList orderItems)
		{
			RequirementInfo_Type requirementInfo
				= new RequirementInfo_Type();
			// orderId is the transaction GUID passed by BuildOrderRequest. name only becomes the
			// element id.
			requirementInfo.RequirementInfoUniqueID = orderId;
			requirementInfo.id = name;
			requirementInfo.ReqCategory = reqCategory;
			requirementInfo.ReqCode = reqCode;

			// add Orderer
			Party_Type requirementOrderer = new Party_Type();
			requirementOrderer.id = "orderer";
			requirementOrderer.PartyTypeCode = OLI_LU_PARTY.PARTY_TYPE_ORGANIZATION;
			requirementOrderer.FullName = myOrgName;
			Organization_Type ordererOrg = new Organization_Type();
			ordererOrg.id = "orderer_org";
			requirementOrderer.Item = ordererOrg;
			orderItems.Add(requirementOrderer);

			// add Preferred Fulfiller
			Party_Type fulfiller = new Party_Type();
			fulfiller.id = "fulfiller";
			fulfiller.PartyTypeCode = OLI_LU_PARTY.PARTY_TYPE_ORGANIZATION;
			fulfiller.FullName = preferredFulfillerName;
			Organization_Type fulfillerOrg = new Organization_Type();
			fulfillerOrg.id = "fulfiller_org";
			fulfiller.Item = fulfillerOrg;
			orderItems.Add(fulfiller);

			// the order is for my Organization
			requirementInfo.RequirementAcctNum = myOrgAccountCode;

			// add the reference to the preferred fulfiller
			PreferredReqFulfiller_Type preferredReqFulfiller = new PreferredReqFulfiller_Type();
			preferredReqFulfiller.id = "preferred";
			preferredReqFulfiller.ACORDVendorCode = preferredFulfillerVendorCode;
			// This links to the fulfiller party by its fixed id "fulfiller", the same party added
			// to orderItems above.
			preferredReqFulfiller.FulfillerPartyID = fulfiller.id;
			preferredReqFulfiller.ReqCode = requirementInfo.ReqCode;
			requirementInfo.PreferredReqFulfiller = new PreferredReqFulfiller_Type[] {preferredReqFulfiller};

			return requirementInfo;
		}
	}
}
