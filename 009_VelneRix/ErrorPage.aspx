<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelneRix.ErrorPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Error</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblErrorMessage" runat="server" />
    </form>
</body>
</html>
