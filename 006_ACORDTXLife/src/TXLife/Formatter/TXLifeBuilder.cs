/*
 * Builds and reads TXLife request envelopes. CreateTxLifeRequest stamps a new GUID, the given
 * timestamp and the test indicator onto an empty request. DumpMsg writes any object to the console
 * as XML. ExtractTxRequestData checks the request and hands its OLifE body to ExtractOLifEData.
 * That method indexes parties by id, then resolves relations to find the insured and agent
 * parties, along with the holding, policy, life, face amount and product. A missing request, body,
 * policy or related party raises an exception instead of yielding partial results.
 */
using System;
using ACORD_TXLife;
using System.Xml.Serialization;
using System.Collections;

namespace TXLife.Formatter {
	/// <summary>
	/// Summary description for TXLifeBuilder.
	/// </summary>
	public class TXLifeBuilder
	{
		/// <summary>
		/// A static field shared by all requests, so every request built here carries the true test
		/// indicator.
		/// </summary>
		private static OLI_LU_BOOLEAN m_TestIndicator = OLI_LU_BOOLEAN.ACORD_BOOLEAN_TRUE;

		public static TXLifeRequest_Type CreateTxLifeRequest(DateTime timestamp, OLI_LU_TRANS_TYPE_CODES transTypeCode)	{
			return CreateTxLifeRequest( timestamp, transTypeCode, null );
		}

		public static TXLifeRequest_Type CreateTxLifeRequest(DateTime timestamp, 
																			OLI_LU_TRANS_TYPE_CODES transTypeCode, 
																			TRANS_SUBTYPE_CODES transTypeSubCode)	{
			// A new GUID is made on each call, so two requests built from the same timestamp still
			// get distinct TransRefGUIDs.
			Guid guid = Guid.NewGuid();
			String transRefGUID = guid.ToString();
			TXLifeRequest_Type request = new TXLifeRequest_Type();
			request.TransRefGUID = transRefGUID;
			request.TransExeDate = timestamp;
			request.TransExeDateSpecified = true;
			request.TransExeTime = timestamp;
			request.TransExeTimeSpecified = true;
			request.TestIndicator = m_TestIndicator;

			// A null type code or subtype leaves the corresponding element at its default.
			if (transTypeCode != null) {
				request.TransType = transTypeCode;
			}

			if (transTypeSubCode != null) {
				request.TransSubType = transTypeSubCode;
			}

			return request;

		} //CreateTxLifeRequest

		/// <summary>
		/// Serializes the object's runtime type; for example, info "req" gives the header "Message
		/// data {req} = ", and a null msgData prints "null".
		/// </summary>
		public static void DumpMsg( object msgData, String info )	{
			String txt = "Message data";
			if (info != null) {
				txt += " {" + info + "}";
			}
			txt += " = ";
			Console.WriteLine( txt );
			if (msgData != null) {
				//Dump the request object as XML
				XmlSerializer serializer = new XmlSerializer(msgData.GetType());
				serializer.Serialize( Console.Out, msgData);
				Console.WriteLine();
			} else {
				Console.WriteLine( "null" );
			}
		} //DumpMsg

		public static void ExtractTxRequestData( TXLifeRequest_Type req, 
																	ref Hashtable parties,
																	out OLifE_Type rOLifE,
																	out Holding_Type rHolding,
																	out Policy_Type rPolicy,
																	out Life_Type rCoveredLife,
																	out String rPolicyNumber,
																	out decimal rPolicyAmount,
																	out Party_Type rInsuredParty,
																	out Party_Type rAgentParty,
																	out PolicyProduct_Type rProduct ) {
			// Because parties is passed by ref, a table created here is returned to the caller. An
			// existing table is added to, not cleared, so reusing it with the same ids makes
			// Hashtable.Add throw.
			if (parties == null) {
				parties = new Hashtable();
			}
			rOLifE = null;
			//Validate the request.
			if ((req != null) && (req.OLifE != null)) {
				//Located the OLifE data in the request.
				rOLifE = req.OLifE;

				//Extract the message data
				ExtractOLifEData( ref rOLifE,
											ref parties,
											out rHolding,
											out rPolicy,
											out rCoveredLife,
											out rPolicyNumber,
											out rPolicyAmount,
											out rInsuredParty,
											out rAgentParty,
											out rProduct );
			} else {
				throw new Exception( "Missing some TXLifeRequest data" );
			}

		} //ExtractTxRequestData

		public static void ExtractOLifEData( ref OLifE_Type oLifE,
															ref Hashtable parties,
															out Holding_Type rHolding,
															out Policy_Type rPolicy,
															out Life_Type rCoveredLife,
															out String rPolicyNumber,
															out decimal rPolicyAmount,
															out Party_Type rInsuredParty,
															out Party_Type rAgentParty,
															out PolicyProduct_Type rProduct ) {

			// The out values are reset first, so an item type that is absent leaves a null or zero
			// result rather than an unassigned one.
			rHolding = null;
			rPolicy = null;
			rCoveredLife = null;
			rPolicyNumber = null;
			rPolicyAmount = 0;
			rInsuredParty = null;
			rAgentParty = null;
			rProduct = null;
		
			if ((oLifE != null) && (oLifE.Items != null)) {
				//Extract all the party details.
				foreach (Object item in oLifE.Items) {
					Type itemType = item.GetType() ;
					Party_Type partyObject = null;
					String pid = null;

					// An exact type match is used, so an instance of a derived type is not treated
					// as a party.
					if (itemType.Equals(typeof(Party_Type))) {
						partyObject = (Party_Type)item;
						pid = partyObject.id;
						Console.WriteLine("Found OLifE party item: " + itemType + " id=" + pid);
						if (pid != null) {
							// Hashtable.Add throws ArgumentException when two parties share an id.
							parties.Add(pid, partyObject);
						} else {
							Console.WriteLine("Skipping OLifE party item with null id");
						}
					}
				}

				//Traverse all the items located in the TXLife data.
				foreach (Object item in oLifE.Items) {
					Type itemType = item.GetType() ;
					if (!itemType.Equals(typeof(Party_Type))) { //Don't report again
						Console.WriteLine("Found OLifE item: " + itemType);
					}
					if (itemType.Equals(typeof(Holding_Type))) {
						rHolding = (Holding_Type)item;
						// If several holdings appear, the last one wins, and rPolicy comes from
						// it.
						rPolicy = rHolding.Policy ;

					} else if (itemType.Equals(typeof(PolicyProduct_Type))) {
						rProduct = (PolicyProduct_Type)item;

					} else if (itemType.Equals(typeof(Relation_Type))) {
						Relation_Type relation = (Relation_Type)item;
						String origId = relation.OriginatingObjectID ;
						String relatedId = relation.RelatedObjectID;
						// Matching compares the tc strings of the object-type and role codes; for
						// an agent relation, the agent is read from the related side.
						if (   relation.OriginatingObjectType.tc.Equals(OLI_LU_OBJECTTYPE.OBJ_TYPE_PARTY.tc) 
							&& relation.RelatedObjectType.tc.Equals(OLI_LU_OBJECTTYPE.OBJ_TYPE_PARTY.tc) 
							&& relation.RelationRoleCode.tc.Equals(OLI_LU_REL.REL_CODE_AGENT.tc)) {
							if (parties.ContainsKey( relatedId )) {
								rAgentParty = (Party_Type)parties[relatedId];
							} else {
								// A relation that names an id not collected in the first pass is
								// treated as an error, not skipped.
								throw new Exception( "Missing agent party data [" + relatedId + "]found in TXLife data" );
							}
						} else if (   relation.OriginatingObjectType.tc.Equals(OLI_LU_OBJECTTYPE.OBJ_TYPE_HOLDING.tc) 
							&& relation.RelatedObjectType.tc.Equals(OLI_LU_OBJECTTYPE.OBJ_TYPE_PARTY.tc) 
							&& relation.RelationRoleCode.tc.Equals(OLI_LU_REL.REL_CODE_INSURED.tc)) {
							if (parties.ContainsKey( relatedId )) {
								rInsuredParty = (Party_Type)parties[relatedId];
							} else {
								throw new Exception( "Missing insured party data [" + relatedId + "]found in TXLife data" );
							}
						} else {
							// Relations that match neither pattern are logged and ignored.
							Console.WriteLine("Skipping OLifE Relation_Type item: id=" + relation.id);
						}
					} else if (!itemType.Equals(typeof(Party_Type))) {
						Console.WriteLine("Skipping OLifE item: " + itemType);
					}
				}
				//Extract all the policy details from the TXLife data.
				if (rPolicy != null) {
					rPolicyNumber = rPolicy.PolNumber ;
					rCoveredLife = rPolicy.Life ;
					// A missing Life, or a FaceAmt without its Specified flag, gives an amount of
					// 0 with a console message instead of an exception.
					if ((rCoveredLife != null) && rCoveredLife.FaceAmtSpecified ) {
						rPolicyAmount = rCoveredLife.FaceAmt;
					} else {
						Console.WriteLine( "Missing policy coverage data in TXLife data" );
						rPolicyAmount = 0;
					}
				} else {
					// A holding without a policy, or no holding at all, is an error.
					throw new Exception( "Missing policy data in TXLife data" );
				}
			} else {
				throw new Exception( "Missing OLifE data in TXLife data" );
			}

		} //ExtractOLifEData
	} //TXLifeBuilder
}
