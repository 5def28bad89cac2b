/*
 * A SOAP client for the portfolio web service, together with the portfolio record it returns. The
 * blocking call and the Begin/End pair send no parameters. Each takes the first element of the
 * reply array as a WSInvestmentPortfolio.
 */
using System;
using System.Windows.Browser.Net;

namespace Mellelix.Silverlight.Ixrelix.Insurance.PortfolioWS
{
    public class PortfolioService : SoapHttpClientProtocol
    {
        public PortfolioService()
        {
            this.Url = "http://localhost/IxrelixInsurance.Webservice/PortfolioService.asmx";
        }
        
        public WSInvestmentPortfolio GetPortfolio() 
        {
            object[] results = Invoke("GetPortfolio", new SoapHttpClientProtocol.ServiceParameter[0], typeof(WSInvestmentPortfolio));
            return ((WSInvestmentPortfolio)(results[0]));
        }
        
        public IAsyncResult BeginGetPortfolio(AsyncCallback callback, object asyncState) 
        {
            // This returns the IAsyncResult, which must be passed to EndGetPortfolio to obtain the
            // portfolio.
            return BeginInvoke("GetPortfolio", new SoapHttpClientProtocol.ServiceParameter[0], typeof(WSInvestmentPortfolio), callback, asyncState);
        }
        
        public WSInvestmentPortfolio EndGetPortfolio(IAsyncResult asyncResult) 
        {
            object[] results = EndInvoke(asyncResult);
            return ((WSInvestmentPortfolio)(results[0]));
        }
    }

    /// <summary>
    /// PortfolioValue is stored separately from Investments; nothing here recomputes it from the
    /// array.
    /// </summary>
    public class WSInvestmentPortfolio 
    {
        private double portfolioValueField;

        private WSInvestment[] investmentsField;
        public double PortfolioValue
        {
            get
            {
                return this.portfolioValueField;
            }
            set
            {
                this.portfolioValueField = value;
            }
        }
        
        public WSInvestment[] Investments
        {
            get
            {
                return this.investmentsField;
            }
            set
            {
                this.investmentsField = value;
            }
        }
    }
}
