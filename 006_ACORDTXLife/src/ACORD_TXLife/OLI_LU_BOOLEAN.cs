namespace ACORD_TXLife {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("AttachmentInd", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    public class OLI_LU_BOOLEAN {
        
        private OLI_LU_BOOLEAN_TC tcField;
        
        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public OLI_LU_BOOLEAN_TC tc {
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
	
        public static OLI_LU_BOOLEAN ACORD_BOOLEAN_TRUE = new OLI_LU_BOOLEAN(true);
	
        public static OLI_LU_BOOLEAN ACORD_BOOLEAN_FALSE = new OLI_LU_BOOLEAN(false);
	
        private OLI_LU_BOOLEAN() : this(false) {}
	
        private OLI_LU_BOOLEAN(bool b) {
            if (b) {
                this.tc = OLI_LU_BOOLEAN_TC.Item1;
                this.Value = "Yes";
            }
            else {
                this.tc = OLI_LU_BOOLEAN_TC.Item0;
                this.Value = "No";
            }
        }
    }
}
