namespace ACORD_TXLife
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("ReqCategory", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class OLI_LU_REQCAT
    {
        
        private string tcField;
        
        private string valueField;

        public static OLI_LU_REQCAT REQ_CAT_PARAMED = new OLI_LU_REQCAT(1, "Paramedical Services (including Tele-interviews)");
        public static OLI_LU_REQCAT REQ_CAT_LAB     = new OLI_LU_REQCAT(2, "Lab Analysis Services");
        public static OLI_LU_REQCAT REQ_CAT_REPORT  = new OLI_LU_REQCAT(3, "Report Services (collect existing information)");

        public static OLI_LU_REQCAT REQ_CAT_UNDEREVAL      = new OLI_LU_REQCAT(4, "Perform Outsourced Underwriting Evaluation");
        public static OLI_LU_REQCAT REQ_CAT_ADMIN          = new OLI_LU_REQCAT(5, "Administrative Requirement Services");
        public static OLI_LU_REQCAT REQ_CAT_DATACOLL       = new OLI_LU_REQCAT(6, "Data Collection Services");
        public static OLI_LU_REQCAT REQ_CAT_CASEREQDET     = new OLI_LU_REQCAT(7, "Case Management Services");

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string tc {
            get {
                return this.tcField;
            }
            set {
                this.tcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        private OLI_LU_REQCAT() :
            this(0, TXLifeConstants.UNKNOWN_VALUE)
        {}

        private OLI_LU_REQCAT(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc;
        }

    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("ReqCode", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class OLI_LU_REQCODE
    {

        private string tcField;

        private string valueField;

        public static OLI_LU_REQCODE REQ_CODE_MED_MD                  = new OLI_LU_REQCODE(7,   "Perform Examination By MD");
        public static OLI_LU_REQCODE REQ_CODE_MED_SPECIALIST          = new OLI_LU_REQCODE(8,   "Perform Examination By Specialist");
        public static OLI_LU_REQCODE REQ_CODE_MED_PARAMED             = new OLI_LU_REQCODE(10,  "Perform Examination By Paramed");
        
        public static OLI_LU_REQCODE REQ_CODE_REP_APS                 = new OLI_LU_REQCODE(11,  "Obtain Attending Physician Statement");
        public static OLI_LU_REQCODE REQ_CODE_REP_MIB                 = new OLI_LU_REQCODE(21,  "MIB Check");
        public static OLI_LU_REQCODE REQ_CODE_REP_CREDIT              = new OLI_LU_REQCODE(334, "Financial / Credit Check");
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string tc {
            get {
                return this.tcField;
            }
            set {
                this.tcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        private OLI_LU_REQCODE() :
            this(0, TXLifeConstants.UNKNOWN_VALUE)
        {}

        private OLI_LU_REQCODE(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc;
        }

    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("ExamStatus", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class OLI_LU_REQSTAT
    {
        private string tcField;

        private string valueField;

        private static readonly System.Collections.Hashtable allValues = new System.Collections.Hashtable();

        public static OLI_LU_REQSTAT REQ_STATUS_PENDING               = new OLI_LU_REQSTAT(1, "Pending");
        public static OLI_LU_REQSTAT REQ_STATUS_SUBMITTED             = new OLI_LU_REQSTAT(2, "Submitted");
        public static OLI_LU_REQSTAT REQ_STATUS_COMPLETED             = new OLI_LU_REQSTAT(11, "Completed");
        public static OLI_LU_REQSTAT REQ_STATUS_EVALUATED             = new OLI_LU_REQSTAT(21, "Evaluated");
        public static OLI_LU_REQSTAT REQ_STATUS_ACKNOWLEDGED          = new OLI_LU_REQSTAT(19, "Acknowledged");
        
        public static OLI_LU_REQSTAT REQ_STATUS_OUTSTANDING           = new OLI_LU_REQSTAT(4, "Outstanding");
        public static OLI_LU_REQSTAT REQ_STATUS_PUBLISHED             = new OLI_LU_REQSTAT(20, "Published");
        public static OLI_LU_REQSTAT REQ_STATUS_RECEIVED              = new OLI_LU_REQSTAT(7, "Received");
        public static OLI_LU_REQSTAT REQ_STATUS_COMPLETED_WITH_WARNINGS = new OLI_LU_REQSTAT(13, "Completed with warnings");
        public static OLI_LU_REQSTAT REQ_STATUS_UNABLE_TO_EVALUATE    = new OLI_LU_REQSTAT(10, "Unable to evaluate");
        public static OLI_LU_REQSTAT REQ_STATUS_ERROR                 = new OLI_LU_REQSTAT(12, "Error");
        public static OLI_LU_REQSTAT REQ_STATUS_ACCEPTED              = new OLI_LU_REQSTAT(16, "Accepted");

        public static OLI_LU_REQSTAT REQ_STATUS_SENT_MD_REQUEST       = new OLI_LU_REQSTAT(96, "Sent facility/MD request");
        public static OLI_LU_REQSTAT REQ_STATUS_AWAITING_PROCESSING   = new OLI_LU_REQSTAT(23, "Awaiting Facility Processing");
        public static OLI_LU_REQSTAT REQ_STATUS_ASSIGNED              = new OLI_LU_REQSTAT(14, "Assigned");

        public static OLI_LU_REQSTAT REQ_STATUS_PARAMED_APPT_SCHEDULED = new OLI_LU_REQSTAT(69, "Paramed appointment scheduled");
        public static OLI_LU_REQSTAT REQ_STATUS_COMPLETE              = new OLI_LU_REQSTAT(185,"Completion of order");

        public static OLI_LU_REQSTAT REQ_STATUS_UNKNOWN               = new OLI_LU_REQSTAT(0, TXLifeConstants.UNKNOWN_VALUE);

        private OLI_LU_REQSTAT() :
            this(0, TXLifeConstants.UNKNOWN_VALUE)
        {}

        private OLI_LU_REQSTAT(int tcCode, string desc)
        {
            string tcValue = tcCode.ToString();
            this.tc = tcValue;
            this.Value = desc;
            if (!allValues.ContainsKey(tcValue))
            {
                allValues.Add(tcValue, this);
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (this.GetType().Equals(obj.GetType()))
                return this.tc == ((OLI_LU_REQSTAT)obj).tc;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return int.Parse(this.tc);
        }

        public override string ToString()
        {
          return "ReqStatus[ tc=" + this.tc + " desc=" + this.Value + " ]"; 
        }

        public static OLI_LU_REQSTAT LookupValue(int value)
        {
            string tValue = value.ToString();
            if (allValues.ContainsKey(tValue))
                return (OLI_LU_REQSTAT)allValues[tValue];

            System.Console.WriteLine("OLI_LU_REQSTAT value '" + tValue + "' not found");
            return LookupValue(0);
        }
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string tc {
            get {
                return this.tcField;
            }
            set {
                this.tcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("HoldingTypeCode", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class OLI_LU_HOLDTYPE
    {

        private string tcField;

        private string valueField;

        public static OLI_LU_HOLDTYPE HOLDING_TYPE_POLICY = new OLI_LU_HOLDTYPE(2, "Policy");
       
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string tc {
            get {
                return this.tcField;
            }
            set {
                this.tcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        private OLI_LU_HOLDTYPE() :
            this(0, TXLifeConstants.UNKNOWN_VALUE)
        {}

        private OLI_LU_HOLDTYPE(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc;
        }

    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("HoldingStatus", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class OLI_LU_HOLDSTAT
    {
        private string tcField;

        private string valueField;

        public static OLI_LU_HOLDSTAT HOLDING_STATUS_PROPOSED = new OLI_LU_HOLDSTAT(3, "Proposed");

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string tc {
            get {
                return this.tcField;
            }
            set {
                this.tcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        private OLI_LU_HOLDSTAT() :
            this(0, TXLifeConstants.UNKNOWN_VALUE)
        {}

        private OLI_LU_HOLDSTAT(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc;
        }

    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("PhoneTypeCode", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class OLI_LU_PHONETYPE
    {
        private string tcField;

        private string valueField;

        public static OLI_LU_PHONETYPE PHONETYPE_BUSINESS = new OLI_LU_PHONETYPE(2, "Business");
        public static OLI_LU_PHONETYPE PHONETYPE_HOME = new OLI_LU_PHONETYPE(1, "Home");
        public static OLI_LU_PHONETYPE PHONETYPE_UNKNOWN = new OLI_LU_PHONETYPE(0, TXLifeConstants.UNKNOWN_VALUE);

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string tc {
            get {
                return this.tcField;
            }
            set {
                this.tcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        private OLI_LU_PHONETYPE() :
            this(0, TXLifeConstants.UNKNOWN_VALUE)
        {}

        private OLI_LU_PHONETYPE(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc;
        }

    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("PolicyProductTypeCode", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class OLI_LU_POLPROD
    {
        private string tcField;

        private string valueField;

        private static System.Collections.Hashtable allValues = new System.Collections.Hashtable();

        public static OLI_LU_POLPROD POLICY_PRODUCT_TERM = new OLI_LU_POLPROD(2, "Term");
        public static OLI_LU_POLPROD POLICY_PRODUCT_TERM_LIFE = new OLI_LU_POLPROD(4, "Term Life");

        public static OLI_LU_POLPROD POLICY_PRODUCT_UNKNWON =  new OLI_LU_POLPROD(0, TXLifeConstants.UNKNOWN_VALUE);

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string tc {
            get {
                return this.tcField;
            }
            set {
                this.tcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        private OLI_LU_POLPROD() :
            this(0, TXLifeConstants.UNKNOWN_VALUE)
        {}

        private OLI_LU_POLPROD(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc.Trim();
            if (!allValues.ContainsKey(desc))
            {
                allValues.Add(Value, this);
            }
        }

        public static OLI_LU_POLPROD LookupValueByName(string value)
        {
            string tValue = value.Trim();
            if (allValues.ContainsKey(tValue))
                return (OLI_LU_POLPROD)allValues[tValue];

            System.Console.WriteLine("OLI_LU_POLPROD value '" + value + "' not found");
            return LookupValueByName(TXLifeConstants.UNKNOWN_VALUE);
       }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("QualPlanType", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class OLI_LU_QUALPLAN
    {
        private string tcField;

        private string valueField;

        public static OLI_LU_QUALPLAN QUALPLAN_OTHER = new OLI_LU_QUALPLAN(System.Int32.MaxValue, "Other");

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string tc {
            get {
                return this.tcField;
            }
            set {
                this.tcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        private OLI_LU_QUALPLAN() :
            this(0, TXLifeConstants.UNKNOWN_VALUE)
        {}

        private OLI_LU_QUALPLAN(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc;
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("IndicatorCode", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class OLI_LU_COVINDCODE
    {

        private string tcField;

        private string valueField;

        public static OLI_LU_COVINDCODE COVINDCODE_BASE = new OLI_LU_COVINDCODE(1, "Base");

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string tc {
            get {
                return this.tcField;
            }
            set {
                this.tcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        private OLI_LU_COVINDCODE() :
            this(0, TXLifeConstants.UNKNOWN_VALUE)
        {}

        private OLI_LU_COVINDCODE(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc;
        }

    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("DeathBenefitOptType", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class OLI_LU_DTHBENETYPE
    {

        private string tcField;

        private string valueField;

        public static OLI_LU_DTHBENETYPE DEATH_BENEFIT_TYPE_OTHER = new OLI_LU_DTHBENETYPE(System.Int32.MaxValue, "Other");

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string tc {
            get {
                return this.tcField;
            }
            set {
                this.tcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        private OLI_LU_DTHBENETYPE() :
            this(0, TXLifeConstants.UNKNOWN_VALUE)
        {}

        private OLI_LU_DTHBENETYPE(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc;
        }

    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("LifeParticipantRoleCode", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class OLI_LU_PARTICROLE
    {

        private string tcField;

        private string valueField;

        public static OLI_LU_PARTICROLE PARTICIPANT_ROLE_PRIMARY_INSURED = new OLI_LU_PARTICROLE(1, "Primary Insured");

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string tc {
            get {
                return this.tcField;
            }
            set {
                this.tcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        private OLI_LU_PARTICROLE() :
            this(0, TXLifeConstants.UNKNOWN_VALUE)
        {}

        private OLI_LU_PARTICROLE(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc;
        }

    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("SmokerStat", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class OLI_LU_SMOKERSTAT
    {
        private string tcField;

        private string valueField;

        private static System.Collections.Hashtable allValues = new System.Collections.Hashtable();
        private static System.Collections.Hashtable allCodes  = new System.Collections.Hashtable();

        public static OLI_LU_SMOKERSTAT SMOKER_STATUS_NEVER_USED = new OLI_LU_SMOKERSTAT(1, "Never used tobacco in any form");
        public static OLI_LU_SMOKERSTAT SMOKER_STATUS_PREVIOUS_USER = new OLI_LU_SMOKERSTAT(2, "Previous smoker, no longer using");
        public static OLI_LU_SMOKERSTAT SMOKER_STATUS_CURRENT = new OLI_LU_SMOKERSTAT(3, "Current smoker");

        public static OLI_LU_SMOKERSTAT SMOKER_STATUS_UNKNOWN         = new OLI_LU_SMOKERSTAT(0, TXLifeConstants.UNKNOWN_VALUE);
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string tc {
            get {
                return this.tcField;
            }
            set {
                this.tcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        private OLI_LU_SMOKERSTAT() :
            this(0, TXLifeConstants.UNKNOWN_VALUE)
        {}

        private OLI_LU_SMOKERSTAT(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc;
            if (!allValues.ContainsKey(desc))
            {
                allValues.Add(desc, this);
            }
            if (!allCodes.ContainsKey(tc))
            {
                allCodes.Add(tc, this);
            }
        }

        public static OLI_LU_SMOKERSTAT LookupValueByCode(int tc)
        {
            if (allCodes.ContainsKey(tc))
                return (OLI_LU_SMOKERSTAT)allCodes[tc];

            System.Console.WriteLine("OLI_LU_SMOKERSTAT tc=" + tc + " not found");
            return LookupValueByName(TXLifeConstants.UNKNOWN_VALUE);
        }

        public static OLI_LU_SMOKERSTAT LookupValueByName(string value)
        {
            if (allValues.ContainsKey(value))
                return (OLI_LU_SMOKERSTAT)allValues[value];

            System.Console.WriteLine("OLI_LU_SMOKERSTAT value '" + value + "' not found");
            return LookupValueByName(TXLifeConstants.UNKNOWN_VALUE);
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("UnderwritingClass", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class OLI_LU_UNWRITECLASS
    {

        private string tcField;

        private string valueField;

        public static OLI_LU_UNWRITECLASS UNDERWRITING_CLASS_PREFERRED_RISK = new OLI_LU_UNWRITECLASS(2, "Preferred risk");

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string tc {
            get {
                return this.tcField;
            }
            set {
                this.tcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        private OLI_LU_UNWRITECLASS() :
            this(0, TXLifeConstants.UNKNOWN_VALUE)
        {}

        private OLI_LU_UNWRITECLASS(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc;
        }

    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("PrefComm", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class OLI_LU_PREFCOMM
    {

        private string tcField;

        private string valueField;

        public static OLI_LU_PREFCOMM PREFERRED_COMM_PHONE = new OLI_LU_PREFCOMM(2, "Phone");

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string tc {
            get {
                return this.tcField;
            }
            set {
                this.tcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        private OLI_LU_PREFCOMM() :
            this(0, TXLifeConstants.UNKNOWN_VALUE)
        {}

        private OLI_LU_PREFCOMM(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc;
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("MarStat", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class OLI_LU_MARSTAT
    {

        private string tcField;

        private string valueField;

        public static OLI_LU_MARSTAT MARRIED = new OLI_LU_MARSTAT(1, "Married");

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string tc {
            get {
                return this.tcField;
            }
            set {
                this.tcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        private OLI_LU_MARSTAT() :
            this(0, TXLifeConstants.UNKNOWN_VALUE)
        {}

        private OLI_LU_MARSTAT(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc;
        }

    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("Gender", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class OLI_LU_GENDER
    {

        private string tcField;

        private string valueField;

        public static OLI_LU_GENDER MALE = new OLI_LU_GENDER(1, "Male");
        public static OLI_LU_GENDER FEMALE = new OLI_LU_GENDER(2, "Female");

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string tc {
            get {
                return this.tcField;
            }
            set {
                this.tcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        private OLI_LU_GENDER() :
            this(0, TXLifeConstants.UNKNOWN_VALUE)
        {}

        private OLI_LU_GENDER(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc;
        }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("BirthCountry", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class OLI_LU_NATION
    {

        private string tcField;

        private string valueField;

        public static OLI_LU_NATION NATION_US = new OLI_LU_NATION(1, "United States of America");
 
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string tc {
            get {
                return this.tcField;
            }
            set {
                this.tcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        private OLI_LU_NATION() :
            this(0, TXLifeConstants.UNKNOWN_VALUE)
        {}

        private OLI_LU_NATION(int tc, string desc)
        {
            this.tc = tc.ToString();
            this.Value = desc;
        }
    }

}
