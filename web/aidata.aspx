<%@ Page Language="C#" AutoEventWireup="true" EnableSessionState="False" Inherits="AI_HdataCollector, Part001" %>
