<%-- Stand-in for the IxrelixInsurance AccountService web service: serves its records from App_Data/IxrelixInsurance.xml. --%>
<%@ WebService Language="C#" Class="IxrelixInsurance.Webservice.AccountService" %>
