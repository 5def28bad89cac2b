// Stand-in for the IxrelixInsurance web service that the dashboard's SOAP clients call:
// AccountService, BillPayService, MortgageService, PortfolioService and StatementService (.asmx),
// each answering with the records of App_Data/IxrelixInsurance.xml, read into the dashboard's own
// record types.
using System.Web.Hosting;
using System.Web.Services;
using System.Xml;
using System.Xml.Serialization;
using Mellelix.Silverlight.Ixrelix.Insurance.AccountWS;
using Mellelix.Silverlight.Ixrelix.Insurance.BillPayWS;
using WSMortgageAccount = Mellelix.Silverlight.Ixrelix.Insurance.MortgageWS.WSMortgageAccount;
using Mellelix.Silverlight.Ixrelix.Insurance.PortfolioWS;
using Mellelix.Silverlight.Ixrelix.Insurance.StatementWS;

namespace IxrelixInsurance.Webservice
{
    internal static class Data
    {
        // The section of the data file, read as T.
        public static T Read<T>(string section)
        {
            XmlDocument data = new XmlDocument();
            data.Load(HostingEnvironment.MapPath("~/App_Data/IxrelixInsurance.xml"));
            using (XmlReader reader = new XmlNodeReader(data.DocumentElement[section]))
                return (T)new XmlSerializer(typeof(T), new XmlRootAttribute(section)).Deserialize(reader);
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class AccountService : WebService
    {
        [WebMethod]
        public WSAccount[] GetAccounts() { return Data.Read<WSAccount[]>("Accounts"); }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class BillPayService : WebService
    {
        [WebMethod]
        public WSBillPayee[] GetPayees() { return Data.Read<WSBillPayee[]>("Payees"); }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class MortgageService : WebService
    {
        [WebMethod]
        public WSMortgageAccount GetMortgage() { return Data.Read<WSMortgageAccount>("Mortgage"); }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class PortfolioService : WebService
    {
        [WebMethod]
        public WSInvestmentPortfolio GetPortfolio() { return Data.Read<WSInvestmentPortfolio>("Portfolio"); }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class StatementService : WebService
    {
        [WebMethod]
        public WSStatement[] GetStatements() { return Data.Read<WSStatement[]>("Statements"); }
    }
}
