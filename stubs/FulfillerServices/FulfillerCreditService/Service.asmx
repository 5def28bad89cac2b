<%-- Stand-in for the fulfiller's FulfillerCreditService web service: serves FulfillerServices.FulfillerService. --%>
<%@ WebService Language="C#" Class="FulfillerServices.FulfillerService" %>
