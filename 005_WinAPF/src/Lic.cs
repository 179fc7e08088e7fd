/*
 * Shows a modal prompt that asks for a license file path and returns DialogResult.Yes or No to the
 * caller. The Select button browses for a .lic file, and only a successful pick enables the import
 * button. The import handler then copies the text box into licfile, which the caller reads after
 * ShowDialog returns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using Aspose.Pdf;

namespace WinAPF
{
	/// <summary>
	/// Summary description for Lic.
	/// </summary>
	public class Lic : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonLic;
		private System.Windows.Forms.Button buttonEvl;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private bool fileOpened = false;
		public String licfile;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Lic()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Browses for a file. The dialog's old name is cleared only before the first successful
		/// pick, so later browses start from the previous choice.
		/// </summary>
		private void button1_Click(object sender, EventArgs evArgs)
		{
			  if (!fileOpened)                        //如果文件未打开  
			  {
				openFileDialog1.FileName = null;   //清除文件名
			  }
			  DialogResult result = openFileDialog1.ShowDialog(); //显示控件
			  if (result == DialogResult.OK)        //如果文件查找成功
			  {
				  textBox1.Text = openFileDialog1.FileName;
				  fileOpened = true;
				  Invalidate();
				  // Import stays disabled from construction until here, so licfile can't be taken
				  // before a browse.
				  buttonLic.Enabled = fileOpened;
			  }
		}
		private void buttonLic_Click(object sender, EventArgs evArgs)
		{
			fileOpened = true;
			// Takes the current box text, so a path edited after browsing is the one returned.
			licfile = textBox1.Text;
			this.Dispose(true);
		}
		private void buttonEvl_Click(object sender, EventArgs evArgs)
		{
			fileOpened = false;
			textBox1.Text = "";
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
            this.buttonLic = new System.Windows.Forms.Button();
            this.buttonEvl = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(30, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(237, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "Do you have a license file?";
            // 
            // buttonLic
            // 
            this.buttonLic.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonLic.Enabled = false;
            this.buttonLic.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.buttonLic.Location = new System.Drawing.Point(11, 104);
            this.buttonLic.Name = "buttonLic";
            this.buttonLic.Size = new System.Drawing.Size(131, 23);
            this.buttonLic.TabIndex = 1;
            this.buttonLic.Text = "Import this license";
            this.buttonLic.Click += new System.EventHandler(this.buttonLic_Click);
            // 
            // buttonEvl
            // 
            this.buttonEvl.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonEvl.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.buttonEvl.Location = new System.Drawing.Point(155, 104);
            this.buttonEvl.Name = "buttonEvl";
            this.buttonEvl.Size = new System.Drawing.Size(131, 23);
            this.buttonEvl.TabIndex = 2;
            this.buttonEvl.Text = "Continue Evaluating";
            this.buttonEvl.Click += new System.EventHandler(this.buttonEvl_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "lic";
            this.openFileDialog1.Filter = "license file (*.lic)|*.lic";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(11, 56);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(189, 21);
            this.textBox1.TabIndex = 3;
            this.textBox1.Text = "";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(211, 56);
            this.button1.Name = "button1";
            this.button1.TabIndex = 4;
            this.button1.Text = "Select...";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Lic
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(296, 142);
            this.ControlBox = false;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.buttonEvl);
            this.Controls.Add(this.buttonLic);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Lic";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Please input license";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
