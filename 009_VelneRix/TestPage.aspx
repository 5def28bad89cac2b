<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelneRix.TestPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Business Data Catalog test</title>
</head>
<body>
    <form id="form1" runat="server">
        Site URL: <asp:TextBox ID="TextBox2" runat="server" />
        <asp:Button runat="server" Text="Test" OnClick="Unnamed1_Click" />
        Result: <asp:TextBox ID="TextBox1" runat="server" />
    </form>
</body>
</html>
