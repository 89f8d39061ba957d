<%@ WebService Language="C#" Class="WelsatoSmartWebService, Part001" %>
