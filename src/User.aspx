<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="User.aspx.cs" Inherits="Web.User" %>
<%@ Register Src="CheckRefreshed.ascx" TagName="CheckRefreshed" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>User</title>
    <script type="text/javascript">
        function setForm(type, id, row) {
            var form = document.forms[0];
            form.hdnType.value = type;
            form.hdnUserId.value = id;
            form.txtName.value = row ? row.cells[1].textContent : '';
            form.txtEmail.value = row ? row.cells[2].textContent : '';
            return false;
        }
    </script>
</head>
<body>
<form id="form1" runat="server">
    <uc:CheckRefreshed ID="CheckRefreshed1" runat="server" />
    <a href="#" onclick="return setForm('add', '')">添加</a>
    <asp:LinkButton ID="lbtnDel" runat="server" OnClick="lbtnDel_Click">删除</asp:LinkButton>
    <table>
    <asp:Repeater ID="rptUserInfo" runat="server"><ItemTemplate>
        <tr>
            <td><input type="checkbox" name="chkSelect" value="<%# Eval("UserInfoID") %>" /></td>
            <td><%# Server.HtmlEncode(Eval("UserName", "{0}")) %></td>
            <td><%# Server.HtmlEncode(Eval("Email", "{0}")) %></td>
            <td><a href="#" onclick="return setForm('edit', <%# Eval("UserInfoID") %>, this.parentNode.parentNode)">修改</a></td>
        </tr>
    </ItemTemplate></asp:Repeater>
    </table>
    <input id="txtName" runat="server" type="text" />
    <input id="txtEmail" runat="server" type="text" />
    <input id="hdnType" runat="server" type="hidden" value="add" />
    <input id="hdnUserId" runat="server" type="hidden" />
    <asp:LinkButton ID="lbtnSave" runat="server" OnClick="lbtnSave_Click">保存</asp:LinkButton>
</form>
</body>
</html>
