<%-- Stand-in for the fulfiller's FulfillerParamedService web service: serves FulfillerServices.FulfillerService. --%>
<%@ WebService Language="C#" Class="FulfillerServices.FulfillerService" %>
