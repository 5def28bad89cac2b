<%@ WebService Language="C#" Class="FulfillerServices.FulfillerService" %>
