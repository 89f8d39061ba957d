<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_ReportViewer, Part011" %>
