using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace WinAPF
{
	/// <summary>
	/// MDI child window that shows one file, or for the guide the page at an address.
	/// </summary>
	public class Document : System.Windows.Forms.Form
	{
		public Document()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// kind is 0 for an FO file, 1 and 2 for the XML and XSL of a pair: their text is shown read-only.
		/// For -1 the name is the guide's address, shown in a browser. The caption names the file or address.
		/// </summary>
		public void AddFile(String name, int kind)
		{
			this.Text = name;
			if (kind == -1)
			{
				WebBrowser browser = new WebBrowser();
				browser.Dock = DockStyle.Fill;
				this.Controls.Add(browser);
				browser.Navigate(name);
				return;
			}
			TextBox textBox = new TextBox();
			textBox.Multiline = true;
			textBox.ReadOnly = true;
			textBox.WordWrap = false;
			textBox.ScrollBars = ScrollBars.Both;
			textBox.Dock = DockStyle.Fill;
			textBox.Lines = File.ReadAllLines(name);
			this.Controls.Add(textBox);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// Document
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(600, 400);
			this.Name = "Document";
			this.Text = "Document";
		}
		#endregion
	}
}
