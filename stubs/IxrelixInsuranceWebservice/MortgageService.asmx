<%-- Stand-in for the IxrelixInsurance MortgageService web service: serves its records from App_Data/IxrelixInsurance.xml. --%>
<%@ WebService Language="C#" Class="IxrelixInsurance.Webservice.MortgageService" %>
