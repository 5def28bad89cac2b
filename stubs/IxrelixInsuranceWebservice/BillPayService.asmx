<%-- Stand-in for the IxrelixInsurance BillPayService web service: serves its records from App_Data/IxrelixInsurance.xml. --%>
<%@ WebService Language="C#" Class="IxrelixInsurance.Webservice.BillPayService" %>
