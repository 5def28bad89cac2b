namespace ACORD_TXLife {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("PartyTypeCode", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    public class OLI_LU_PARTY {
        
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
	
        public static OLI_LU_PARTY PARTY_TYPE_PERSON = new OLI_LU_PARTY(1, "Person");
	
        public static OLI_LU_PARTY PARTY_TYPE_ORGANIZATION = new OLI_LU_PARTY(2, "Organization");
	
        private OLI_LU_PARTY() : this(0, TXLifeConstants.UNKNOWN_VALUE) {}
	
        private OLI_LU_PARTY(int tc, string desc) {
            this.tc = tc.ToString();
            this.Value = desc;
        }
    }
}
