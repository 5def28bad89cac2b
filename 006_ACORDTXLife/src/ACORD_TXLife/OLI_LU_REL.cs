namespace ACORD_TXLife
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("RelationRoleCode", Namespace = "http://ACORD.org/Standards/Life/2", IsNullable = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    public class OLI_LU_REL
    {

        private string tcField;

        private string valueField;


        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "nonNegativeInteger")]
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


        [System.Xml.Serialization.XmlTextAttribute()]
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

        public static OLI_LU_REL REL_CODE_AGENT = new OLI_LU_REL(11, "Agent");
        public static OLI_LU_REL REL_CODE_INSURED = new OLI_LU_REL(32, "Insured");

        private OLI_LU_REL() : this(0, TXLifeConstants.UNKNOWN_VALUE) {}
	
        private OLI_LU_REL(int tc, string desc) {
            this.tc = tc.ToString();
            this.Value = desc;
        }

    }
}
