/*
 * Fills a customer page's hidden fields from two BDC calls keyed by the CustomerName query-string
 * value. Page_Load first runs LoadCustomerData, which sets the InfoPath URL, fetches the
 * user-information XML, writes it to XMLData\UserInfoData.xml and sends each policy section to its
 * helper. It then runs LoadInsuranceData, which fetches the customer's first claim and sends the
 * claim sections to the claim helpers. Without CustomerName only the InfoPath URL is set. A
 * failing BDC call stores its message in session and redirects to ErrorPage.aspx.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Office.Server.ApplicationRegistry.SystemSpecific.WebService;
using System.Xml;
using VelneRix.UserInfoWebservice;


namespace VelneRix
{
    public partial class _Default : System.Web.UI.Page
    {
        /// <summary>
        /// Each load assigns a new BDCCaller here.
        /// </summary>
        private BDCCaller Caller;

        // Every request writes the one XMLData\UserInfoData.xml, one at a time.
        private static readonly object XMLDataLock = new object();

        protected void Page_Load(object sender, EventArgs e)
        {
            
            LoadCustomerData();
            LoadInsuranceData();

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // On a postback, Page_Load has already run before this click handler. Both loads,
            // including their BDC calls and the file write, therefore run a second time in the
            // same request.
            Page_Load(this, new System.EventArgs());
        }

        /// <summary>
        /// Scans only the direct children of the section node. Names must match exactly, and a
        /// repeated child overwrites the earlier value; the other section helpers below follow the
        /// same rule.
        /// </summary>
        protected void LoadVehicleData(System.Xml.XmlNode VehicleNode)
        {
            foreach (XmlNode Node in VehicleNode.ChildNodes)
            {
                if (Node.Name == "VehicleName")
                {
                    Vehicle_Name.Value = Node.InnerText;

                }
                if (Node.Name == "VehiclePremium")
                {
                    Vehicle_Premium.Value = Node.InnerText;
                }
            }
        }

        protected void LoadHomeData(System.Xml.XmlNode HomeNode)
        {
            foreach (XmlNode Node in HomeNode.ChildNodes)
            {
                if (Node.Name == "HomeName")
                {
                    Home_Name.Value = Node.InnerText;
                }
                if (Node.Name == "HomePremium")
                {
                    Home_Premium.Value = Node.InnerText;
                }
            }

        }

        /// <summary>
        /// Matches the child names exactly as spelled here, so the XML must use these same
        /// spellings.
        /// </summary>
        protected void LoadAnnuityData(System.Xml.XmlNode AnnuityNode)
        {
            foreach (XmlNode Node in AnnuityNode.ChildNodes)
            {
                if (Node.Name == "Covereditem")
                {
                    Covered_Item.Value = Node.InnerText;
                }
                if (Node.Name == "AnnutiyPremium")
                {
                    Annuity_Premium.Value = Node.InnerText;
                }
            }

        }

        protected void LoadCollegeData(System.Xml.XmlNode CollegeNode)
        {
            foreach (XmlNode Node in CollegeNode.ChildNodes)
            {
                if (Node.Name == "CollegeName")
                {
                    College_Name.Value = Node.InnerText;
                }
                if (Node.Name == "CollegePremium")
                {
                    College_Premium.Value = Node.InnerText;
                }
            }

        }

        protected void LoadLifeInsuranceData(System.Xml.XmlNode LifeNode)
        {
            foreach (XmlNode Node in LifeNode.ChildNodes)
            {
                if (Node.Name == "LifeName")
                {
                    Life_Name.Value = Node.InnerText;
                }
                if (Node.Name == "LifePremium")
                {
                    Life_Premium.Value = Node.InnerText;
                }
            }

        }

        protected void LoadUmbrellaData(System.Xml.XmlNode UmbrellaNode)
        {
            foreach (XmlNode Node in UmbrellaNode.ChildNodes)
            {
                if (Node.Name == "UmbrellaName")
                {
                    Umbrella_Name.Value = Node.InnerText;
                }
                if (Node.Name == "UmbrellaPremium")
                {
                    Umbrella_Premium.Value = Node.InnerText;
                }
            }

        }

        /// <summary>
        /// Takes only the first ClaimDate child. Comments is read through the element indexer,
        /// which gives the first child element of that name. A claim with a date but no Comments
        /// child throws, and LoadInsuranceData turns that into the error page.
        /// </summary>
        protected void LoadClaimDate(System.Xml.XmlNode ClaimsInfoNode)
        {
            foreach (XmlNode Node in ClaimsInfoNode.ChildNodes)
            {
                if (Node.Name == "ClaimDate")
                {
                    Policy_Date.Value = Node.InnerText;
                    Comments.Value = ClaimsInfoNode["Comments"].InnerText;
                    break;
                }
            }

        }

        /// <summary>
        /// Fills the two photo fields with the front and rear image URLs; the else means each child
        /// matches at most one name.
        /// </summary>
        protected void LoadImages(System.Xml.XmlNode ClaimsInfoNode)
        {
            foreach (XmlNode Node in ClaimsInfoNode.ChildNodes)
            {

                if (Node.Name == "VehImageFrontUrl")
                {
                    PhotoUrl_1.Value = Node.InnerText;
                }
                else
                    if (Node.Name == "VehImageRearUrl")
                {
                    PhotoUrl_2.Value = Node.InnerText;
                }

            }

        }


        /// <summary>
        /// Adds each Estimate child to the current Coverage_Amount. With an empty field, children
        /// "100" then "50" leave "100" and then "150".
        /// </summary>
        protected void LoadEstimate(System.Xml.XmlNode ClaimsInfoNode)
        {
            foreach (XmlNode Node in ClaimsInfoNode.ChildNodes)
            {

                if (Node.Name == "Estimate")
                {
                    //Summation of case estimate and policy coverage amount
                    Coverage_Amount.Value = CalculateSummationOfEstimate(Node.InnerText); 
                } 

            }
        }

        /// <summary>
        /// Copies the text of each Comments child into Comments in turn, so the last one wins.
        /// </summary>
        protected void LoadComments(System.Xml.XmlNode ClaimsInfoNode)
        {
            foreach (XmlNode Node in ClaimsInfoNode.ChildNodes)
            {

                if (Node.Name == "Comments")
                {
                    Comments.Value = Node.InnerText;
                }

            }

        }

        /// <summary>
        /// Returns the estimate text unchanged when Coverage_Amount is null or parses to 0.
        /// Otherwise it returns the sum as formatted by double.ToString: "1000" plus "250.5" gives
        /// "1250.5". An unparsable estimate counts as 0, so the coverage value is returned.
        /// </summary>
        private string CalculateSummationOfEstimate(string estimate)
        {
            if (Coverage_Amount.Value == null || StringToDoubleParser(Coverage_Amount.Value) == 0.0)
                return estimate;
            else
                return (StringToDoubleParser(Coverage_Amount.Value) + StringToDoubleParser(estimate)).ToString();
        }

        private void LoadCustomerData()
        {


            string URL = System.Configuration.ConfigurationManager.AppSettings["InfoPathUrl"];

            // The setting stores ampersands encoded as &amp;, and they are decoded here. The
            // setting must exist, or Replace throws before CustomerName is checked.
            InfoPath_URL.Value = URL.Replace("&amp;", "&");
            

            if (Request.QueryString["CustomerName"] != null)
            {
                string SP_Site = System.Configuration.ConfigurationManager.AppSettings["SharepointSiteUrl"];


                Caller = new BDCCaller();

                WebServiceEntityInstance result = null;

                try
                {
                   
                     // The fixed names select the user-information method, and the query-string
                     // value becomes its first argument.
                     result = Caller.GetCustomerData(SP_Site, "UserInformation_Instance", "UserInfo", "GetUserInfo", Request.QueryString["CustomerName"]);
                   

                }
                catch (Exception exp)
                {
                    Session.Add("ErrorMessage", exp.Message);
                    // Redirect(url) ends the response by throwing ThreadAbortException, so the
                    // code below never runs with a null result.
                    Response.Redirect("ErrorPage.aspx");
                }
    
                XmlDocument XMLData = new XmlDocument();

                // Truncating the file
                string filePath = MapPath("XMLData\\UserInfoData.xml");
                
                // A null UserInfoXML field empties the shared file. The current file is loaded,
                // every child and attribute of its root is removed, and the bare root is saved
                // back. Load requires the file to exist and be well-formed.
                if (result["UserInfoXML"] == null)
                {
                    lock (XMLDataLock)
                    {
                        XMLData.Load(filePath);

                        XMLData.DocumentElement.RemoveAll();
                        System.IO.FileInfo file = new System.IO.FileInfo(filePath);
                        // Resetting the attributes clears read-only so that Save can overwrite the
                        // file.
                        file.Attributes = System.IO.FileAttributes.Normal;

                        //2. Save the file.
                        XMLData.Save(filePath);
                    }
                }
                else
                {
                    // The returned XML replaces the file's contents entirely, under the same lock
                    // as the clearing branch.
                    XMLData.LoadXml(result["UserInfoXML"].ToString());


                    lock (XMLDataLock)
                    {
                        System.IO.FileInfo file = new System.IO.FileInfo(filePath);
                        //1. Remove the Read-Only attribute
                        file.Attributes = System.IO.FileAttributes.Normal;

                        //2. Save the file.
                        XMLData.Save(filePath);
                    }


                    XmlElement root = XMLData.DocumentElement;

                    XmlNodeList topNodeList = root.ChildNodes;

                    // Only the root's direct children are dispatched, and unknown section names
                    // are skipped.
                    foreach (XmlNode xNode in topNodeList)
                    {
                        // parse the different nodes based on name
                        if (xNode.Name == "VehicleInsurance")
                            LoadVehicleData(xNode);
                        else
                            if (xNode.Name == "HomeInsurance")
                            LoadHomeData(xNode);
                        else
                            if (xNode.Name == "Annuity")
                            LoadAnnuityData(xNode);
                        else
                            if (xNode.Name == "CollegeInsurance")
                            LoadCollegeData(xNode);
                        else
                            if (xNode.Name == "LifeInsurance")
                            LoadLifeInsuranceData(xNode);
                        else
                            if (xNode.Name == "UmbrellaInsurance")
                            LoadUmbrellaData(xNode);

                


                    }
                }


            }


        }

        /// <summary>
        /// Fetches the customer's first claim and dispatches its sections. Any exception raised
        /// inside leads to the error page, including the no-claim exception from GetInsuranceData
        /// and XML parse errors.
        /// </summary>
        private void LoadInsuranceData()
        {
            if (Request.QueryString["CustomerName"] != null)
            {
                string SP_Site = System.Configuration.ConfigurationManager.AppSettings["SharepointSiteUrl"];


                Caller = new BDCCaller();

                WebServiceEntityInstance result = null;

                try
                {
                    result = Caller.GetInsuranceData(SP_Site, "ClaimServiceInstance", "ClaimForCustomer", "GetClaimsForCustomer", Request.QueryString["CustomerName"]);

                    XmlDocument ClaimsXmlDoc = new XmlDocument();
                    // Parsing the AdapterResponse XML.
                    if (result != null)
                    {
                        // The string form of AdapterObject must be a well-formed XML document, or
                        // LoadXml throws into the catch below.
                        ClaimsXmlDoc.LoadXml(result.AdapterObject.ToString());

                        ClaimsXmlDoc.Normalize();

                        XmlElement root = ClaimsXmlDoc.DocumentElement;

                        XmlNodeList topNodeList = root.ChildNodes;

                        // ClaimsInfo supplies the date and comments, DamageSurveyEstimate the
                        // photo URLs, and ComponentDamage the estimates added to Coverage_Amount.
                        foreach (XmlNode xNode in topNodeList)
                        {
                            // parse the different nodes based on name
                            if (xNode.Name == "ClaimsInfo")
                                LoadClaimDate(xNode);
                            else
                                if (xNode.Name == "DamageSurveyEstimate")
                                LoadImages(xNode);
                            else
                                if (xNode.Name == "ComponentDamage")
                                LoadEstimate(xNode);

                        }
                    }
                }
                catch (Exception exp)
                {
                    Session.Add("ErrorMessage", exp.Message);
                    Response.Redirect("ErrorPage.aspx");
                }
            }
        }

        /// <summary>
        /// Any parse failure, including null or empty input, yields 0.0, so callers cannot tell a
        /// bad value from a real zero. Parsing follows the current culture's number format.
        /// </summary>
        private double StringToDoubleParser(string StringToBeParsed)
        {
            try
            {
                return double.Parse(StringToBeParsed);
            }
            catch
            {
                return 0.0;
            }
        }
    }
}
