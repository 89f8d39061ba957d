<%@ Control Language="C#" AutoEventWireup="true" Inherits="Views_About, Part014" %>
<div class="about">
    <h3>Smart Office Suite</h3>
    <p>Human resources, time attendance and payroll: employees, shifts, leave, attendance from
       biometric devices, reports and payroll.</p>
</div>
