using System;
using System.ComponentModel.Design;
using System.Data;
using System.Workflow.Activities;
using System.Workflow.Runtime;
using System.Workflow.ComponentModel;
using System.Configuration;
using System.Xml;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Workflow;

using Microsoft.SharePoint.WorkflowActions;  // Added for the new SharePoint Activities

using ACORD_TXLife;
using TXLife.DataObjects;
using TXLife.Formatter;

namespace ACORDWorkflowLibrary
{
    /// <summary>
    /// This is the ACORD Workflow 
    /// </summary>
    public sealed partial class ACORDWorkflow : SharePointSequentialWorkflowActivity
    {
        // the FulfillerData class is used to store all types of
        // underwriting services
        [Serializable]
        protected class FulfillerData
        {
            // define availability of the service
            public const bool ENABLED = true;
            public const bool DISABLED = false;

            // properties
            public string Name;
            public string ReqName;
            public OLI_LU_REQCAT ReqCategory;
            public OLI_LU_REQCODE ReqCode;
            public string PreferredFulfillerName;
            public string PreferredFulfillerVendorCode;
            public decimal MinFaceAmt;

			public bool IsEnabled = ENABLED;

            // constructor
            public FulfillerData( string _name, OLI_LU_REQCAT _reqCategory,
								OLI_LU_REQCODE _reqCode, string _preferredFulfillerName,
								string _preferredFulfillerVendorCode, decimal _minFaceAmt, 
								bool _isEnabled)
			{
				// IsEnabled is stored, but none of the handlers shown check it.
				IsEnabled = _isEnabled;

				Name = _name;
				ReqName =  "Req" + _name + "Check";
				ReqCategory = _reqCategory;
				ReqCode = _reqCode;
				PreferredFulfillerName = _preferredFulfillerName;
				PreferredFulfillerVendorCode = _preferredFulfillerVendorCode;
				MinFaceAmt = _minFaceAmt;
			}


        }

		private const string strGeneralReq = "General Requirement Order Request";
		private const string strGeneralReqTC = "121";

		private static string ACCOUNT_CODE = "1234567890";
		private static string ORG_FULL_NAME = "Example Insurance Company";


		// define Underwriting services
        // ReqName is "Req" + name + "Check"
		private readonly FulfillerData[] Fulfillers = new FulfillerData[]
		{
			new FulfillerData("APS",
				OLI_LU_REQCAT.REQ_CAT_REPORT, 
				OLI_LU_REQCODE.REQ_CODE_REP_APS, 
				"Examination Medical Services, Inc.",
				"4444",		// for aps minimum face amount was post back to the workflow
				1000000M, 
				FulfillerData.ENABLED ),

			new FulfillerData("Credit", 
				OLI_LU_REQCAT.REQ_CAT_REPORT, 
				OLI_LU_REQCODE.REQ_CODE_REP_CREDIT, 
				"Examination Management Services, Inc.",
				"2222", 0M, 
				FulfillerData.ENABLED ),

			new FulfillerData("MIB", 
				OLI_LU_REQCAT.REQ_CAT_REPORT, 
				OLI_LU_REQCODE.REQ_CODE_REP_MIB, 
				"Examination Management Services, Inc.",
				"2222", 
				0M, 
				FulfillerData.ENABLED ),

				new FulfillerData("Paramed", 
				OLI_LU_REQCAT.REQ_CAT_PARAMED, 
				OLI_LU_REQCODE.REQ_CODE_MED_PARAMED, 
				"Examination Paramed Services, Inc.",
				"3333", 0M, 
				FulfillerData.ENABLED ),	// was post backed to workflow
			
		};

		// define the workflow and global data members
		public Guid workflowId = default(System.Guid);
		/// <summary>
		/// Starts as an empty instance so the field is never null; OnWorkflowActivated binds the
		/// real properties before any code activity runs.
		/// </summary>
		public SPWorkflowActivationProperties workflowProperties = new SPWorkflowActivationProperties();

		// the request form that is read from the uploaded file
		private XmlDocument docRequestForm = null;

		//the listitem of the file uploaded in the file library
		private SPListItem ListItem = null;

		//the policy number, which is the file name
		private string strPolicyNumber = null;

		// the request type here is the TXLifeRequestType
		// it is made accesible as class variable
		ACORD_TXLife.TXLifeRequest_Type objRequestType = null;

		/// <summary>
		/// constructor
		/// </summary>
        public ACORDWorkflow()
        {
            InitializeComponent();
        }


		/// <summary>
		/// This function invokes the Underwriting service, which is represented by a web method ProcessFulfillerRequest,
		/// by passing the TXLife request built from the request form.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void InvokeUWWS(object sender, EventArgs e)
		{

			TXLifeResponse_Type objResponseType = null;

			// Reads the service address from configuration; a missing "UWWSUrl" key yields null
			// here.
			Service UWWS = new Service(ConfigurationManager.AppSettings["UWWSUrl"]);

			try
			{			
				// ----- invoke the UW web service

				// get credentials from IIS for ASPNET (needed for both Non-HMMR and HMMR Web Services)
				UWWS.Credentials = System.Net.CredentialCache.DefaultCredentials;

				// send it to the UW fulfiller service
				objResponseType = UWWS.ProcessFulfillerRequest(objRequestType);
			}
			catch (Exception)
			{
				// Rethrowing with a bare throw keeps the original stack trace, so the fault
				// reaches the workflow runtime unchanged.
				throw;
			}
		}

		/// <summary>
		/// This handler adds an APS order to the TXLife request, taking the minimum face amount from
		/// the policy, and sends the request to the APS fulfiller web service.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void InvokeAPSWS(object sender, EventArgs e)
		{
			TXLifeResponse_Type objResponseType = null;
			// This local points to the same request object as the field, so changes
			// BuildOrderRequest makes to that object are seen by the other branches and by
			// SaveToACORDDatabase. Reassigning through ref changes only this local.
			TXLifeRequest_Type objRequestType1 = this.objRequestType;
			Service webService = new Service(System.Configuration.ConfigurationManager.AppSettings["APSUrl"]);
			ACORD_TXLife.Holding_Type objHolding = null;
			
			try
			{
				// ----- invoke the APS web service

				// get credentials from IIS for ASPNET (needed for both Non-HMMR and HMMR Web Services)
				webService.Credentials = System.Net.CredentialCache.DefaultCredentials;

				// Fulfillers is indexed by position: 0 is APS, 1 Credit, 2 MIB, 3 Paramed.
				// Reordering the array changes which service each handler orders.
				FulfillerData fulFiller = Fulfillers[0];			

				// Items[0] must be the Holding and its Policy.Life must be set; any other shape
				// fails the cast or throws a NullReferenceException before anything is sent.
				objHolding = (ACORD_TXLife.Holding_Type)objRequestType1.OLifE.Items[0];
				// This writes to this workflow instance's own entry.
				fulFiller.MinFaceAmt = objHolding.Policy.Life.FaceAmt;

				TXLifeOrderUtils.BuildOrderRequest( ref objRequestType1,fulFiller.ReqName, 
					fulFiller.ReqCategory, fulFiller.ReqCode, 
					ORG_FULL_NAME, ACCOUNT_CODE, 
					fulFiller.PreferredFulfillerName, fulFiller.PreferredFulfillerVendorCode);

				// send it to the fulfiller service
				objResponseType = webService.ProcessFulfillerRequest(objRequestType1);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// This handler adds an MIB order to the TXLife request, taking the minimum face amount from
		/// the policy, and sends the request to the MIB fulfiller web service.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void InvokeMIBWS(object sender, EventArgs e)
		{
			TXLifeResponse_Type objResponseType = null;
			TXLifeRequest_Type objRequestType1 = this.objRequestType;
			Service webService = new Service(System.Configuration.ConfigurationManager.AppSettings["MIBUrl"]);
			ACORD_TXLife.Holding_Type objHolding = null;
			
			try
			{
				// ----- invoke the MIB web service

				// get credentials from IIS for ASPNET (needed for both Non-HMMR and HMMR Web Services)
				webService.Credentials = System.Net.CredentialCache.DefaultCredentials;

				FulfillerData fulFiller = Fulfillers[2];			

				objHolding = (ACORD_TXLife.Holding_Type)objRequestType1.OLifE.Items[0];
				fulFiller.MinFaceAmt = objHolding.Policy.Life.FaceAmt;

				TXLifeOrderUtils.BuildOrderRequest( ref objRequestType1,fulFiller.ReqName, 
					fulFiller.ReqCategory, fulFiller.ReqCode, ORG_FULL_NAME, ACCOUNT_CODE, 
					fulFiller.PreferredFulfillerName, fulFiller.PreferredFulfillerVendorCode);

				// send it to the fulfiller service
				objResponseType = webService.ProcessFulfillerRequest(objRequestType1);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// This handler adds a Credit order to the TXLife request, taking the minimum face amount from
		/// the policy, and sends the request to the Credit fulfiller web service.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void InvokeCreditWS(object sender, EventArgs e)
		{
			TXLifeResponse_Type objResponseType = null;
			TXLifeRequest_Type objRequestType1 = this.objRequestType;
			Service webService = new Service(System.Configuration.ConfigurationManager.AppSettings["CreditUrl"]);
			ACORD_TXLife.Holding_Type objHolding = null;
			
			try
			{
				// ----- invoke the Credit web service

				// get credentials from IIS for ASPNET (needed for both Non-HMMR and HMMR Web Services)
				webService.Credentials = System.Net.CredentialCache.DefaultCredentials;

				FulfillerData fulFiller = Fulfillers[1];			

				objHolding = (ACORD_TXLife.Holding_Type)objRequestType1.OLifE.Items[0];
				fulFiller.MinFaceAmt = objHolding.Policy.Life.FaceAmt;

				TXLifeOrderUtils.BuildOrderRequest( ref objRequestType1,fulFiller.ReqName, 
					fulFiller.ReqCategory, fulFiller.ReqCode, ORG_FULL_NAME, ACCOUNT_CODE,
					fulFiller.PreferredFulfillerName, fulFiller.PreferredFulfillerVendorCode);

				// send it to the fulfiller service
				objResponseType = webService.ProcessFulfillerRequest(objRequestType1);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// This handler adds a Paramed order to the TXLife request, taking the minimum face amount from
		/// the policy, and sends the request to the Paramed fulfiller web service.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void InvokeParamedWS(object sender, EventArgs e)
		{

			TXLifeResponse_Type objResponseType = null;
			TXLifeRequest_Type objRequestType1 = this.objRequestType;
			Service webService = new Service(System.Configuration.ConfigurationManager.AppSettings["ParamedUrl"]);
			ACORD_TXLife.Holding_Type objHolding = null;
			
			try
			{
				// ----- invoke the Paramed web service

				// get credentials from IIS for ASPNET (needed for both Non-HMMR and HMMR Web Services)
				webService.Credentials = System.Net.CredentialCache.DefaultCredentials;

				// get the fulfiller
				FulfillerData fulFiller = Fulfillers[3];			
				objHolding = (ACORD_TXLife.Holding_Type)objRequestType1.OLifE.Items[0];
				fulFiller.MinFaceAmt = objHolding.Policy.Life.FaceAmt;

				// update the request xml
				TXLifeOrderUtils.BuildOrderRequest( ref objRequestType1, fulFiller.ReqName, 
					fulFiller.ReqCategory, fulFiller.ReqCode, ORG_FULL_NAME, ACCOUNT_CODE,
					fulFiller.PreferredFulfillerName, fulFiller.PreferredFulfillerVendorCode);

				// send it to the fulfiller service
				objResponseType = webService.ProcessFulfillerRequest(objRequestType1);
			}
			catch (Exception)
			{
				throw;
			}
		}

		
		/// <summary>
		/// this condition is true when the Net Income amount is below the configured threshold
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CheckNetIncomeAmount_Failure(object sender, ConditionalEventArgs e)
        {
			string strFromConfigFile = System.Configuration.ConfigurationManager.AppSettings["NetIncome"];

			SPListItem listItem = workflowProperties.Item;

			// Throws if the "Net Income Amt" column is missing or empty or either value is not a
			// number. With NetIncome set to 50000, an item amount of 40000 makes this true, and
			// the failure branch orders nothing.
			if ( double.Parse( listItem["Net Income Amt"].ToString() ) < double.Parse( strFromConfigFile ) )
                e.Result = true;
			else
				e.Result = false;
						
		}

		private void CheckNetIncomeAmount_Success(object sender, ConditionalEventArgs e)
        {

			SPListItem listItem = workflowProperties.Item;

			string strFromConfigFile = System.Configuration.ConfigurationManager.AppSettings["NetIncome"];

			// This is the exact complement of the failure check, so exactly one APS branch runs.
			// An amount equal to the threshold counts as success and orders APS.
			if ( double.Parse( listItem["Net Income Amt"].ToString() ) >= double.Parse( strFromConfigFile ) )
				e.Result = true;
			else
				e.Result = false;
		}

		/// <summary>
		/// This handler reads the policy number and the request form of the item in the file library. It is also responsible
		/// for the parsing of the request form into a specific TXLife request type.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ProcessRequestForm(object sender, EventArgs e)
		{
			try
			{
				ListItem = workflowProperties.Item;
				// The list item must have a "Pol Number" value, or ToString throws on null.
				strPolicyNumber = ListItem["Pol Number"].ToString();

				docRequestForm = new XmlDocument();
				docRequestForm.XmlResolver = null;

				// The uploaded file must be well-formed XML, or Load throws and the workflow stops
				// before any service is called.
				using (System.IO.Stream streamRequestForm = ListItem.File.OpenBinaryStream())
					docRequestForm.Load(streamRequestForm);

				NewPolicySubmission objNewPolicySubmission = new NewPolicySubmission();
				PolicySubmissionDetails objPolicySubmission = objNewPolicySubmission.CreatePolicySubmissionDetails(strPolicyNumber, docRequestForm);

				PolicySubmissionBuilder objPolicySubmissionBuilder = new PolicySubmissionBuilder();
				// Every later handler reads objRequestType, so this step must run before them;
				// until then the field is null.
				objRequestType = objPolicySubmissionBuilder.BuildPolicySubmission(objPolicySubmission);

			}
			catch (Exception)
			{
				throw;
			}

		}

		/// <summary>
		/// This handler saves the parsed TXLife request onto the ACORD Database
		/// with the status "Approved".
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SavingReqFormData(object sender, EventArgs e)
		{
			string strStatus = null;

			try
			{
					// The status is always "Approved" here, whichever underwriting branch ran.
					strStatus = "Approved";
					SaveToACORDDatabase(this.objRequestType, strStatus);
									
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// This method saves the Request form into the database ACORD using
		/// stored procedures sp_InsertIntoPolicyRequestorDetails and sp_InsertIntoPolicyRequestorAddressDetails  
		/// respectively.
		/// 
		/// This methods object is a TXLife request type and not a TXLife response type.
		/// </summary>
		/// <param name="objTXLifeRequest"></param>
		/// <param name="strStatus"></param>
		public void SaveToACORDDatabase(TXLifeRequest_Type objTXLifeRequest, string strStatus)
		{
			
			string strSqlCommandPerson = "sp_InsertIntoPolicyRequestorDetails";
			string strSqlCommandAddress = "sp_InsertIntoPolicyRequestorAddressDetails";
			int iRowsAffected = 0;

			SqlConnection cnnACORDAccess = null;
			SqlCommand cmdACORDAccess = null;
			SqlTransaction sqlTran = null;

			OLifE_Type objOLifEType = null;
			Party_Type objParty = null;
			Holding_Type objHolding = null;
			Person_Type objPerson = null;
			Address_Type objAddress = null;
			
			
			try
			{
				//Begin: Parse txlife request received from sharepoint
										
				objOLifEType = objTXLifeRequest.OLifE;
				// The request must hold the Holding at Items[0] and the Party at Items[1], with a
				// Person as the party's Item. Another order fails the casts with
				// InvalidCastException.
				objParty = (Party_Type)objOLifEType.Items[1];
				objHolding = (Holding_Type)objOLifEType.Items[0];
				objPerson = (Person_Type)objParty.Item;


				// Missing parts become empty strings, so FirstName "Ann", no MiddleName and
				// LastName "Lee" give "Ann  Lee" with two spaces.
				objParty.FullName = objPerson.FirstName + " " + objPerson.MiddleName + " " + objPerson.LastName;
				//End: Parse txlife request received from sharepoint
				
				//Begin: Insert txlife request received from sharepoint into ACORDDB
				//Create connection object and connect to the database
				cnnACORDAccess = new SqlConnection();
				cnnACORDAccess.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["ACORDConnection"].ConnectionString;

				//Create command object and set its attributes
				cmdACORDAccess = new SqlCommand();
				cmdACORDAccess.Connection = cnnACORDAccess;
				cmdACORDAccess.CommandType = CommandType.StoredProcedure;

				//Call stored procedure sp_InsertIntoPolicyRequestorDetails
				cmdACORDAccess.CommandText = strSqlCommandPerson;
				
				//Creating params list for the stored procedure sp_InsertIntoPolicyRequestorDetails
				AddingParamsForPolicyReqDetails(cmdACORDAccess,objTXLifeRequest,objParty,objHolding,objPerson,strStatus);
							
				// open the connection
				cnnACORDAccess.Open();
			
				//Begin sql transaction to insert into PolicyDetails and PolicyRequestorAddressDetails
				sqlTran = cnnACORDAccess.BeginTransaction("ACORDTransaction");
				// Create a savepoint.
				sqlTran.Save( "InsertData" );
				// Assign the Connection and Transaction properties of the SqlCommand object.
				cmdACORDAccess.Transaction = sqlTran;

				//Calling sp_InsertIntoPolicyRequestorDetails
				iRowsAffected = cmdACORDAccess.ExecuteNonQuery();


				//Call stored procedure sp_InsertIntoPolicyRequestorAddressDetails
				cmdACORDAccess.CommandText = strSqlCommandAddress;
				
				//Add the Requestor Addresses one by one
				for(int iAddressCount = 0; iAddressCount < objParty.Address.Length; iAddressCount++)
				{
					objAddress = objParty.Address[iAddressCount];

					// Clearing is required because the person parameters are still on the shared
					// command and would otherwise go to the address procedure too.
					cmdACORDAccess.Parameters.Clear();

					//Creating params list for the stored procedure sp_InsertIntoPolicyRequestorAddressDetails
					AddingParamsForPolicyReqAddressDetails(cmdACORDAccess,objAddress,objTXLifeRequest.TransRefGUID);
				
					//Calling sp_InsertIntoPolicyRequestorAddressDetails
					iRowsAffected = cmdACORDAccess.ExecuteNonQuery();
				}

				// if we get here, everything checks out, so commit the transaction
				sqlTran.Commit();


				//End: Insert data into ACORDDB
			}
			catch (Exception)
			{
				// if we get here, something failed
				if (sqlTran != null)
					sqlTran.Rollback( "InsertData" );
				// Rolling back to a savepoint leaves the transaction open; Dispose in the finally
				// block rolls back whatever is uncommitted.
				throw;
			}
			finally
			{
				// cleanup
				if (sqlTran != null)
					sqlTran.Dispose();
				if (cnnACORDAccess != null)
					cnnACORDAccess.Close();
			}
		}


		/// <summary>
		/// This method is responsible for the creation of the sqlparameters for PolicyRequestorAddressDetails
		/// database table by inserting each element into the cmdACORDAccess command.
		/// </summary>
		/// <param name="cmdACORDAccess"></param>
		/// <param name="objAddressType"></param>
		/// <param name="strTransRefGUID"></param>
		private void AddingParamsForPolicyReqAddressDetails(SqlCommand cmdACORDAccess, Address_Type objAddressType, string strTransRefGUID)
		{
			try
			{
				SqlParameter parmTransRefGUID = new SqlParameter();
				parmTransRefGUID.DbType = DbType.String;
				parmTransRefGUID.ParameterName = "@TransRefGuid";
				parmTransRefGUID.Value = strTransRefGUID;
				cmdACORDAccess.Parameters.Add(parmTransRefGUID);

				SqlParameter parmId = new SqlParameter();
				parmId.DbType = DbType.String;
				parmId.ParameterName = "@Address_Id";

				// Null values are stored as empty strings, not database NULL, so the procedure
				// never receives NULL for these fields.
				if (CheckForNull(objAddressType.id))
					parmId.Value = "";
				else	
					parmId.Value = objAddressType.id;
				cmdACORDAccess.Parameters.Add(parmId);

				SqlParameter parmAddressTypeCode = new SqlParameter();
				parmAddressTypeCode.DbType = DbType.String;
				parmAddressTypeCode.ParameterName = "@AddressTypeCode";
				
				if (CheckForNull(objAddressType.AddressTypeCode))
					parmAddressTypeCode.Value = "";
				else
					parmAddressTypeCode.Value = objAddressType.AddressTypeCode.Value;
				cmdACORDAccess.Parameters.Add(parmAddressTypeCode);

				SqlParameter parmAttentionLine = new SqlParameter();
				parmAttentionLine.DbType = DbType.String;
				parmAttentionLine.ParameterName = "@AttentionLine";
				
				if (CheckForNull(objAddressType.AttentionLine))
					parmAttentionLine.Value = "";
				else
					parmAttentionLine.Value = objAddressType.AttentionLine;
				cmdACORDAccess.Parameters.Add(parmAttentionLine);

				SqlParameter parmLine1 = new SqlParameter();
				parmLine1.DbType = DbType.String;
				parmLine1.ParameterName = "@Line1";
				
				if (CheckForNull(objAddressType.Line1))
					parmLine1.Value = "";
				else
					parmLine1.Value = objAddressType.Line1;
				cmdACORDAccess.Parameters.Add(parmLine1);

				SqlParameter parmLine2 = new SqlParameter();
				parmLine2.DbType = DbType.String;
				parmLine2.ParameterName = "@Line2";
				
				if (CheckForNull(objAddressType.Line2))
					parmLine2.Value = "";
				else
					parmLine2.Value = objAddressType.Line2;
				cmdACORDAccess.Parameters.Add(parmLine2);

				SqlParameter parmCity = new SqlParameter();
				parmCity.DbType = DbType.String;
				parmCity.ParameterName = "@City";
				
				if (CheckForNull(objAddressType.City))
					parmCity.Value = "";
				else
					parmCity.Value = objAddressType.City;
				cmdACORDAccess.Parameters.Add(parmCity);

				SqlParameter parmAddressState = new SqlParameter();
				parmAddressState.DbType = DbType.String;
				parmAddressState.ParameterName = "@AddressState";
				
				if (CheckForNull(objAddressType.AddressState))
					parmAddressState.Value = "";
				else
					parmAddressState.Value = objAddressType.AddressState;
				cmdACORDAccess.Parameters.Add(parmAddressState);

				SqlParameter parmAddressStateTC = new SqlParameter();
				parmAddressStateTC.DbType = DbType.String;
				parmAddressStateTC.ParameterName = "@AddressStateTC";
				
				if (CheckForNull(objAddressType.AddressStateTC))
					parmAddressStateTC.Value = "";
				else
					parmAddressStateTC.Value = objAddressType.AddressStateTC.Value;
				cmdACORDAccess.Parameters.Add(parmAddressStateTC);

				SqlParameter parmZip = new SqlParameter();
				parmZip.DbType = DbType.String;
				parmZip.ParameterName = "@Zip";
				
				if (CheckForNull(objAddressType.Zip))
					parmZip.Value = "";
				else
					parmZip.Value = objAddressType.Zip;
				cmdACORDAccess.Parameters.Add(parmZip);

				SqlParameter parmAddressCountry = new SqlParameter();
				parmAddressCountry.DbType = DbType.String;
				parmAddressCountry.ParameterName = "@AddressCountry";
				
				if (CheckForNull(objAddressType.AddressCountry))
					parmAddressCountry.Value = "";
				else
					parmAddressCountry.Value = objAddressType.AddressCountry;
				cmdACORDAccess.Parameters.Add(parmAddressCountry);

				SqlParameter parmPrefAddr = new SqlParameter();
				parmPrefAddr.DbType = DbType.String;
				parmPrefAddr.ParameterName = "@PrefAddr";
				
				if (CheckForNull(objAddressType.PrefAddr))
					parmPrefAddr.Value = "";
				else
					parmPrefAddr.Value = objAddressType.PrefAddr.Value;
				cmdACORDAccess.Parameters.Add(parmPrefAddr);

				SqlParameter parmLanguage = new SqlParameter();
				parmLanguage.DbType = DbType.String;
				parmLanguage.ParameterName = "@Language";
				
				if (CheckForNull(objAddressType.Language))
					parmLanguage.Value = "";
				else
					parmLanguage.Value = objAddressType.Language.Value;
				cmdACORDAccess.Parameters.Add(parmLanguage);
			}
			catch(Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// This method is responsible for the creation of the sqlparameters for PolicyDetails
		/// database table by inserting each element into the cmdACORDAccess command.
		/// </summary>
		/// <param name="cmdACORDAccess"></param>
		/// <param name="objTXLifeRequest"></param>
		/// <param name="objPartyType"></param>
		/// <param name="objHolding"></param>
		/// <param name="objPersonType"></param>
		/// <param name="strStatus"></param>
		private void AddingParamsForPolicyReqDetails(SqlCommand cmdACORDAccess, TXLifeRequest_Type objTXLifeRequest,
													Party_Type objPartyType, Holding_Type objHolding,Person_Type objPersonType,string strStatus)
		{
			try
			{
				SqlParameter parmPolNumber = new SqlParameter();
				parmPolNumber.DbType = DbType.String;
				parmPolNumber.ParameterName = "@Policy_Number";
				parmPolNumber.Value = objHolding.Policy.PolNumber;
				cmdACORDAccess.Parameters.Add(parmPolNumber);

				SqlParameter parmTransRefGUID = new SqlParameter();
				parmTransRefGUID.DbType = DbType.String;
				parmTransRefGUID.ParameterName = "@TransRefGuid";
				parmTransRefGUID.Value = objTXLifeRequest.TransRefGUID;
				cmdACORDAccess.Parameters.Add(parmTransRefGUID);

				SqlParameter parmFullName = new SqlParameter();
				parmFullName.DbType = DbType.String;
				parmFullName.ParameterName = "@FullName";
				parmFullName.Value = objPartyType.FullName;
				cmdACORDAccess.Parameters.Add(parmFullName);

				SqlParameter parmFirstName = new SqlParameter();
				parmFirstName.DbType = DbType.String;
				parmFirstName.ParameterName = "@FirstName";
				
				if (CheckForNull(objPersonType.FirstName))
					parmFirstName.Value = "";
				else
					parmFirstName.Value = objPersonType.FirstName;
				cmdACORDAccess.Parameters.Add(parmFirstName);

				SqlParameter parmMiddleName = new SqlParameter();
				parmMiddleName.DbType = DbType.String;
				parmMiddleName.ParameterName = "@MiddleName";
				
				if (CheckForNull(objPersonType.MiddleName))
					parmMiddleName.Value = "";
				else
					parmMiddleName.Value = objPersonType.MiddleName;
				cmdACORDAccess.Parameters.Add(parmMiddleName);

				SqlParameter parmLastName = new SqlParameter();
				parmLastName.DbType = DbType.String;
				parmLastName.ParameterName = "@LastName";
				
				if (CheckForNull(objPersonType.LastName))
					parmLastName.Value = "";
				else
					parmLastName.Value = objPersonType.LastName;
				cmdACORDAccess.Parameters.Add(parmLastName);

				SqlParameter parmInitials = new SqlParameter();
				parmInitials.DbType = DbType.String;
				parmInitials.ParameterName = "@Initials";
				
				if (CheckForNull(objPersonType.Initials))
					parmInitials.Value = "";
				else
					parmInitials.Value = objPersonType.Initials;
				cmdACORDAccess.Parameters.Add(parmInitials);

				SqlParameter parmTitle	 = new SqlParameter();
				parmTitle.DbType = DbType.String;
				parmTitle.ParameterName = "@Title";
				
				if (CheckForNull(objPersonType.Title))
					parmTitle.Value = "";
				else
					parmTitle.Value = objPersonType.Title;
				cmdACORDAccess.Parameters.Add(parmTitle);

				SqlParameter parmOccupation = new SqlParameter();
				parmOccupation.DbType = DbType.String;
				parmOccupation.ParameterName = "@Occupation";
				
				if (CheckForNull(objPersonType.Occupation))
					parmOccupation.Value = "";
				else
					parmOccupation.Value = objPersonType.Occupation;
				cmdACORDAccess.Parameters.Add(parmOccupation);

				SqlParameter parmMarStat = new SqlParameter();
				parmMarStat.DbType = DbType.String;
				parmMarStat.ParameterName = "@MarStat";
				
				if (CheckForNull(objPersonType.MarStat) || CheckForNull(objPersonType.MarStat.Value))
					parmMarStat.Value = "";
				else
					parmMarStat.Value = objPersonType.MarStat.Value;
				cmdACORDAccess.Parameters.Add(parmMarStat);

				SqlParameter parmGender	 = new SqlParameter();
				parmGender.DbType = DbType.String;
				parmGender.ParameterName = "@Gender";
				
				if (CheckForNull(objPersonType.Gender) || CheckForNull(objPersonType.Gender.Value))
					parmGender.Value = "";
				else
					parmGender.Value = objPersonType.Gender.Value;
				cmdACORDAccess.Parameters.Add(parmGender);

				SqlParameter parmBirthDate = new SqlParameter();
				parmBirthDate.DbType = DbType.DateTime;
				parmBirthDate.ParameterName = "@BirthDate";
				
				if (CheckForNull(objPersonType.BirthDate))
					parmBirthDate.Value = "01/01/1900";
				else
					parmBirthDate.Value = objPersonType.BirthDate;
				cmdACORDAccess.Parameters.Add(parmBirthDate);

				SqlParameter parmAge = new SqlParameter();
				parmAge.DbType = DbType.Int32;
				parmAge.ParameterName = "@Age";
				
				if (CheckForNull(objPersonType.Age))
					parmAge.Value = 0;
				else
					parmAge.Value = int.Parse(objPersonType.Age);
				cmdACORDAccess.Parameters.Add(parmAge);

				SqlParameter parmEstSalary = new SqlParameter();
				parmEstSalary.DbType = DbType.Double;
				parmEstSalary.ParameterName = "@EstSalary";
				
				if (CheckForNull(objPersonType.EstSalary))
					parmEstSalary.Value = 0;
				else
					parmEstSalary.Value = float.Parse(objPersonType.EstSalary.ToString());
				cmdACORDAccess.Parameters.Add(parmEstSalary);

				SqlParameter parmNetIncomeAmt = new SqlParameter();
				parmNetIncomeAmt.DbType = DbType.Double;
				parmNetIncomeAmt.ParameterName = "@NetIncomeAmt";
				
				if (CheckForNull(objPersonType.NetIncomeAmt))
					parmNetIncomeAmt.Value = 0;
				else
					parmNetIncomeAmt.Value = objPersonType.NetIncomeAmt;
				cmdACORDAccess.Parameters.Add(parmNetIncomeAmt);
				
				SqlParameter parmPolicyStatus = new SqlParameter();
				parmPolicyStatus.DbType = DbType.String;
				parmPolicyStatus.ParameterName = "@PolicyStatus";
				parmPolicyStatus.Value = strStatus;
				cmdACORDAccess.Parameters.Add(parmPolicyStatus);

				SqlParameter parmPolId = new SqlParameter();
				parmPolId.DbType = DbType.String;
				parmPolId.ParameterName = "@Policy_Id";
								
				if (CheckForNull(objHolding.Policy.id))
					parmPolId.Value = "";
				else
					parmPolId.Value = objHolding.Policy.id;
				cmdACORDAccess.Parameters.Add(parmPolId);

				SqlParameter parmPartyId = new SqlParameter();
				parmPartyId.DbType = DbType.String;
				parmPartyId.ParameterName = "@Party_Id";
								
				if (CheckForNull(objPartyType.id))
					parmPartyId.Value = "";
				else
					parmPartyId.Value = objPartyType.id;
				cmdACORDAccess.Parameters.Add(parmPartyId);

				SqlParameter parmPartyTypeCode = new SqlParameter();
				parmPartyTypeCode.DbType = DbType.String;
				parmPartyTypeCode.ParameterName = "@PartyTypeCode";
								
				if (CheckForNull(objPartyType.PartyTypeCode) || CheckForNull(objPartyType.PartyTypeCode.Value))
					parmPartyTypeCode.Value = "";
				else
					parmPartyTypeCode.Value = objPartyType.PartyTypeCode.Value;
				cmdACORDAccess.Parameters.Add(parmPartyTypeCode);

				SqlParameter parmHoldingId = new SqlParameter();
				parmHoldingId.DbType = DbType.String;
				parmHoldingId.ParameterName = "@Holding_Id";
								
				if (CheckForNull(objHolding.id))
					parmHoldingId.Value = "";
				else
					parmHoldingId.Value = objHolding.id;
				cmdACORDAccess.Parameters.Add(parmHoldingId);
			}
			catch(Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// function to recognise if a variable is set to null
		/// when passed null it will give us true, if passed anything else
		/// it will give us false
		/// </summary>
		/// <param name="objParam"></param>
		/// <returns></returns>
		private bool CheckForNull(Object objParam)
		{
			// Value types passed here are boxed and are never null, so for them this always
			// returns false.
			if(null == objParam)
				return true;
			else
				return false;
		}


		/// <summary>
		/// Registers a dependency property keyed on this workflow type; it must stay static so the
		/// registration happens once per type.
		/// </summary>
		public static DependencyProperty createUWWSTask_TaskIdProperty = DependencyProperty.Register("createUWWSTask_TaskId", typeof(System.Guid), typeof(ACORDWorkflow));
	}
}
