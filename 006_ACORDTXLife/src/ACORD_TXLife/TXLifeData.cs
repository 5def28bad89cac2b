using System;
using System.Xml;

namespace ACORD_TXLife {

	//Define some numbers as constants
	public class TXLifeConstants {
		public TXLifeConstants() {}

		//This value used for any required field.
		public static string UNKNOWN_VALUE = "UNKNOWN";
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ACORD.org/Standards/Life/2")]
	[System.Xml.Serialization.XmlRootAttribute("TransType", Namespace="http://ACORD.org/Standards/Life/2", IsNullable=false)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.312")]
	[Serializable()]
	public class OLI_LU_TRANS_TYPE_CODES {
    
		//103 - New Business
		public static OLI_LU_TRANS_TYPE_CODES TRANS_TYPE_CODE_103 = 
			new OLI_LU_TRANS_TYPE_CODES(  103, "New Business" );

		//121 - Order Request
		public static OLI_LU_TRANS_TYPE_CODES TRANS_TYPE_CODE_121 =	
			new OLI_LU_TRANS_TYPE_CODES(  121, "Order Request" );

		//122 - Order Status Request
		public static OLI_LU_TRANS_TYPE_CODES TRANS_TYPE_CODE_122 =	
			new OLI_LU_TRANS_TYPE_CODES(  122, "Order Status Request" );

		//1122 - General Requirements Status/Results Transmittal
		public static OLI_LU_TRANS_TYPE_CODES TRANS_TYPE_CODE_1122 =	
			new OLI_LU_TRANS_TYPE_CODES( 1122, "General Requirements Status/Results Transmittal");

		private string tcField;
		private string valueField;
		
		private OLI_LU_TRANS_TYPE_CODES() : this( 0, ACORD_TXLife.TXLifeConstants.UNKNOWN_VALUE ) {}
    
		private OLI_LU_TRANS_TYPE_CODES(int tc, string desc) {
			this.tc = tc.ToString();
			this.Value = desc;
		}    

		[System.Xml.Serialization.XmlAttribute(DataType="nonNegativeInteger")]
		public string tc {
			get {
				return this.tcField;
			}
			set {
				this.tcField = value;
			}
		}
    
		[System.Xml.Serialization.XmlText()]
		public string Value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
			}
		}
	} //OLI_LU_TRANS_TYPE_CODES
}
