<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebUserControl, Part004" %>
<asp:Label ID="lbl_CompanyName" runat="server" /> <asp:Label ID="lbl_Address" runat="server" />
| <asp:HyperLink ID="lnk_website" runat="server" Target="_blank" />
| <a id="lnk_ContactUs" runat="server" target="_blank">Contact Us</a>
