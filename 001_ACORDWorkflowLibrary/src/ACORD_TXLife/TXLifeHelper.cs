using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using ACORD_TXLife;

using Microsoft.SharePoint;

namespace ACORD_TXLife
{
    /// <summary>
    /// Code Lists and Values
    /// </summary>
    #region Code Lists and Values

    [GeneratedCode("wsdl", "2.0.50727.42")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class OLI_LU_PARTY
    {

        private string tcField;

        private string valueField;

        [XmlAttribute(DataType = "nonNegativeInteger")]
        public string tc
        {
            get
            {
                return this.tcField;
            }
            set
            {
                this.tcField = value;
            }
        }

        [XmlText()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        private OLI_LU_PARTY() :
                this(0, TXLifeConstants.UNKNOWN_VALUE)
        {
        }

        private OLI_LU_PARTY(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc;
        }


        public static OLI_LU_PARTY PARTY_TYPE_PERSON = new OLI_LU_PARTY(1, "Person");
        public static OLI_LU_PARTY PARTY_TYPE_ORGANIZATION = new OLI_LU_PARTY(2, "Organization");
    }


    /**
     * Request categories
     */
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class OLI_LU_REQCAT
    {

        private string tcField;

        private string valueField;

        [XmlAttribute(DataType = "nonNegativeInteger")]
        public string tc
        {
            get
            {
                return this.tcField;
            }
            set
            {
                this.tcField = value;
            }
        }

        [XmlText()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        private OLI_LU_REQCAT() :
                this(0, TXLifeConstants.UNKNOWN_VALUE)
        {
        }

        private OLI_LU_REQCAT(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc;
        }


        public static OLI_LU_REQCAT REQ_CAT_PARAMED = new OLI_LU_REQCAT(1, "Paramedical Services (including Tele-interviews)");
        public static OLI_LU_REQCAT REQ_CAT_LAB = new OLI_LU_REQCAT(2, "Lab Analysis Services");
        public static OLI_LU_REQCAT REQ_CAT_REPORT = new OLI_LU_REQCAT(3, "Report Services (collect existing information)");
        public static OLI_LU_REQCAT REQ_CAT_UNDEREVAL = new OLI_LU_REQCAT(4, "Perform Outsourced Underwriting Evaluation");
        public static OLI_LU_REQCAT REQ_CAT_ADMIN = new OLI_LU_REQCAT(5, "Administrative Requirement Services");
        public static OLI_LU_REQCAT REQ_CAT_DATACOLL = new OLI_LU_REQCAT(6, "Data Collection Services");
        public static OLI_LU_REQCAT REQ_CAT_CASEREQDET = new OLI_LU_REQCAT(7, "Case Management Services");
    }

    /**
     * Available states
     */
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class OLI_LU_STATE
    {

        private string tcField;

        private string valueField;

        [XmlAttribute(DataType = "nonNegativeInteger")]
        public string tc
        {
            get
            {
                return this.tcField;
            }
            set
            {
                this.tcField = value;
            }
        }

        [XmlText()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        private OLI_LU_STATE() :
                this(0, TXLifeConstants.UNKNOWN_VALUE, null)
        {
        }

        private OLI_LU_STATE(int tc, string shortName, string longName)
        {
            this.tc = tc.ToString();
            this.Value = shortName.Trim();

            if (!allValues.ContainsKey(shortName))
            {
                allValues.Add(shortName, this);
            }

            if (!shortNameValues.ContainsKey(shortName))
            {
                shortNameValues.Add(shortName, this);
            }

            if (longName != null)
            {
                if (!allValues.ContainsKey(longName))
                {
                    allValues.Add(longName, this);
                }
            }

        }

        private static System.Collections.Hashtable allValues = new System.Collections.Hashtable();
        private static System.Collections.Hashtable shortNameValues = new System.Collections.Hashtable();

        public static OLI_LU_STATE LookupValueByName(string value)
        {
            if (allValues.ContainsKey(value))
            {
                return (OLI_LU_STATE)allValues[value];
            }
            else
            {
                Console.WriteLine("OLI_LU_STATE value '" + value + "' not found");
                return LookupValueByName(TXLifeConstants.UNKNOWN_VALUE);
            }
        }

        public static OLI_LU_STATE LookupValueByShortName(string value)
        {
            if (shortNameValues.ContainsKey(value))
            {
                return (OLI_LU_STATE)allValues[value];
            }
            else
            {
                Console.WriteLine("OLI_LU_STATE value '" + value + "' not found");
                return LookupValueByName(TXLifeConstants.UNKNOWN_VALUE);
            }
        }


        public static OLI_LU_STATE STATE_FL = new OLI_LU_STATE(12, "FL", "Florida");
        public static OLI_LU_STATE STATE_WA = new OLI_LU_STATE(56, "WA", "Washington");

        public static OLI_LU_STATE STATE_UNKNWON = new OLI_LU_STATE(0, "??", TXLifeConstants.UNKNOWN_VALUE);

    }

    /**
     * Nationalities 
     */
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class OLI_LU_NATION
    {

        private string tcField;

        private string valueField;

        [XmlAttribute(DataType = "nonNegativeInteger")]
        public string tc
        {
            get
            {
                return this.tcField;
            }
            set
            {
                this.tcField = value;
            }
        }

        [XmlText()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        private OLI_LU_NATION() :
                this(0, TXLifeConstants.UNKNOWN_VALUE)
        {
        }

        private OLI_LU_NATION(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc;
        }

        public static OLI_LU_NATION NATION_US = new OLI_LU_NATION(1, "United States of America");
    }

    /**
     * Preferred Communications 
     */
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class OLI_LU_PREFCOMM
    {

        private string tcField;

        private string valueField;

        [XmlAttribute(DataType = "nonNegativeInteger")]
        public string tc
        {
            get
            {
                return this.tcField;
            }
            set
            {
                this.tcField = value;
            }
        }

        [XmlText()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        private OLI_LU_PREFCOMM() :
                this(0, TXLifeConstants.UNKNOWN_VALUE)
        {
        }

        private OLI_LU_PREFCOMM(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc;
        }


        public static OLI_LU_PREFCOMM PREFERRED_COMM_PHONE = new OLI_LU_PREFCOMM(2, "Phone");
    }

    /**
     * Currencies
     */
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class OLI_LU_CURRENCYTYPE
    {

        private string tcField;

        private string valueField;

        [XmlAttribute(DataType = "nonNegativeInteger")]
        public string tc
        {
            get
            {
                return this.tcField;
            }
            set
            {
                this.tcField = value;
            }
        }

        [XmlText()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }
    #endregion

    #region Classes

    /**
     * An organization
     */
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class Organization_Type
    {

        private string abbrNameField;

        private string idField;

        /// <remarks/>
        public string AbbrName
        {
            get
            {
                return this.abbrNameField;
            }
            set
            {
                this.abbrNameField = value;
            }
        }

        [XmlAttribute(DataType = "ID")]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
    }

    [GeneratedCode("wsdl", "2.0.50727.42")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class PreferredReqFulfiller_Type
    {

        private OLI_LU_REQCODE reqCodeField;

        private string aCORDVendorCodeField;

        private string idField;

        private string fulfillerPartyIDField;

        /// <remarks/>
        public OLI_LU_REQCODE ReqCode
        {
            get
            {
                return this.reqCodeField;
            }
            set
            {
                this.reqCodeField = value;
            }
        }

        /// <remarks/>
        public string ACORDVendorCode
        {
            get
            {
                return this.aCORDVendorCodeField;
            }
            set
            {
                this.aCORDVendorCodeField = value;
            }
        }

        [XmlAttribute(DataType = "ID")]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [XmlAttribute(DataType = "IDREF")]
        public string FulfillerPartyID
        {
            get
            {
                return this.fulfillerPartyIDField;
            }
            set
            {
                this.fulfillerPartyIDField = value;
            }
        }
    }

    [GeneratedCode("wsdl", "2.0.50727.42")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class PERSISTKEY
    {

        private PERSISTKEYPersist persistField;

        private bool persistFieldSpecified;

        private string systemCodeField;

        private string vendorCodeField;

        private string valueField;

        [XmlAttribute()]
        public PERSISTKEYPersist Persist
        {
            get
            {
                return this.persistField;
            }
            set
            {
                this.persistField = value;
            }
        }

        [XmlIgnore()]
        public bool PersistSpecified
        {
            get
            {
                return this.persistFieldSpecified;
            }
            set
            {
                this.persistFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string SystemCode
        {
            get
            {
                return this.systemCodeField;
            }
            set
            {
                this.systemCodeField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string VendorCode
        {
            get
            {
                return this.vendorCodeField;
            }
            set
            {
                this.vendorCodeField = value;
            }
        }

        /// <remarks/>
        [XmlText()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /**
     * Requirement codes
     */
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class OLI_LU_REQCODE
    {

        private string tcField;

        private string valueField;

        [XmlAttribute(DataType = "nonNegativeInteger")]
        public string tc
        {
            get
            {
                return this.tcField;
            }
            set
            {
                this.tcField = value;
            }
        }

        [XmlText()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        private OLI_LU_REQCODE() :
                this(0, TXLifeConstants.UNKNOWN_VALUE)
        {
        }

        private OLI_LU_REQCODE(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc;
        }


        public static OLI_LU_REQCODE REQ_CODE_MED_MD = new OLI_LU_REQCODE(7, "Perform Examination By MD");
        public static OLI_LU_REQCODE REQ_CODE_MED_SPECIALIST = new OLI_LU_REQCODE(8, "Perform Examination By Specialist");
        public static OLI_LU_REQCODE REQ_CODE_MED_PARAMED = new OLI_LU_REQCODE(10, "Perform Examination By Paramed");
        public static OLI_LU_REQCODE REQ_CODE_REP_APS = new OLI_LU_REQCODE(11, "Obtain Attending Physician Statement");
        public static OLI_LU_REQCODE REQ_CODE_REP_MIB = new OLI_LU_REQCODE(21, "MIB Check");

        public static OLI_LU_REQCODE REQ_CODE_REP_CREDIT = new OLI_LU_REQCODE(334, "Financial / Credit Check");
    }

    /**
     * Request status codes
     */
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class OLI_LU_REQSTAT
    {

        private string tcField;

        private string valueField;

        [XmlAttribute(DataType = "nonNegativeInteger")]
        public string tc
        {
            get
            {
                return this.tcField;
            }
            set
            {
                this.tcField = value;
            }
        }

        [XmlText()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        private OLI_LU_REQSTAT() :
                this(0, TXLifeConstants.UNKNOWN_VALUE)
        {
        }

        private OLI_LU_REQSTAT(int tcCode, string desc)
        {
            string tcStr = tcCode.ToString();

            this.tc = tcStr;
            this.Value = desc;

            if (!allValues.ContainsKey(tcStr))
            {
                allValues.Add(tcStr, this);
            }

        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (this.GetType().Equals(obj.GetType()))
            {
                return tc == ((OLI_LU_REQSTAT)obj).tc;
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return Int32.Parse(tc);
        }

        public override string ToString()
        {
            return "ReqStatus[ tc=" + tc + " desc=" + Value + " ]";
        }

        public static OLI_LU_REQSTAT LookupValue(int value)
        {
            string tcStr = value.ToString();

            if (allValues.ContainsKey(tcStr))
            {
                return (OLI_LU_REQSTAT)allValues[tcStr];
            }
            else
            {
                Console.WriteLine("OLI_LU_REQSTAT value '" + tcStr + "' not found");
                return LookupValue(0);
            }
        }

        private static readonly System.Collections.Hashtable allValues = new System.Collections.Hashtable();

        /**
         * Description from OLI_LU_REQSTAT.xsd
         */
        public static OLI_LU_REQSTAT REQ_STATUS_PENDING = new OLI_LU_REQSTAT(1, "Pending");
        public static OLI_LU_REQSTAT REQ_STATUS_SUBMITTED = new OLI_LU_REQSTAT(2, "Submitted");

        public static OLI_LU_REQSTAT REQ_STATUS_COMPLETED = new OLI_LU_REQSTAT(11, "Completed");
        public static OLI_LU_REQSTAT REQ_STATUS_EVALUATED = new OLI_LU_REQSTAT(21, "Evaluated");
        public static OLI_LU_REQSTAT REQ_STATUS_ACKNOWLEDGED = new OLI_LU_REQSTAT(19, "Acknowledged");
        public static OLI_LU_REQSTAT REQ_STATUS_OUTSTANDING = new OLI_LU_REQSTAT(4, "Outstanding");
        public static OLI_LU_REQSTAT REQ_STATUS_PUBLISHED = new OLI_LU_REQSTAT(20, "Published");
        public static OLI_LU_REQSTAT REQ_STATUS_RECEIVED = new OLI_LU_REQSTAT(7, "Received");
        public static OLI_LU_REQSTAT REQ_STATUS_COMPLETED_WITH_WARNINGS = new OLI_LU_REQSTAT(13, "Completed with warnings");
        public static OLI_LU_REQSTAT REQ_STATUS_UNABLE_TO_EVALUATE = new OLI_LU_REQSTAT(10, "Unable to evaluate");
        public static OLI_LU_REQSTAT REQ_STATUS_ERROR = new OLI_LU_REQSTAT(12, "Error");
        public static OLI_LU_REQSTAT REQ_STATUS_ACCEPTED = new OLI_LU_REQSTAT(16, "Accepted");

        public static OLI_LU_REQSTAT REQ_STATUS_SENT_MD_REQUEST = new OLI_LU_REQSTAT(96, "Sent facility/MD request");

        public static OLI_LU_REQSTAT REQ_STATUS_AWAITING_PROCESSING = new OLI_LU_REQSTAT(23, "Awaiting Facility Processing");
        public static OLI_LU_REQSTAT REQ_STATUS_ASSIGNED = new OLI_LU_REQSTAT(14, "Assigned");
        public static OLI_LU_REQSTAT REQ_STATUS_PARAMED_APPT_SCHEDULED = new OLI_LU_REQSTAT(69, "Paramed appointment scheduled");
        public static OLI_LU_REQSTAT REQ_STATUS_COMPLETE = new OLI_LU_REQSTAT(185, "Completion of order");
        public static OLI_LU_REQSTAT REQ_STATUS_UNKNOWN = new OLI_LU_REQSTAT(0, TXLifeConstants.UNKNOWN_VALUE);

    }
    #endregion

}
