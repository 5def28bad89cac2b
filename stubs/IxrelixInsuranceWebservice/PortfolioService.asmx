<%@ WebService Language="C#" Class="IxrelixInsurance.Webservice.PortfolioService" %>
