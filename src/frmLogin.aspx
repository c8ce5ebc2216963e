<%@ Page Language="C#" AutoEventWireup="true" %>
<%-- Stand-in for the sign-in service, which is not rebuilt here: it takes any numeric user id and a role, without a password. --%>
<script runat="server">
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        int userId;
        if (int.TryParse(txtUserId.Text.Trim(), out userId) && txtUserRole.Text.Trim() != "")
        {
            Session["UserId"] = userId;
            Session["UserRole"] = txtUserRole.Text.Trim();
            Response.Redirect("~/frmElementDetails.aspx");
        }
        lblMessage.Text = "Enter a numeric user id and a role.";
    }
</script>
<!DOCTYPE html>
<html>
<head>
    <title>Sign in</title>
</head>
<body>
    <form id="form1" runat="server">
        User Id <asp:TextBox ID="txtUserId" runat="server" />
        Role <asp:TextBox ID="txtUserRole" runat="server" />
        <asp:Button ID="btnLogin" runat="server" Text="Sign in" OnClick="btnLogin_Click" />
        <asp:Label ID="lblMessage" runat="server" ForeColor="Red" />
    </form>
</body>
</html>
