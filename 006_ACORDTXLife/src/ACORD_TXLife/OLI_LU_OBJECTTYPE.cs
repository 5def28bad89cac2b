namespace ACORD_TXLife {
    using System;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("ObjectType", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    public class OLI_LU_OBJECTTYPE {
        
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

        public static OLI_LU_OBJECTTYPE OBJ_TYPE_HOLDING = new OLI_LU_OBJECTTYPE(4, "Holding");
	
        public static OLI_LU_OBJECTTYPE OBJ_TYPE_PARTY = new OLI_LU_OBJECTTYPE(6, "Party");

        private OLI_LU_OBJECTTYPE() : this(0, TXLifeConstants.UNKNOWN_VALUE) {}
	
        private OLI_LU_OBJECTTYPE(int tc, string desc) {
            this.tc = tc.ToString();
            this.Value = desc;
        }
    }
}
