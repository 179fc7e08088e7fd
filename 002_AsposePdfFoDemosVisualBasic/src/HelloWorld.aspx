<%@ Page Language="C#" AutoEventWireup="false" Inherits="Aspose.Pdf.Fo.Demos.VisualBasic.HelloWorld" %>
<script runat="server">
	// Mono's page compiler finds both this class's title property and Page.Title for id="title", so the box is
	// made here and handed to the property; it still posts as "title".
	protected override void OnInit(EventArgs e)
	{
		title = new TextBox();
		title.ID = "title";
		titleHolder.Controls.Add(title);
		base.OnInit(e);
	}
</script>
<html>
<head><title>HelloWorld</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<p><a href="HelloWorld.aspx?action=fo_view">View HelloWorld.fo</a> | <a href="HelloWorld.aspx?action=normal_convert">Convert to PDF</a></p>
	<p>Title <asp:PlaceHolder id="titleHolder" runat="server" /></p>
	<p>Author <asp:TextBox id="author" runat="server" /></p>
	<p>Subject <asp:TextBox id="subject" runat="server" /></p>
	<p>Keywords <asp:TextBox id="keywords" runat="server" /></p>
	<p>Creator <asp:TextBox id="creator" runat="server" /></p>
	<p>Producer <asp:TextBox id="producer" runat="server" /></p>
	<asp:LinkButton id="AdvConvert" runat="server">Convert to PDF with these properties</asp:LinkButton>
</form>
</body>
</html>
