<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelneRix._Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>VelneRix</title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="Vehicle_Name" runat="server" />
        <input type="hidden" id="Vehicle_Premium" runat="server" />
        <input type="hidden" id="Home_Name" runat="server" />
        <input type="hidden" id="Home_Premium" runat="server" />
        <input type="hidden" id="Covered_Item" runat="server" />
        <input type="hidden" id="Annuity_Premium" runat="server" />
        <input type="hidden" id="College_Name" runat="server" />
        <input type="hidden" id="College_Premium" runat="server" />
        <input type="hidden" id="Life_Name" runat="server" />
        <input type="hidden" id="Life_Premium" runat="server" />
        <input type="hidden" id="Umbrella_Name" runat="server" />
        <input type="hidden" id="Umbrella_Premium" runat="server" />
        <input type="hidden" id="InfoPath_URL" runat="server" />
        <input type="hidden" id="Policy_Date" runat="server" />
        <input type="hidden" id="Coverage_Amount" runat="server" />
        <input type="hidden" id="PhotoUrl_1" runat="server" />
        <input type="hidden" id="PhotoUrl_2" runat="server" />
        <input type="hidden" id="Comments" runat="server" />
        <object id="Dashboard" type="application/x-silverlight" width="100%" height="600">
            <param name="source" value="MainWindow.xaml" />
        </object>
        <asp:Button ID="Button1" runat="server" Text="Reload" OnClick="Button1_Click" />
    </form>
</body>
</html>
