/*
 * Converts one set of HelloWorld sources into PDF files with the Aspose.Pdf.Fo Convertor, trying
 * each input and output form in turn. The FO file is given as a path, as a read-only FileStream
 * and as a loaded XmlDocument. The XML file is paired with the XSL file, given as a path and as an
 * XPathDocument. Each source is saved once to a file name and once to a FileStream, and each
 * output is named after that pairing. Input paths resolve against the working directory, and a
 * last run attaches document properties.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml;
using System.Xml.XPath;
using Aspose.Pdf.Fo;

namespace VB_Sample

{
	public class HelloWorld 
	{
		public HelloWorld()
		{
		}

		[STAThread]
		public static void Main()
		{
			Convertor convertor;
			XmlDocument foDoc;
			XPathDocument xmlDoc;
			string foFileName;

			// prepare filenames
			string fileNamePrefix = "HelloWorld";
			foFileName = fileNamePrefix + ".fo";
			string xmlFileName = fileNamePrefix + ".xml";
			string xslFileName = fileNamePrefix + ".xsl";
			// Stays null for the first ten saves, so only the final save gets a property table.
			IDictionary props = null;

			foDoc = new XmlDocument();
			StreamReader foReader = new StreamReader(foFileName);
			foDoc.Load(foReader);
			foReader.Close();
			xmlDoc = new XPathDocument(xmlFileName);

			// FO string2string; FO string 2 stream
			convertor = new Convertor(foFileName);
			convertor.Save(fileNamePrefix + "_fo_sring2string.pdf", props);
			convertor = new Convertor(foFileName);
			Stream stream;
			// FileMode.Create truncates any existing file of this name, so reruns overwrite
			// earlier output.
			stream = new FileStream(fileNamePrefix + "_fo_string2stream.pdf", FileMode.Create);
			convertor.Save(stream, props);
			stream.Close();

			// FO stream2string; FO stream2stream
			Stream srcFoContentStream;
			srcFoContentStream = new FileStream(foFileName, FileMode.Open, FileAccess.Read);
			convertor = new Convertor(srcFoContentStream);
			convertor.Save(fileNamePrefix + "_fo_stream2string.pdf", props);
			srcFoContentStream.Close();
			// The stream closed just above cannot be reused, so the FO file is reopened to give
			// the next Convertor a fresh stream.
			srcFoContentStream = new FileStream(foFileName, FileMode.Open, FileAccess.Read);
			convertor = new Convertor(srcFoContentStream);
			stream = new FileStream(fileNamePrefix + "_fo_stream2stream.pdf", FileMode.Create);
			convertor.Save(stream, props);
			stream.Close();
			srcFoContentStream.Close();

			// FO doc2string; FO doc2stream
			convertor = new Convertor(foDoc);
			convertor.Save(fileNamePrefix + "_fo_doc2string.pdf", props);
			convertor = new Convertor(foDoc);
			stream = new FileStream(fileNamePrefix + "_fo_doc2stream.pdf", FileMode.Create);
			convertor.Save(stream, props);
			stream.Close();

			// XML string2string: XML-str to PDF-str; XML string2stream
			convertor = new Convertor(xmlFileName, xslFileName);
			convertor.Save(fileNamePrefix + "_xml_string2string.pdf", props);
			convertor = new Convertor(xmlFileName, xslFileName);
			stream = new FileStream(fileNamePrefix + "_xml_string2stream.pdf", FileMode.Create);
			convertor.Save(stream, props);
			stream.Close();

			// XML doc2string: XML-doc to PDF-str; XML doc2stream
			convertor = new Convertor(xmlDoc, xslFileName);		
			convertor.Save(fileNamePrefix + "_xml_doc2string.pdf", props);
			convertor = new Convertor(xmlDoc, xslFileName);		
			stream = new FileStream(fileNamePrefix + "_xml_doc2stream.pdf", FileMode.Create);
			convertor.Save(stream, props);
			stream.Close();

			// PDF Properties
			props = new Hashtable();
			// Hashtable.Add throws on a repeated key, so each property name may appear only once.
			props.Add("Title", "New Title");
			props.Add("Author", "New Author");
			props.Add("Subject", "New Subject");
			props.Add("Keywords", "New Key Words");
			props.Add("Creator", "New Creator");
			props.Add("Producer", "New Producer");
			convertor = new Convertor(foFileName);
			convertor.Save("HelloWorld.pdf", props);
		}
	}
}
