<%@ Page Language="C#" AutoEventWireup="true" Inherits="LogOff, Part006" %>
