// Stand-in for the outside PDF converter that 001-004 import, which no registry serves here: it hands the
// FO source to Debian's fop and writes the options into the PDF's document information.
namespace Aspose.Pdf.Fo
{
	using System;
	using System.Collections;
	using System.Diagnostics;
	using System.IO;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Xml;
	using System.Xml.XPath;
	using System.Xml.Xsl;

	public class Convertor
	{
		/// <summary>
		/// When set, relative references in the source resolve against this folder.
		/// </summary>
		public static string Path;
		private byte[] fo;

		public Convertor(string foFile)
		{
			fo = File.ReadAllBytes(foFile);
		}

		public Convertor(Stream foStream)
		{
			MemoryStream copy = new MemoryStream();
			foStream.CopyTo(copy);
			fo = copy.ToArray();
		}

		public Convertor(XmlDocument foDocument)
		{
			MemoryStream copy = new MemoryStream();
			foDocument.Save(copy);
			fo = copy.ToArray();
		}

		public Convertor(string xmlFile, string xslFile) : this(new XPathDocument(xmlFile), xslFile)
		{
		}

		/// <summary>
		/// The XSL turns the XML into the FO source.
		/// </summary>
		public Convertor(XPathDocument xmlDocument, string xslFile)
		{
			XslCompiledTransform transform = new XslCompiledTransform();
			transform.Load(xslFile);
			MemoryStream copy = new MemoryStream();
			transform.Transform(xmlDocument, null, copy);
			fo = copy.ToArray();
		}

		public void Save(string pdfFile, IDictionary options)
		{
			File.WriteAllBytes(pdfFile, Render(options));
		}

		public void Save(Stream pdfStream, IDictionary options)
		{
			byte[] pdf = Render(options);
			pdfStream.Write(pdf, 0, pdf.Length);
			pdfStream.Flush();
		}

		private byte[] Render(IDictionary options)
		{
			ProcessStartInfo start = new ProcessStartInfo("fop", "-fo - -pdf -");
			start.UseShellExecute = false;
			start.RedirectStandardInput = true;
			start.RedirectStandardOutput = true;
			if (Path != null)
				start.WorkingDirectory = Path;
			MemoryStream pdf = new MemoryStream();
			using (Process fop = Process.Start(start))
			{
				System.Threading.Tasks.Task reading = fop.StandardOutput.BaseStream.CopyToAsync(pdf);
				fop.StandardInput.BaseStream.Write(fo, 0, fo.Length);
				fop.StandardInput.Close();
				reading.Wait();
				fop.WaitForExit();
				if (fop.ExitCode != 0)
					throw new InvalidOperationException("fop could not render the FO source");
			}
			return options == null ? pdf.ToArray() : WithInfo(pdf.ToArray(), options);
		}

		/// <summary>
		/// Appends an incremental update whose trailer points at a new document information
		/// dictionary holding the options, so fop's own entries (its Producer among them) give way.
		/// </summary>
		private static byte[] WithInfo(byte[] pdf, IDictionary options)
		{
			Encoding latin1 = Encoding.GetEncoding("iso-8859-1");
			string text = latin1.GetString(pdf);
			string trailer = text.Substring(text.LastIndexOf("trailer"));
			int size = int.Parse(Regex.Match(trailer, @"/Size (\d+)").Groups[1].Value);
			StringBuilder update = new StringBuilder("\n" + size + " 0 obj\n<<");
			foreach (DictionaryEntry option in options)
			{
				update.Append(" /" + option.Key + " <FEFF");
				foreach (byte b in Encoding.BigEndianUnicode.GetBytes(Convert.ToString(option.Value)))
					update.Append(b.ToString("X2"));
				update.Append(">");
			}
			update.Append(" >>\nendobj\n");
			int xref = pdf.Length + update.Length;
			update.Append("xref\n0 1\n0000000000 65535 f \n" + size + " 1\n" + (pdf.Length + 1).ToString("D10") + " 00000 n \n");
			update.Append("trailer\n<< /Size " + (size + 1) + " " + Regex.Match(trailer, @"/Root \d+ \d+ R").Value
				+ " /Info " + size + " 0 R " + Regex.Match(trailer, @"/ID\s*\[[^\]]*\]").Value
				+ " /Prev " + Regex.Match(trailer, @"startxref\s+(\d+)").Groups[1].Value
				+ " >>\nstartxref\n" + xref + "\n%%EOF\n");
			byte[] tail = latin1.GetBytes(update.ToString());
			byte[] result = new byte[pdf.Length + tail.Length];
			pdf.CopyTo(result, 0);
			tail.CopyTo(result, pdf.Length);
			return result;
		}
	}
}
