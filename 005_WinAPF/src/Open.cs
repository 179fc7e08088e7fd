/*
 * Modal picker for one FO or XML file path, returned to the caller in openFileName. Browsing fills
 * the text box and enables OK. OK copies the box into openFileName and closes with
 * DialogResult.OK. Cancel or Escape closes with Cancel and leaves openFileName unset.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinAPF 
{
	/// <summary>
	/// Summary description for Open.
	/// </summary>
	public class Open : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.OpenFileDialog fileBrowserDialog1;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCsl;
		private System.Windows.Forms.Button buttonFO;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		public String openFileName;
		private bool fileOpened = false;

		public Open()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void buttonFO_Click(object sender, EventArgs evArgs)
		{
			  // Clearing only before the first successful pick lets later browses reopen at the
			  // previous file.
			  if (!fileOpened)                        //如果文件未打开  
			  {
				fileBrowserDialog1.FileName = null;   //清除文件名 
			  }
			  DialogResult result = fileBrowserDialog1.ShowDialog(); //显示控件
			
			  if (result == System.Windows.Forms.DialogResult.OK)    //如果文件查找成功
			  {
				  fileOpened = true;
				  textBox1.Text = fileBrowserDialog1.FileName;
				  Invalidate();
				  // OK starts disabled and becomes usable only after a file has been browsed.
				  buttonOK.Enabled = fileOpened;
			  }
		}

		private void buttonCsl_Click(object sender , System.EventArgs e)
		{
			fileOpened = false;
			textBox1.Text = "";
			this.Dispose(true);
		}

		private void buttonOK_Click(object sender , System.EventArgs e)
		{
			fileOpened = true;
			// Takes the box text as it stands, so a path typed over the browsed one is what the
			// caller receives.
			openFileName = textBox1.Text;
			this.Dispose(true);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.buttonFO = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCsl = new System.Windows.Forms.Button();
			this.fileBrowserDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			//
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(43, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(314, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "Please enter your fo file name with absolute path:";
			// 
			// textBox1
			// 
			this.textBox1.AcceptsReturn = true;
			this.textBox1.Location = new System.Drawing.Point(15, 40);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(280, 21);
			this.textBox1.TabIndex = 1;
			this.textBox1.Text = "";
			// 
			// buttonFO
			// 
			this.buttonFO.Location = new System.Drawing.Point(311, 39);
			this.buttonFO.Name = "buttonFO";
			this.buttonFO.TabIndex = 2;
			this.buttonFO.Text = "Select...";
			this.buttonFO.Click += new System.EventHandler(this.buttonFO_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new System.Drawing.Point(91, 80);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCsl
			// 
			this.buttonCsl.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCsl.Location = new System.Drawing.Point(235, 80);
			this.buttonCsl.Name = "buttonCsl";
			this.buttonCsl.TabIndex = 4;
			this.buttonCsl.Text = "CANCEL";
			this.buttonCsl.Click += new System.EventHandler(this.buttonCsl_Click);
			// 
			// fileBrowserDialog1
			// 
			this.fileBrowserDialog1.DefaultExt = "fo,xml,xsl";
			this.fileBrowserDialog1.Filter = "format object files (*.fo or *.xml)|*.fo;*.xml";
			// 
			// Open
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.buttonCsl;
			this.ClientSize = new System.Drawing.Size(400, 126);
			this.Controls.Add(this.buttonCsl);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonFO);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Open";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select your FO file";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
