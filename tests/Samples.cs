/*
 * Tests the console samples by running their Main in this process inside a fresh temporary folder,
 * then checks the PDFs they write with the pdftotext and pdfinfo tools through Run. Root and Temp
 * are also used by the other test classes to find the sample files and to get scratch folders.
 */
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

public class Samples
{
	/// <summary>
	/// Goes two folders up from the test binaries' base directory, and Run uses it as the default
	/// working directory.
	/// </summary>
	public static readonly string Root = Path.GetFullPath(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "..", ".."));

	public static string Run(string file, string arguments, string folder = null)
	{
		ProcessStartInfo start = new ProcessStartInfo(file, arguments);
		start.UseShellExecute = false;
		start.RedirectStandardOutput = true;
		start.WorkingDirectory = folder ?? Root;
		using (Process process = Process.Start(start))
		{
			// Reading standard output to its end before WaitForExit keeps a child that fills the
			// pipe from blocking for ever.
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return output;
		}
	}

	public static string Temp()
	{
		// Every call gives a new random folder, so tests never share output files.
		string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(folder);
		return folder;
	}

	[Theory]
	[InlineData("003_part", "HelloWorld")]
	[InlineData("004_VBSample", "VB_Sample.HelloWorld")]
	public void ConsoleSampleWritesElevenPdfs(string part, string type)
	{
		string folder = Temp();
		foreach (string sample in Directory.GetFiles(Path.Combine(Root, "samples")))
			File.Copy(sample, Path.Combine(folder, Path.GetFileName(sample)));
		// Run in this process, so that an output file the sample leaves open can't be opened again for writing.
		string current = Directory.GetCurrentDirectory();
		// The samples write to relative paths, so they land in the temporary folder; the finally
		// block puts the old directory back even if Main throws.
		Directory.SetCurrentDirectory(folder);
		try
		{
			MethodInfo main = Assembly.Load(part).GetType(type).GetMethod("Main");
			// A parameterless Main gets null; otherwise it gets an empty argument array.
			main.Invoke(null, main.GetParameters().Length == 0 ? null : new object[] { new string[0] });
		}
		finally
		{
			Directory.SetCurrentDirectory(current);
		}
		foreach (string name in new[] { "fo_sring2string", "fo_string2stream", "fo_stream2string", "fo_stream2stream", "fo_doc2string", "fo_doc2stream",
			"xml_string2string", "xml_string2stream", "xml_doc2string", "xml_doc2stream" })
		{
			// OpenWrite neither truncates nor blocks on a closed file, so it only fails while the
			// sample still holds the PDF open, and the content stays intact.
			File.OpenWrite(Path.Combine(folder, "HelloWorld_" + name + ".pdf")).Close();
			// "fo" names expect the FO text; the others expect the XML text. The "-" argument
			// sends the text to standard output.
			Assert.Equal(name.StartsWith("fo") ? "Hello World!" : "Hello World from XML!", Run("pdftotext", "HelloWorld_" + name + ".pdf -", folder).Trim());
		}
		string info = Run("pdfinfo", "HelloWorld.pdf", folder);
		// Appending "\n" makes each label and value match a whole line of pdfinfo output, not just
		// a prefix.
		foreach (string line in new[] { "Title:           New Title", "Author:          New Author", "Subject:         New Subject",
			"Keywords:        New Key Words", "Creator:         New Creator", "Producer:        New Producer" })
			Assert.Contains(line + "\n", info);
	}
}
