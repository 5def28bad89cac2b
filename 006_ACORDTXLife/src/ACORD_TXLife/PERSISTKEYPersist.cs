using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System;

namespace ACORD_TXLife
{
    /// <remarks/>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://ACORD.org/Standards/Life/2")]
    [GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    public enum PERSISTKEYPersist
    {
        /// <remarks/>
        Session,

        /// <remarks/>
        Permanent,
    }
}
