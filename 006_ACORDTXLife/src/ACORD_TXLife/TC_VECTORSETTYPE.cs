using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;

namespace ACORD_TXLife
{
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://ACORD.org/Standards/Life/2")]
    [XmlRootAttribute("VectorSetType", Namespace = "http://ACORD.org/Standards/Life/2", IsNullable = false)]
    public class TC_VECTORSETTYPE
    {
        private string tcField;

        private string valueField;

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "nonNegativeInteger")]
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

        /// <remarks/>
        [XmlTextAttribute()]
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
}
