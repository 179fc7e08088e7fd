<%@ Page Language="C#" AutoEventWireup="false" Inherits="Aspose.Pdf.Fo.Demos.HelloWorld" %>
<html>
<head><title>HelloWorld</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<p><a href="HelloWorld.aspx?action=fo_view">View HelloWorld.fo</a> | <a href="HelloWorld.aspx?action=normal_convert">Convert to PDF</a></p>
	<p>Title <asp:TextBox id="title" runat="server" /></p>
	<p>Author <asp:TextBox id="author" runat="server" /></p>
	<p>Subject <asp:TextBox id="subject" runat="server" /></p>
	<p>Keywords <asp:TextBox id="keywords" runat="server" /></p>
	<p>Creator <asp:TextBox id="creator" runat="server" /></p>
	<p>Producer <asp:TextBox id="producer" runat="server" /></p>
	<asp:LinkButton id="AdvConvert" runat="server">Convert to PDF with these properties</asp:LinkButton>
</form>
</body>
</html>
