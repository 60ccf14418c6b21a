<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AdjustStock.aspx.cs" Inherits="Inventory_AdjustStock" %>
<!DOCTYPE html>
<html>
<body>
<form id="form1" runat="server">
<div id="require_var" runat="server"></div>
<h1><asp:Label ID="lbl_1_1" runat="server" /></h1>
<p>
<asp:Label ID="lbl_2_1" runat="server" />
<asp:DropDownList ID="ddlDay" runat="server" /><asp:DropDownList ID="ddlMonth" runat="server" /><asp:DropDownList ID="ddlYear" runat="server" />
<asp:Label ID="lbl_2_2" runat="server" />
<asp:DropDownList ID="ddlInv" runat="server" />
</p>
<p>
<asp:Label ID="lbl_3_1" runat="server" />
<asp:DropDownList ID="ddlDateFrom" runat="server" /><asp:DropDownList ID="ddlMonthFrom" runat="server" /><asp:DropDownList ID="ddlYearFrom" runat="server" />
<asp:Label ID="lbl_3_2" runat="server" />
<asp:DropDownList ID="ddlDateTo" runat="server" /><asp:DropDownList ID="ddlMonthTo" runat="server" /><asp:DropDownList ID="ddlYearTo" runat="server" />
<asp:Label ID="lbl_3_3" runat="server" />
<asp:DropDownList ID="ddlSearchAddReduceInv" runat="server" />
<asp:Button ID="btnExport" runat="server" Text="Export" OnClick="ExportStockExcel_Click" />
</p>
<table>
<tr><th><asp:Label ID="lbl_4_1" runat="server" /></th><th><asp:Label ID="lbl_4_2" runat="server" /></th><th><asp:Label ID="lbl_4_3" runat="server" /></th><th><asp:Label ID="lbl_4_4" runat="server" /></th><th><asp:Label ID="lbl_4_5" runat="server" /></th></tr>
</table>
</form>
</body>
</html>
