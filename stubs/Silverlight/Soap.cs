// Stand-in for Silverlight's SOAP client: calls a web service method with SOAP 1.1 over HTTP and
// reads the method's result element into the return type with XmlSerializer.
using System;
using System.IO;
using System.Net.Http;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;

namespace System.Windows.Browser.Net
{
    public class SoapHttpClientProtocol
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly HttpClient client = new HttpClient();

        public string Url { get; set; }

        // The namespace of the service's methods.
        public string Namespace { get; } = "http://tempuri.org/";

        public class ServiceParameter
        {
            public ServiceParameter(string name, object value)
            {
                Name = name;
                Value = value;
            }

            public string Name { get; private set; }
            public object Value { get; private set; }
        }

        protected object[] Invoke(string methodName, ServiceParameter[] parameters, Type returnType)
        {
            StringBuilder body = new StringBuilder();
            foreach (ServiceParameter parameter in parameters)
                body.AppendFormat("<{0}>{1}</{0}>", parameter.Name, SecurityElement.Escape(Convert.ToString(parameter.Value, System.Globalization.CultureInfo.InvariantCulture)));
            string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body><" +
                methodName + " xmlns=\"" + Namespace + "\">" + body + "</" + methodName + "></soap:Body></soap:Envelope>";
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, Url);
            request.Content = new StringContent(envelope, Encoding.UTF8, "text/xml");
            request.Headers.Add("SOAPAction", "\"" + Namespace + methodName + "\"");
            HttpResponseMessage response;
            try
            {
                response = client.SendAsync(request).Result;
            }
            catch (AggregateException e)
            {
                throw e.InnerException;
            }
            string text = response.Content.ReadAsStringAsync().Result;
            if (!response.IsSuccessStatusCode)
                throw new HttpRequestException("The service at " + Url + " answered " + (int)response.StatusCode + " " + response.ReasonPhrase);
            XmlDocument document = new XmlDocument();
            document.LoadXml(text);
            XmlNamespaceManager ns = new XmlNamespaceManager(document.NameTable);
            ns.AddNamespace("soap", SoapNamespace);
            ns.AddNamespace("m", Namespace);
            XmlNode result = document.SelectSingleNode("/soap:Envelope/soap:Body/m:" + methodName + "Response/m:" + methodName + "Result", ns);
            if (result == null)
                return new object[] { null };
            XmlSerializer serializer = new XmlSerializer(returnType, null, new Type[0], new XmlRootAttribute(methodName + "Result") { Namespace = Namespace }, Namespace);
            using (XmlReader reader = new XmlNodeReader(result))
                return new object[] { serializer.Deserialize(reader) };
        }

        protected IAsyncResult BeginInvoke(string methodName, ServiceParameter[] parameters, Type returnType, AsyncCallback callback, object asyncState)
        {
            Task<object[]> call = Task.Factory.StartNew(state => Invoke(methodName, parameters, returnType), asyncState);
            if (callback != null)
                call.ContinueWith(done => callback(done));
            return call;
        }

        protected object[] EndInvoke(IAsyncResult asyncResult)
        {
            try
            {
                return ((Task<object[]>)asyncResult).Result;
            }
            catch (AggregateException e)
            {
                throw e.InnerException;
            }
        }
    }
}
