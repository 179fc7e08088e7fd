<%@ Application Inherits="Aspose.Pdf.Fo.Demos.VisualBasic.Global" %>
