namespace ACORD_TXLife {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Collections;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("AddressStateTC", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    public class OLI_LU_STATE {
        
        private string tcField;
        
        private string valueField;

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
	
        private static Hashtable allValues = new Hashtable();
	
        private static Hashtable shortNameValues = new Hashtable();
	
        public static OLI_LU_STATE STATE_FL = new OLI_LU_STATE(12, "FL", "Florida");
        public static OLI_LU_STATE STATE_WA = new OLI_LU_STATE(56, "WA", "Washington");
        public static OLI_LU_STATE STATE_UNKNWON = new OLI_LU_STATE(0, "??", TXLifeConstants.UNKNOWN_VALUE);
	
        private OLI_LU_STATE() : this(0, TXLifeConstants.UNKNOWN_VALUE, null) {}
	
        private OLI_LU_STATE(int tc, string shortName, string longName) {
            this.tc = tc.ToString();
            this.Value = shortName.Trim();
            if ( !allValues.ContainsKey(shortName)) {
                allValues.Add(shortName, this);
            }
            if ( !shortNameValues.ContainsKey(shortName)) {
                shortNameValues.Add(shortName, this);
            }
            if (longName != null) {
                if ( !allValues.ContainsKey(longName))
                    allValues.Add(longName, this);
            }
        }
	
        public static OLI_LU_STATE LookupValueByName(string value) {
            if (allValues.ContainsKey(value) ) {
                return (OLI_LU_STATE) allValues[value];
            }
            else {
                Console.WriteLine("OLI_LU_STATE value '" + value + "' not found");
                return LookupValueByName(TXLifeConstants.UNKNOWN_VALUE);
            }
        }
	
        public static OLI_LU_STATE LookupValueByShortName(string value) {
            if (shortNameValues.ContainsKey(value) ) {
                return (OLI_LU_STATE) allValues[value];
            }
            else {
                Console.WriteLine("OLI_LU_STATE value '" + value + "' not found");
                return LookupValueByName(TXLifeConstants.UNKNOWN_VALUE);
            }
        }
    }
}
