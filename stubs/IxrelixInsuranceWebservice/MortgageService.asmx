<%@ WebService Language="C#" Class="IxrelixInsurance.Webservice.MortgageService" %>
