<%-- Stand-in for the fulfiller's FulfillerAPSService web service: serves FulfillerServices.FulfillerService. --%>
<%@ WebService Language="C#" Class="FulfillerServices.FulfillerService" %>
