namespace ACORD_TXLife {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
    [System.Xml.Serialization.XmlRootAttribute("Party", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
    public class Party_Type : System.ICloneable {
        
        private OLI_LU_PARTY partyTypeCodeField;
        
        private PERSISTKEY partyKeyField;
        
        private string fullNameField;
        
        private string govtIDField;
        
        private OLI_LU_STATE residenceStateField;
        
        private OLI_LU_NATION residenceCountryField;
        
        private string residenceCountyField;
        
        private string residenceZipField;
        
        private decimal estNetWorthField;
        
        private bool estNetWorthFieldSpecified;
        
        private decimal estTotLiabilitiesAmtField;
        
        private bool estTotLiabilitiesAmtFieldSpecified;
        
        private OLI_LU_CURRENCYTYPE currencyTypeCodeField;
        
        private OLI_LU_PREFCOMM prefCommField;
        
        private object itemField;
        
        private Address_Type[] addressField;
        
        private Phone_Type[] phoneField;
        
        private Attachment_Type[] attachmentField;
        
        private Carrier_Type carrierField;
        
        private EMailAddress_Type[] eMailAddressField;
        
        private Risk_Type riskField;
        
        private Physician_Type physicianField;
        
        private string idField;
	
	
        #region ICloneable Members
	
        public object Clone() {
            object clone1 = this.MemberwiseClone();
            return clone1;
        }
    
        #endregion

        public OLI_LU_PARTY PartyTypeCode {
            get {
                return this.partyTypeCodeField;
            }
            set {
                this.partyTypeCodeField = value;
            }
        }

        public PERSISTKEY PartyKey {
            get {
                return this.partyKeyField;
            }
            set {
                this.partyKeyField = value;
            }
        }

        public string FullName {
            get {
                return this.fullNameField;
            }
            set {
                this.fullNameField = value;
            }
        }

        public string GovtID {
            get {
                return this.govtIDField;
            }
            set {
                this.govtIDField = value;
            }
        }

        public OLI_LU_STATE ResidenceState {
            get {
                return this.residenceStateField;
            }
            set {
                this.residenceStateField = value;
            }
        }

        public OLI_LU_NATION ResidenceCountry {
            get {
                return this.residenceCountryField;
            }
            set {
                this.residenceCountryField = value;
            }
        }

        public string ResidenceCounty {
            get {
                return this.residenceCountyField;
            }
            set {
                this.residenceCountyField = value;
            }
        }

        public string ResidenceZip {
            get {
                return this.residenceZipField;
            }
            set {
                this.residenceZipField = value;
            }
        }

        public decimal EstNetWorth {
            get {
                return this.estNetWorthField;
            }
            set {
                this.estNetWorthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EstNetWorthSpecified {
            get {
                return this.estNetWorthFieldSpecified;
            }
            set {
                this.estNetWorthFieldSpecified = value;
            }
        }

        public decimal EstTotLiabilitiesAmt {
            get {
                return this.estTotLiabilitiesAmtField;
            }
            set {
                this.estTotLiabilitiesAmtField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EstTotLiabilitiesAmtSpecified {
            get {
                return this.estTotLiabilitiesAmtFieldSpecified;
            }
            set {
                this.estTotLiabilitiesAmtFieldSpecified = value;
            }
        }

        public OLI_LU_CURRENCYTYPE CurrencyTypeCode {
            get {
                return this.currencyTypeCodeField;
            }
            set {
                this.currencyTypeCodeField = value;
            }
        }

        public OLI_LU_PREFCOMM PrefComm {
            get {
                return this.prefCommField;
            }
            set {
                this.prefCommField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Organization", typeof(Organization_Type))]
        [System.Xml.Serialization.XmlElementAttribute("Person", typeof(Person_Type))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Address")]
        public Address_Type[] Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Phone")]
        public Phone_Type[] Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Attachment")]
        public Attachment_Type[] Attachment {
            get {
                return this.attachmentField;
            }
            set {
                this.attachmentField = value;
            }
        }

        public Carrier_Type Carrier {
            get {
                return this.carrierField;
            }
            set {
                this.carrierField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("EMailAddress")]
        public EMailAddress_Type[] EMailAddress {
            get {
                return this.eMailAddressField;
            }
            set {
                this.eMailAddressField = value;
            }
        }

        public Risk_Type Risk {
            get {
                return this.riskField;
            }
            set {
                this.riskField = value;
            }
        }

        public Physician_Type Physician {
            get {
                return this.physicianField;
            }
            set {
                this.physicianField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
}
