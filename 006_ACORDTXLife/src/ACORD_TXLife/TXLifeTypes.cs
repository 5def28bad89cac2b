/*
 * Declares the XML-serializable message classes for life-insurance transactions, all typed in one
 * XML namespace. They cover a request and a response envelope, and the policy tree from Holding
 * through Policy, Life and Coverage down to LifeParticipant. They also cover the party parts,
 * attachments, relations, products, requirements and the code-list classes. Objects point to each
 * other by id: a class with an ID attribute carries an id, and IDREF attributes such as PartyID or
 * AppliesToPartyID hold the id of another object in the same message. Code-list classes pair a
 * numeric tc attribute with descriptive text. Null members are left out of the XML.
 */
namespace ACORD_TXLife {
    using System;
    using System.Xml.Serialization;

    // The TXLife message types that the builders, the workflow and the fulfiller services use, with
    // only the members they read or set. A *Specified flag stands beside each value-type field, and
    // the serializer writes the field only when it is true.

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    [XmlRoot("TXLifeRequest", Namespace = "http://ACORD.org/Standards/Life/2", IsNullable = false)]
    public class TXLifeRequest_Type {
        public string TransRefGUID { get; set; }
        public OLI_LU_TRANS_TYPE_CODES TransType { get; set; }
        public TRANS_SUBTYPE_CODES TransSubType { get; set; }
        /// <summary>
        /// DataType date writes only the calendar day of the DateTime, in yyyy-MM-dd form; the time
        /// part is dropped.
        /// </summary>
        [XmlElement(DataType = "date")] public DateTime TransExeDate { get; set; }
        /// <summary>
        /// On reading, the serializer sets this true when the element is present, so a false flag
        /// after deserializing means the message lacked the element.
        /// </summary>
        [XmlIgnore] public bool TransExeDateSpecified { get; set; }
        /// <summary>
        /// DataType time writes only the time of day, with its zone offset, and ignores the date,
        /// so a full timestamp needs both this and TransExeDate.
        /// </summary>
        [XmlElement(DataType = "time")] public DateTime TransExeTime { get; set; }
        [XmlIgnore] public bool TransExeTimeSpecified { get; set; }
        public OLI_LU_BOOLEAN TestIndicator { get; set; }
        public OLifE_Type OLifE { get; set; }
        /// <summary>
        /// An XML ID value must be a valid XML name and unique within the message, so that other
        /// objects can point to it by IDREF.
        /// </summary>
        [XmlAttribute(DataType = "ID")] public string id { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    [XmlRoot("TXLifeResponse", Namespace = "http://ACORD.org/Standards/Life/2", IsNullable = false)]
    public class TXLifeResponse_Type {
        public string TransRefGUID { get; set; }
        public OLI_LU_TRANS_TYPE_CODES TransType { get; set; }
        /// <summary>
        /// With no Specified flags, both parts are written every time the response is serialized.
        /// </summary>
        [XmlElement(DataType = "date")] public DateTime TransExeDate { get; set; }
        [XmlElement(DataType = "time")] public DateTime TransExeTime { get; set; }
        public TransResult_Type TransResult { get; set; }
        public OLI_LU_BOOLEAN TestIndicator { get; set; }
        public OLifE_Type OLifE { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class TransResult_Type {
        /// <summary>
        /// A single result code element; RESULT_CODES.RESULT_SUCCESS gives the tc "1" form.
        /// </summary>
        public RESULT_CODES ResultCode { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class SourceInfo_Type {
        [XmlElement(DataType = "date")] public DateTime CreationDate { get; set; }
        [XmlIgnore] public bool CreationDateSpecified { get; set; }
        [XmlElement(DataType = "time")] public DateTime CreationTime { get; set; }
        [XmlIgnore] public bool CreationTimeSpecified { get; set; }
        public string SourceInfoName { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class Holding_Type {
        public OLI_LU_HOLDTYPE HoldingTypeCode { get; set; }
        public OLI_LU_HOLDSTAT HoldingStatus { get; set; }
        public Policy_Type Policy { get; set; }
        [XmlAttribute(DataType = "ID")] public string id { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class Policy_Type {
        public string PolNumber { get; set; }
        public string PlanName { get; set; }
        public OLI_LU_POLPROD ProductType { get; set; }
        public string ProductCode { get; set; }
        [XmlElement(DataType = "date")] public DateTime EffDate { get; set; }
        [XmlIgnore] public bool EffDateSpecified { get; set; }
        public Life_Type Life { get; set; }
        /// <summary>
        /// XmlElement on an array writes each item as its own RequirementInfo element straight
        /// under Policy, with no wrapping element; a null or empty array writes none.
        /// </summary>
        [XmlElement("RequirementInfo")] public RequirementInfo_Type[] RequirementInfo { get; set; }
        [XmlAttribute(DataType = "ID")] public string id { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class Life_Type {
        public OLI_LU_QUALPLAN QualPlanType { get; set; }
        /// <summary>
        /// Setting FaceAmt to 250000 without setting FaceAmtSpecified to true still leaves the
        /// amount out of the message.
        /// </summary>
        public decimal FaceAmt { get; set; }
        [XmlIgnore] public bool FaceAmtSpecified { get; set; }
        [XmlElement("Coverage")] public Coverage_Type[] Coverage { get; set; }
        [XmlAttribute(DataType = "ID")] public string id { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class Coverage_Type {
        public string PlanName { get; set; }
        public string ShortName { get; set; }
        public OLI_LU_COVINDCODE IndicatorCode { get; set; }
        public OLI_LU_DTHBENETYPE DeathBenefitOptType { get; set; }
        public decimal CurrentAmt { get; set; }
        [XmlIgnore] public bool CurrentAmtSpecified { get; set; }
        /// <summary>
        /// Written as repeated LifeParticipant elements directly under Coverage; each one points to
        /// a Party through its PartyID.
        /// </summary>
        [XmlElement("LifeParticipant")] public LifeParticipant_Type[] LifeParticipant { get; set; }
        [XmlAttribute(DataType = "ID")] public string id { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class LifeParticipant_Type {
        public OLI_LU_PARTICROLE LifeParticipantRoleCode { get; set; }
        public OLI_LU_SMOKERSTAT SmokerStat { get; set; }
        public OLI_LU_UNWRITECLASS UnderwritingClass { get; set; }
        /// <summary>
        /// An IDREF attribute holds the id of another element in the message, not that element
        /// itself.
        /// </summary>
        [XmlAttribute(DataType = "IDREF")] public string PartyID { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class Person_Type {
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Title { get; set; }
        public string Initials { get; set; }
        public string Occupation { get; set; }
        public OLI_LU_MARSTAT MarStat { get; set; }
        public OLI_LU_GENDER Gender { get; set; }
        [XmlElement(DataType = "date")] public DateTime BirthDate { get; set; }
        [XmlIgnore] public bool BirthDateSpecified { get; set; }
        /// <summary>
        /// Age is kept as text, separate from BirthDate, and has no Specified flag; a null value
        /// writes no element.
        /// </summary>
        public string Age { get; set; }
        public OLI_LU_NATION Citizenship { get; set; }
        public string DriversLicenseNum { get; set; }
        public OLI_LU_STATE DriversLicenseState { get; set; }
        public OLI_LU_NATION DriversLicenseCountry { get; set; }
        /// <summary>
        /// Each income amount has its own flag, so a salary of 0 is written only when
        /// EstSalarySpecified is true, and can then be told apart from an absent one.
        /// </summary>
        public decimal EstSalary { get; set; }
        [XmlIgnore] public bool EstSalarySpecified { get; set; }
        public decimal EstGrossAnnualOtherIncome { get; set; }
        [XmlIgnore] public bool EstGrossAnnualOtherIncomeSpecified { get; set; }
        public decimal NetIncomeAmt { get; set; }
        [XmlIgnore] public bool NetIncomeAmtSpecified { get; set; }
        public OLI_LU_SMOKERSTAT SmokerStat { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class Address_Type {
        public OLI_LU_ADTYPE AddressTypeCode { get; set; }
        public string AttentionLine { get; set; }
        public string Line1 { get; set; }
        public string Line2 { get; set; }
        public string City { get; set; }
        public string AddressState { get; set; }
        /// <summary>
        /// The state appears twice, as free text in AddressState and as a code-list object here;
        /// each is written on its own when it is non-null.
        /// </summary>
        public OLI_LU_STATE AddressStateTC { get; set; }
        public string Zip { get; set; }
        public string AddressCountry { get; set; }
        public OLI_LU_BOOLEAN PrefAddr { get; set; }
        public OLI_LU_LANGUAGES Language { get; set; }
        [XmlAttribute(DataType = "ID")] public string id { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class Phone_Type {
        public OLI_LU_PHONETYPE PhoneTypeCode { get; set; }
        public string AreaCode { get; set; }
        public string DialNumber { get; set; }
        public string Ext { get; set; }
        [XmlAttribute(DataType = "ID")] public string id { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class EMailAddress_Type {
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class Attachment_Type {
        public OLI_LU_BASICATTACHMENTTYPE AttachmentBasicType { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The member is named Item, but the element is written as AttachmentData; its bytes travel
        /// inside an OLI_LU_VARIANT.
        /// </summary>
        [XmlElement("AttachmentData")] public OLI_LU_VARIANT Item { get; set; }
        public OLI_LU_ATTACHMENTTYPE AttachmentType { get; set; }
        public OLI_LU_ATTACHLOCATION AttachmentLocation { get; set; }
        public string MimeType { get; set; }
        public OLI_LU_MIMETYPE MimeTypeTC { get; set; }
        [XmlAttribute(DataType = "ID")] public string id { get; set; }
    }

    // Attachment data: the bytes in base64, with the variant's tc and its MIME type as attributes.
    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class OLI_LU_VARIANT {
        [XmlAttribute(DataType = "nonNegativeInteger")] public string tc { get; set; }
        [XmlAttribute] public string contentType { get; set; }
        /// <summary>
        /// Two attributes share the local name contentType: the one above has no namespace and this
        /// one is in the xmlmime namespace, so a message can carry either or both.
        /// </summary>
        [XmlAttribute("contentType", Namespace = "http://www.w3.org/2005/05/xmlmime")] public string contentType1 { get; set; }
        /// <summary>
        /// XmlText with base64Binary writes the bytes as base64 text inside the element; every
        /// three bytes become four characters, so 300 bytes give 400.
        /// </summary>
        [XmlText(DataType = "base64Binary")] public byte[] Value { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class Relation_Type {
        /// <summary>
        /// OriginatingObjectType and RelatedObjectType give the kinds of the objects that the two
        /// IDREF attributes below point at.
        /// </summary>
        public OLI_LU_OBJECTTYPE OriginatingObjectType { get; set; }
        public OLI_LU_OBJECTTYPE RelatedObjectType { get; set; }
        public OLI_LU_REL RelationRoleCode { get; set; }
        [XmlAttribute(DataType = "ID")] public string id { get; set; }
        [XmlAttribute(DataType = "IDREF")] public string OriginatingObjectID { get; set; }
        [XmlAttribute(DataType = "IDREF")] public string RelatedObjectID { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class PolicyProduct_Type {
        public string CarrierCode { get; set; }
        public string CarrierName { get; set; }
        public string ProductCode { get; set; }
        public string ShortName { get; set; }
        public OLI_LU_POLPROD PolicyProductTypeCode { get; set; }
        public OLI_LU_LINEBUS LineOfBusiness { get; set; }
        [XmlAttribute(DataType = "ID")] public string id { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class RequirementInfo_Type {
        public OLI_LU_REQCAT ReqCategory { get; set; }
        public OLI_LU_REQCODE ReqCode { get; set; }
        public OLI_LU_REQSTAT ReqStatus { get; set; }
        public string RequirementAcctNum { get; set; }
        public string RequirementInfoUniqueID { get; set; }
        [XmlElement("PreferredReqFulfiller")] public PreferredReqFulfiller_Type[] PreferredReqFulfiller { get; set; }
        [XmlAttribute(DataType = "ID")] public string id { get; set; }
        /// <summary>
        /// Both are IDREFs to other objects of the message; either may be null, and a null one is
        /// not written.
        /// </summary>
        [XmlAttribute(DataType = "IDREF")] public string AppliesToPartyID { get; set; }
        [XmlAttribute(DataType = "IDREF")] public string AppliesToParticipantID { get; set; }
    }

    /// <summary>
    /// Has no members: an instance writes an empty element, and a null one writes nothing.
    /// </summary>
    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class Currency_Type {
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class Risk_Type {
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class Physician_Type {
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class Carrier_Type {
    }

    // Code lists that the files set by tc and text.

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class TRANS_SUBTYPE_CODES {
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class OLI_LU_LANGUAGES {
        /// <summary>
        /// Like every code list here, tc holds the code as digits in a string and Value the element
        /// text, so an instance writes as an element with a tc attribute and that text.
        /// </summary>
        [XmlAttribute(DataType = "nonNegativeInteger")] public string tc { get; set; }
        [XmlText] public string Value { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class OLI_LU_ADTYPE {
        [XmlAttribute(DataType = "nonNegativeInteger")] public string tc { get; set; }
        [XmlText] public string Value { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class OLI_LU_BASICATTACHMENTTYPE {
        [XmlAttribute(DataType = "nonNegativeInteger")] public string tc { get; set; }
        [XmlText] public string Value { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class OLI_LU_ATTACHLOCATION {
        [XmlAttribute(DataType = "nonNegativeInteger")] public string tc { get; set; }
        [XmlText] public string Value { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class OLI_LU_ATTACHMENTTYPE {
        [XmlAttribute(DataType = "nonNegativeInteger")] public string tc { get; set; }
        [XmlText] public string Value { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class OLI_LU_MIMETYPE {
        [XmlAttribute(DataType = "nonNegativeInteger")] public string tc { get; set; }
        [XmlText] public string Value { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class RESULT_CODES {
        /// <summary>
        /// One instance shared by all its users; it writes as tc "1" with the text Success.
        /// </summary>
        public static RESULT_CODES RESULT_SUCCESS = new RESULT_CODES(1, "Success");

        [XmlAttribute(DataType = "nonNegativeInteger")] public string tc { get; set; }
        [XmlText] public string Value { get; set; }

        /// <summary>
        /// An instance built without arguments starts at tc "0" with the text
        /// TXLifeConstants.UNKNOWN_VALUE.
        /// </summary>
        private RESULT_CODES() : this(0, TXLifeConstants.UNKNOWN_VALUE) {}

        private RESULT_CODES(int tc, string desc) {
            // The code is stored as its decimal digits, so 1 becomes "1".
            this.tc = tc.ToString();
            this.Value = desc;
        }
    }
}
