<%-- Stand-in for the fulfiller's UnderwritingService web service: serves FulfillerServices.FulfillerService. --%>
<%@ WebService Language="C#" Class="FulfillerServices.FulfillerService" %>
