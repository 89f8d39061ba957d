<%@ Page Language="C#" AutoEventWireup="true" Inherits="iclock_fdata, Part017" %>
