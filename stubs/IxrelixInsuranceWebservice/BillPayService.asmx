<%@ WebService Language="C#" Class="IxrelixInsurance.Webservice.BillPayService" %>
