<%-- Stand-in for the IxrelixInsurance PortfolioService web service: serves its records from App_Data/IxrelixInsurance.xml. --%>
<%@ WebService Language="C#" Class="IxrelixInsurance.Webservice.PortfolioService" %>
