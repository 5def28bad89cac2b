<%@ WebService Language="C#" Class="IxrelixInsurance.Webservice.StatementService" %>
