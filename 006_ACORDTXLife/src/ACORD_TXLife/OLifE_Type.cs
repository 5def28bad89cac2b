namespace ACORD_TXLife {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("OLifE", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    public class OLifE_Type : System.ICloneable {
        
        private SourceInfo_Type sourceInfoField;
        
        private OLI_LU_LANGUAGES currentLanguageField;
        
        private object[] itemsField;
        
        private string versionField;
	
	
        #region ICloneable Members
	
        public object Clone() {
            object clone1 = this.MemberwiseClone();
            return clone1;
        }
    
        #endregion

        public SourceInfo_Type SourceInfo {
            get {
                return this.sourceInfoField;
            }
            set {
                this.sourceInfoField = value;
            }
        }

        public OLI_LU_LANGUAGES CurrentLanguage {
            get {
                return this.currentLanguageField;
            }
            set {
                this.currentLanguageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Currency", typeof(Currency_Type))]
        [System.Xml.Serialization.XmlElementAttribute("Holding", typeof(Holding_Type))]
        [System.Xml.Serialization.XmlElementAttribute("Party", typeof(Party_Type))]
        [System.Xml.Serialization.XmlElementAttribute("PolicyProduct", typeof(PolicyProduct_Type))]
        [System.Xml.Serialization.XmlElementAttribute("Relation", typeof(Relation_Type))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
}
