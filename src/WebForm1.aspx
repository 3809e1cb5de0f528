<%@ Page Language="C#" AutoEventWireup="false" Inherits="vbStateNEvents.WebForm1" %>
<html><body><form runat="server">
<asp:TextBox id="TextBox1" runat="server" />
<asp:Button id="Button1" runat="server" Text="Button1" />
</form></body></html>
