<%@ Page Language="C#" AutoEventWireup="true" EnableSessionState="False" Inherits="GetRequestHandler, Part001" %>
