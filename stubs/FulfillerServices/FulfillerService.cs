// Stand-in for the fulfiller web services that the ACORD workflow orders from (UnderwritingService,
// FulfillerAPSService, FulfillerMIBService, FulfillerCreditService, FulfillerParamedService, each
// Service.asmx). Each keeps every order it receives as App_Data/orders/<service>/<TransRefGUID>.xml
// and answers with a TXLifeResponse for that request with a success result.
using System;
using System.IO;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using ACORD_TXLife;

namespace FulfillerServices
{
    [WebService(Namespace = "http://ACORD.org/Standards/Life/2")]
    [WebServiceBinding(Name = "ServiceSoap", Namespace = "http://ACORD.org/Standards/Life/2")]
    public class FulfillerService : WebService
    {
        [WebMethod]
        [SoapDocumentMethod("http://ACORD.org/Standards/Life/2/ProcessFulfillerRequest",
            RequestNamespace = "http://ACORD.org/Standards/Life/2", ResponseNamespace = "http://ACORD.org/Standards/Life/2",
            Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TXLifeResponse_Type ProcessFulfillerRequest(TXLifeRequest_Type TXLifeRequest)
        {
            string service = Path.GetFileName(Path.GetDirectoryName(Context.Request.PhysicalPath));
            string folder = Path.Combine(Server.MapPath("~/App_Data/orders"), service);
            Directory.CreateDirectory(folder);
            using (Stream order = File.Create(Path.Combine(folder, TXLifeRequest.TransRefGUID + ".xml")))
                new XmlSerializer(typeof(TXLifeRequest_Type)).Serialize(order, TXLifeRequest);

            TXLifeResponse_Type response = new TXLifeResponse_Type();
            response.TransRefGUID = TXLifeRequest.TransRefGUID;
            response.TransType = TXLifeRequest.TransType;
            response.TransExeDate = DateTime.Now;
            response.TransExeTime = response.TransExeDate;
            response.TransResult = new TransResult_Type();
            response.TransResult.ResultCode = RESULT_CODES.RESULT_SUCCESS;
            return response;
        }
    }
}
