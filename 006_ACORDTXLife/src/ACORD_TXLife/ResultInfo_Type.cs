namespace ACORD_TXLife {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("ResultInfo", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    public class ResultInfo_Type {
        
        private RESULT_INFO_CODES resultInfoCodeField;
        
        private string resultInfoDescField;
        
        private string resultInfoSysMessageCodeField;
        
        private OLI_LU_MSGSEVERITY resultInfoSeverityField;
        
        private string resultInfoSourceField;
        
        private string problemRefField;

        public RESULT_INFO_CODES ResultInfoCode {
            get {
                return this.resultInfoCodeField;
            }
            set {
                this.resultInfoCodeField = value;
            }
        }

        public string ResultInfoDesc {
            get {
                return this.resultInfoDescField;
            }
            set {
                this.resultInfoDescField = value;
            }
        }

        public string ResultInfoSysMessageCode {
            get {
                return this.resultInfoSysMessageCodeField;
            }
            set {
                this.resultInfoSysMessageCodeField = value;
            }
        }

        public OLI_LU_MSGSEVERITY ResultInfoSeverity {
            get {
                return this.resultInfoSeverityField;
            }
            set {
                this.resultInfoSeverityField = value;
            }
        }

        public string ResultInfoSource {
            get {
                return this.resultInfoSourceField;
            }
            set {
                this.resultInfoSourceField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ProblemRef {
            get {
                return this.problemRefField;
            }
            set {
                this.problemRefField = value;
            }
        }
    }
}
