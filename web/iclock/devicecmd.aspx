<%@ Page Language="C#" AutoEventWireup="true" EnableSessionState="False" Inherits="DeviceCommandHandler, Part001" %>
