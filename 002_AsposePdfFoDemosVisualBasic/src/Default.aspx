<%@ Page Language="C#" AutoEventWireup="false" Inherits="Aspose.Pdf.Fo.Demos.VisualBasic._Default" %>
<html>
<head><title>PDF from XSL-FO</title></head>
<body>
	<p><a href="HelloWorld.aspx">HelloWorld: view the FO source, convert it to PDF, with or without properties</a></p>
</body>
</html>
