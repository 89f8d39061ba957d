<%@ Page Language="C#" AutoEventWireup="true" EnableSessionState="False" Inherits="DeviceLogHandler, Part001" %>
