using System;
using System.Linq;
using System.Net.Http;
using Mellelix.Silverlight.Ixrelix.Insurance.AccountWS;
using Mellelix.Silverlight.Ixrelix.Insurance.BillPayWS;
using Mellelix.Silverlight.Ixrelix.Insurance.MortgageWS;
using Mellelix.Silverlight.Ixrelix.Insurance.PortfolioWS;
using Mellelix.Silverlight.Ixrelix.Insurance.StatementWS;
using Xunit;

// The dashboard's SOAP clients against the IxrelixInsurance web service stand-in served on
// 127.0.0.1:8080 (stubs/web/serve.sh), which answers from its data file.
public class DashboardServiceTests
{
    const string Services = "http://127.0.0.1:8080/IxrelixInsurance.Webservice/";

    [Fact]
    public void EachClientGetsTheRecordsOfItsServiceBothWays()
    {
        AccountService accounts = new AccountService { Url = Services + "AccountService.asmx" };
        Assert.Equal(new[] { "Checking", "Credit card" }, accounts.GetAccounts().Select(a => a.Name));
        // Begin takes no callback and no state, and End is called at once on its result to get the
        // answer.
        Assert.Equal(-830.2, accounts.EndGetAccounts(accounts.BeginGetAccounts(null, null))[1].Balance);

        BillPayService payees = new BillPayService { Url = Services + "BillPayService.asmx" };
        Assert.Equal(82.4, payees.GetPayees()[0].History[0].Payment);
        Assert.Equal("Water Works", payees.EndGetPayees(payees.BeginGetPayees(null, null))[1].Name);

        MortgageService mortgage = new MortgageService { Url = Services + "MortgageService.asmx" };
        Assert.Equal(360, mortgage.GetMortgage().PaymentSchedule.TotalPayments);
        Assert.Equal("HL-5501", mortgage.EndGetMortgage(mortgage.BeginGetMortgage(null, null)).AccountNumber);

        PortfolioService portfolio = new PortfolioService { Url = Services + "PortfolioService.asmx" };
        Assert.Equal(new[] { "IXR", "BND" }, portfolio.GetPortfolio().Investments.Select(i => i.Symbol));
        Assert.Equal(15320, portfolio.EndGetPortfolio(portfolio.BeginGetPortfolio(null, null)).PortfolioValue);

        StatementService statements = new StatementService { Url = Services + "StatementService.asmx" };
        Assert.Equal("Grocery", statements.GetStatements()[0].Transactions[0].Description);
        Assert.Equal("May 2008", statements.EndGetStatements(statements.BeginGetStatements(null, null))[0].Title);
    }

    [Fact]
    public void AServiceThatCannotBeReachedThrowsTheClientsError()
    {
        AccountService accounts = new AccountService { Url = "http://127.0.0.1:9/IxrelixInsurance.Webservice/AccountService.asmx" };
        // Assert.Throws expects exactly HttpRequestException, so the client must let it through
        // unwrapped; in the async case it may come from either Begin or End, since the lambda
        // covers both.
        Assert.Throws<HttpRequestException>(() => accounts.GetAccounts());
        Assert.Throws<HttpRequestException>(() => accounts.EndGetAccounts(accounts.BeginGetAccounts(null, null)));
    }
}
