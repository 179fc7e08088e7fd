/*
 * Turns one XSL-FO file, and an XML file with its XSLT stylesheet, into a series of PDF files,
 * trying each Convertor constructor (file name, stream, loaded document) with each Save target
 * (file name, stream). Every output name adds a suffix that records the source and the target.
 * Each conversion builds a fresh Convertor. The last one passes document-information options
 * instead of null.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using Aspose.Pdf.Fo;

internal class HelloWorld
{
	[STAThread]
	public static void Main(string[] args)
	{
		// All input and output names come from this base: "HelloWorld" gives HelloWorld.fo,
		// HelloWorld.xml and HelloWorld.xsl, resolved against the current directory.
		string strBasename = "HelloWorld";
		string strFoFileName = strBasename + ".fo";
		string strXmlFileName = strBasename + ".xml";
		string strXslFileName = strBasename + ".xsl";
		XmlDocument domFo = new XmlDocument();
		// The FO file is parsed once and its reader closed, so domFo can feed both document-based
		// conversions later on.
		StreamReader foReader = new StreamReader(strFoFileName);
		domFo.Load(foReader);
		foReader.Close();
		XPathDocument domXml = new XPathDocument(strXmlFileName);

		Aspose.Pdf.Fo.Convertor convertor;
		Stream input;
		Stream output;
		
		//all convert method from fo string to pdf
		convertor = new Convertor(strFoFileName);
		convertor.Save(strBasename + "_fo_sring2string.pdf", null);
		// A new Convertor is built before every Save rather than reusing the previous instance.
		convertor = new Convertor(strFoFileName);
		output = new FileStream(strBasename + "_fo_string2stream.pdf", FileMode.Create);
		convertor.Save(output, null);
		output.Close();
		input = new FileStream(strFoFileName, FileMode.Open, FileAccess.Read);
		convertor = new Convertor(input);
		convertor.Save(strBasename + "_fo_stream2string.pdf", null);
		// The input stream is closed only after Save returns, because the convertor was built from
		// it.
		input.Close();
		input = new FileStream(strFoFileName, FileMode.Open, FileAccess.Read);
		convertor = new Convertor(input);
		output = new FileStream(strBasename + "_fo_stream2stream.pdf", FileMode.Create);
		convertor.Save(output, null);
		output.Close();
		input.Close();
		convertor = new Convertor(domFo);
		convertor.Save(strBasename + "_fo_doc2string.pdf", null);
		convertor = new Convertor(domFo);
		output = new FileStream(strBasename + "_fo_doc2stream.pdf", FileMode.Create);
		convertor.Save(output, null);
		output.Close();

		//all convert method from xml string/xslt string to pdf
		convertor = new Convertor(strXmlFileName, strXslFileName);
		convertor.Save(strBasename + "_xml_string2string.pdf", null);
		convertor = new Convertor(strXmlFileName, strXslFileName);
		output = new FileStream(strBasename + "_xml_string2stream.pdf", FileMode.Create);
		convertor.Save(output, null);
		output.Close();


		// The XML comes from the parsed XPathDocument, while the stylesheet is still given by file
		// name.
		convertor = new Convertor(domXml, strXslFileName);
		convertor.Save(strBasename + "_xml_doc2string.pdf", null);
		convertor = new Convertor(domXml, strXslFileName);
		output = new FileStream(strBasename + "_xml_doc2stream.pdf", FileMode.Create);
		convertor.Save(output, null);
		output.Close();

		//use options
		System.Collections.IDictionary options = new System.Collections.Hashtable();
		options.Add("Title", "New Title");
		options.Add("Author", "New Author");
		options.Add("Subject", "New Subject");
		options.Add("Keywords", "New Key Words");
		options.Add("Creator", "New Creator");
		options.Add("Producer", "New Producer");
		// This output is named HelloWorld.pdf, with no source or target suffix.
		Convertor convertor1 = new Convertor(strFoFileName);
		convertor1.Save("HelloWorld.pdf", options);
	}
}
