namespace ACORD_TXLife {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("LineOfBusiness", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    public class OLI_LU_LINEBUS {
        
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
	
        public static OLI_LU_LINEBUS BU_LIFE = new OLI_LU_LINEBUS(1, "Life");
	
        private OLI_LU_LINEBUS() : this(0, TXLifeConstants.UNKNOWN_VALUE) {}
	
        private OLI_LU_LINEBUS(int tc, string desc) {
            this.tc = tc.ToString();
            this.Value = desc;
        }
    }
}
