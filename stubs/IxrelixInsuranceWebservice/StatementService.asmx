<%-- Stand-in for the IxrelixInsurance StatementService web service: serves its records from App_Data/IxrelixInsurance.xml. --%>
<%@ WebService Language="C#" Class="IxrelixInsurance.Webservice.StatementService" %>
