using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ACORD_TXLife
{
    /// <summary>
    /// SOAP client of the fulfiller web services (UnderwritingService, FulfillerAPSService,
    /// FulfillerMIBService, FulfillerCreditService, FulfillerParamedService, each Service.asmx).
    /// </summary>
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "ServiceSoap", Namespace = "http://ACORD.org/Standards/Life/2")]
    public class Service : SoapHttpClientProtocol
    {
        public Service(string url)
        {
            this.Url = url;
        }

        [SoapDocumentMethod("http://ACORD.org/Standards/Life/2/ProcessFulfillerRequest",
            RequestNamespace = "http://ACORD.org/Standards/Life/2", ResponseNamespace = "http://ACORD.org/Standards/Life/2",
            Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TXLifeResponse_Type ProcessFulfillerRequest(TXLifeRequest_Type TXLifeRequest)
        {
            object[] results = this.Invoke("ProcessFulfillerRequest", new object[] { TXLifeRequest });
            return (TXLifeResponse_Type)results[0];
        }
    }
}
