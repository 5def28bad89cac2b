<%@ WebService Language="C#" Class="IxrelixInsurance.Webservice.AccountService" %>
