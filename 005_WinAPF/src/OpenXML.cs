using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinAPF 
{
	/// <summary>
	/// Picks an XML file and the XSL file that turns it into FO.
	/// </summary>
	public class OpenXML : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.OpenFileDialog fileBrowserDialog1;
		private System.Windows.Forms.OpenFileDialog fileBrowserDialog2;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCsl;
		private System.Windows.Forms.Button buttonXML;
		private System.Windows.Forms.Button buttonXSL;
		/// <summary>
		/// The XML file and the XSL file, set when OK is pressed.
		/// </summary>
		public String openFileName1;
		public String openFileName2;
		private bool xmlOpened = false;
		private bool xslOpened = false;

		public OpenXML()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Each file dialog reopens on its last pick. OK is enabled once both files are picked.
		/// </summary>
		private bool Pick(OpenFileDialog fileDialog, TextBox textBox)
		{
			if (fileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return false;
			textBox.Text = fileDialog.FileName;
			return true;
		}

		private void buttonXML_Click(object sender, EventArgs evArgs)
		{
			xmlOpened |= Pick(fileBrowserDialog1, textBox1);
			buttonOK.Enabled = xmlOpened && xslOpened;
		}

		private void buttonXSL_Click(object sender, EventArgs evArgs)
		{
			xslOpened |= Pick(fileBrowserDialog2, textBox2);
			buttonOK.Enabled = xmlOpened && xslOpened;
		}

		/// <summary>
		/// Leaves the names null; the caller opens the files only on an OK result.
		/// </summary>
		private void buttonCsl_Click(object sender , System.EventArgs e)
		{
			this.Dispose(true);
		}

		/// <summary>
		/// The names come from the text boxes, so a path edited after picking is the one the caller opens.
		/// </summary>
		private void buttonOK_Click(object sender , System.EventArgs e)
		{
			openFileName1 = textBox1.Text;
			openFileName2 = textBox2.Text;
			this.Dispose(true);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.buttonXML = new System.Windows.Forms.Button();
			this.buttonXSL = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCsl = new System.Windows.Forms.Button();
			this.fileBrowserDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.fileBrowserDialog2 = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			//
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(15, 16);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "XML file:";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(15, 36);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(280, 21);
			this.textBox1.TabIndex = 1;
			// 
			// buttonXML
			// 
			this.buttonXML.Location = new System.Drawing.Point(311, 35);
			this.buttonXML.Name = "buttonXML";
			this.buttonXML.TabIndex = 2;
			this.buttonXML.Text = "Select...";
			this.buttonXML.Click += new System.EventHandler(this.buttonXML_Click);
			//
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(15, 66);
			this.label2.Name = "label2";
			this.label2.TabIndex = 3;
			this.label2.Text = "XSL file:";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(15, 86);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(280, 21);
			this.textBox2.TabIndex = 4;
			// 
			// buttonXSL
			// 
			this.buttonXSL.Location = new System.Drawing.Point(311, 85);
			this.buttonXSL.Name = "buttonXSL";
			this.buttonXSL.TabIndex = 5;
			this.buttonXSL.Text = "Select...";
			this.buttonXSL.Click += new System.EventHandler(this.buttonXSL_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new System.Drawing.Point(91, 126);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCsl
			// 
			this.buttonCsl.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCsl.Location = new System.Drawing.Point(235, 126);
			this.buttonCsl.Name = "buttonCsl";
			this.buttonCsl.TabIndex = 7;
			this.buttonCsl.Text = "CANCEL";
			this.buttonCsl.Click += new System.EventHandler(this.buttonCsl_Click);
			// 
			// fileBrowserDialog1
			// 
			this.fileBrowserDialog1.DefaultExt = "xml";
			this.fileBrowserDialog1.Filter = "XML files (*.xml)|*.xml";
			// 
			// fileBrowserDialog2
			// 
			this.fileBrowserDialog2.DefaultExt = "xsl";
			this.fileBrowserDialog2.Filter = "XSL files (*.xsl;*.xslt)|*.xsl;*.xslt";
			// 
			// OpenXML
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.buttonCsl;
			this.ClientSize = new System.Drawing.Size(400, 170);
			this.Controls.Add(this.buttonCsl);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonXSL);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.buttonXML);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OpenXML";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select your XML and XSL files";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
