<%-- Stand-in for the fulfiller's FulfillerMIBService web service: serves FulfillerServices.FulfillerService. --%>
<%@ WebService Language="C#" Class="FulfillerServices.FulfillerService" %>
