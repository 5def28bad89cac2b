using System;
using System.Xml.Serialization;

namespace ACORD_TXLife
{
/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
[Serializable()]
[System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://ACORD.org/Standards/Life/2")]
public enum ItemsChoiceType  {
    
    /// <remarks/>
    UserLoginName,
    
    /// <remarks/>
    UserPswd,
    
    /// <remarks/>
    UserSessionKey,
}
}
