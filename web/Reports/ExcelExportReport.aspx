<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_ExcelExportReport, Part011" %>
