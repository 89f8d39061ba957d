<%@ Application Language="C#" ClassName="SmartOfficeApplication" Inherits="ASP.global_asax" %>
