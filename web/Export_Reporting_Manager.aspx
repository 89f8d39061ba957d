<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExportReportingManager, Part005" %>
