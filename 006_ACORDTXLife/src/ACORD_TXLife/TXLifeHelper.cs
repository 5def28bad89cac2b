using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using ACORD_TXLife;


namespace ACORD_TXLife
{
    /// <summary>
    /// Code Lists and Values
    /// </summary>
    #region Code Lists and Values

    /**
     * Currencies
     */
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class OLI_LU_CURRENCYTYPE
    {

        private string tcField;

        private string valueField;

        [XmlAttribute(DataType = "nonNegativeInteger")]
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

        [XmlText()]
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
    #endregion

    #region Classes

    /**
     * An organization
     */
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class Organization_Type
    {

        private string abbrNameField;

        private string idField;

        /// <remarks/>
        public string AbbrName
        {
            get
            {
                return this.abbrNameField;
            }
            set
            {
                this.abbrNameField = value;
            }
        }

        [XmlAttribute(DataType = "ID")]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
    }

    [GeneratedCode("wsdl", "2.0.50727.42")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class PreferredReqFulfiller_Type
    {

        private OLI_LU_REQCODE reqCodeField;

        private string aCORDVendorCodeField;

        private string idField;

        private string fulfillerPartyIDField;

        /// <remarks/>
        public OLI_LU_REQCODE ReqCode
        {
            get
            {
                return this.reqCodeField;
            }
            set
            {
                this.reqCodeField = value;
            }
        }

        /// <remarks/>
        public string ACORDVendorCode
        {
            get
            {
                return this.aCORDVendorCodeField;
            }
            set
            {
                this.aCORDVendorCodeField = value;
            }
        }

        [XmlAttribute(DataType = "ID")]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [XmlAttribute(DataType = "IDREF")]
        public string FulfillerPartyID
        {
            get
            {
                return this.fulfillerPartyIDField;
            }
            set
            {
                this.fulfillerPartyIDField = value;
            }
        }
    }

    [GeneratedCode("wsdl", "2.0.50727.42")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://ACORD.org/Standards/Life/2")]
    public class PERSISTKEY
    {

        private PERSISTKEYPersist persistField;

        private bool persistFieldSpecified;

        private string systemCodeField;

        private string vendorCodeField;

        private string valueField;

        [XmlAttribute()]
        public PERSISTKEYPersist Persist
        {
            get
            {
                return this.persistField;
            }
            set
            {
                this.persistField = value;
            }
        }

        [XmlIgnore()]
        public bool PersistSpecified
        {
            get
            {
                return this.persistFieldSpecified;
            }
            set
            {
                this.persistFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string SystemCode
        {
            get
            {
                return this.systemCodeField;
            }
            set
            {
                this.systemCodeField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string VendorCode
        {
            get
            {
                return this.vendorCodeField;
            }
            set
            {
                this.vendorCodeField = value;
            }
        }

        /// <remarks/>
        [XmlText()]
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
    #endregion

}
