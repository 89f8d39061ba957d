<%@ WebService Language="C#" Class="WebService, Part001" %>
