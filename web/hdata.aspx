<%@ Page Language="C#" AutoEventWireup="true" EnableSessionState="False" Inherits="HdataCollector, Part001" %>
