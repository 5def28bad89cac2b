/*
 * A singleton that supplies the list of insurance claims. With enableWebService false as
 * initialized, GetClaims takes the FakeClaims branch. That getter builds a new list on every
 * access. The first claim comes from input elements on the host HTML page when Policy_Date has a
 * value, and from fixed values otherwise. A second fixed claim is always appended, so the list
 * holds two claims.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;

using Mellelix.Silverlight.Ixrelix.Insurance.Models;

namespace Mellelix.Silverlight.Ixrelix.Insurance.DataAccess
{
    public partial class ClaimManager
    {
        private List<Claim> listOfFakeClaims = null; 
        private List<Claim> listOfWSClaims = null;
        private readonly bool enableWebService = false;

        private ClaimManager()
        {
            
        }

        /// <summary>
        /// The instance is created on the first call and the same one is returned afterwards. The
        /// private constructor prevents any other construction.
        /// </summary>
        public static ClaimManager GetInstance()
        {
            if (instance == null)
                instance = new ClaimManager();

            return instance;
        }

        public List<Claim> GetClaims()
        {
            if (enableWebService)
            {
                return WSClaims;
            }
            else
            {
                return FakeClaims;
            }
        }

        #region Get Fake Data
        private List<Claim> FakeClaims
        {
            get 
            {
                ScriptableObject doc;

                // This lookup has no try/catch, unlike the helpers below, so a page without a
                // Policy_Date element makes the getter throw.
                doc = (ScriptableObject)HtmlPage.Document.GetElementByID("Policy_Date");
                if (!string.IsNullOrEmpty(doc.GetProperty<string>("value")))
                { 
                   listOfFakeClaims = new List<Claim>();
                
                   doc = (ScriptableObject)HtmlPage.Document.GetElementByID("Policy_Date");
                   // DateTime.Parse throws FormatException if the page value is not a date. The
                   // coverage amount falls back to 0, and the text and photo values fall back to
                   // GetXmlData's fixed path.
                   listOfFakeClaims.Add(new Claim(1, DateTime.Parse(doc.GetProperty<string>("value")), GetCoverageamt("Coverage_Amount"),
                       GetXmlData("Comments"),
                           new string[] { 
                           GetXmlData("PhotoUrl_1"),
                           GetXmlData("PhotoUrl_2")}));
                }
                else
                {
                    listOfFakeClaims = new List<Claim>();
                    listOfFakeClaims.Add(new Claim(1, DateTime.Parse("2007/04/15"), 1200.00, "Minor Accident. Damaged fender in two car collision.",
                        new string[] { 
                            "./Assets/ClaimPhotos/ist2_1904159_fender_bender_the_crash.jpg", 
                            "./Assets/ClaimPhotos/ist2_1904226_fender_bender_2.jpg",
                            "./Assets/ClaimPhotos/ist2_1904385_fender_bender_4.jpg",
                            "./Assets/ClaimPhotos/ist2_1904538_fender_bender_5.jpg"}));
                }

                // This claim is added in both branches, which is why the list always ends with it.
                listOfFakeClaims.Add(new Claim(2, DateTime.Parse("2007/06/06"), 4500.00, "Tree fell on roof. Minor roof damage.",
               new string[] { 
                        "./Assets/ClaimPhotos/ist2_2522144_accident.jpg", 
                        "./Assets/ClaimPhotos/ist2_2707282_accident_ii.jpg"}));

                return listOfFakeClaims;
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Any failure, whether a missing element, an empty value or text that is not a number,
        /// returns 0. For example, "abc" gives 0.
        /// </summary>
        private double GetCoverageamt(string PremiumVariableContainerID)
        {
            try
            {
                return Double.Parse(((ScriptableObject)HtmlPage.Document.GetElementByID(PremiumVariableContainerID)).GetProperty<string>("value"));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// The same fixed image path is returned for any node that cannot be read, including
        /// Comments.
        /// </summary>
        private string GetXmlData(string strNodeName)
        {
            try
            {
                    return ((ScriptableObject)HtmlPage.Document.GetElementByID(strNodeName)).GetProperty<string>("value");
            }
            catch
            {
                return "http://localhost/ClaimsProcessingWebservice/Images/43426lamb1.jpg";
            }
        }
        #endregion

        #region Data Members

        private static ClaimManager instance = null;

        #endregion
    }
}
