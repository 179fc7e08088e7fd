/*
 * Hosts the application as an MDI container whose menus, built in the constructor, open FO or
 * XML+XSL files into child Document windows and arrange them. On load it checks a license state
 * stored under HKCU\Software\Aspose\Aspose.Pdf.Fo\License. The IsEvaluation value decides whether
 * to prompt with the Lic dialog or reuse the stored LicenseFile path. Each outcome writes both
 * values back and sets the title and status bar. Otherwise the status bar tracks the active
 * child's title.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Microsoft.Win32;
using System.IO;
using Aspose.Pdf;

namespace WinAPF
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.MainMenu mainMenu;
		internal System.Windows.Forms.StatusBar statusBar1;

		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.IsMdiContainer = true;
			// Fired on every activation change, including when the last child closes, so the
			// status bar can fall back to the version text.
			this.MdiChildActivate += new EventHandler(this.MDIChildActivated);
			MenuItem fileMenu = this.mainMenu.MenuItems.Add( "File(&F)" );
			fileMenu.MenuItems.Add(new MenuItem("Open FO file(&O)", new EventHandler(this.OpenFO_Clicked), Shortcut.CtrlO));
			fileMenu.MenuItems.Add(new MenuItem("Open XML+XSL(&X)", new EventHandler(this.OpenXML_Clicked), Shortcut.CtrlX));
			fileMenu.MenuItems.Add("-");
			fileMenu.MenuItems.Add(new MenuItem("Quit(&Q)", new EventHandler(this.FileExit_Clicked), Shortcut.CtrlQ));
			MenuItem windowMenu = this.mainMenu.MenuItems.Add("Window(&W)");
			windowMenu.MenuItems.Add(new MenuItem("Cascade(&C)"   , new EventHandler(this.WindowCascade_Clicked) , Shortcut.CtrlC));
			windowMenu.MenuItems.Add(new MenuItem("Vertical(&V)", new EventHandler(this.WindowTileV_Clicked) , Shortcut.CtrlV));
			windowMenu.MenuItems.Add(new MenuItem("Horizental(&H)" , new EventHandler(this.WindowTileH_Clicked) , Shortcut.CtrlH));
			// Makes the Window menu list the open child windows so the user can switch between
			// them.
			windowMenu.MdiList = true;
			MenuItem helpMenu = this.mainMenu.MenuItems.Add("Help(&S)");
			helpMenu.MenuItems.Add(new MenuItem("Guide(&F1)", new EventHandler(this.Guide_Clicked), Shortcut.F1));
			helpMenu.MenuItems.Add(new MenuItem("About(&A)", new EventHandler(this.About_Clicked), Shortcut.CtrlA));
		}

		private void OpenFO_Clicked(object sender, EventArgs e)
		{
			Open openDialog = new Open();
			// ShowDialog returns OK only through the dialog's OK button, which sets openFileName
			// before the dialog closes.
			DialogResult result = openDialog.ShowDialog(this);
			if(result == DialogResult.OK)
			{
				String openFileName = openDialog.openFileName;
				Document doc = new Document();
				doc.MdiParent = this;
				// The second argument tells Document which kind of source it gets: this menu
				// passes 0, the XML path passes 1 and 2, and the guide passes -1.
				doc.AddFile(openFileName,0);
				doc.Show();
			}
		}

		private void OpenXML_Clicked(object sender, EventArgs e)
		{
			OpenXML openXMLDialog = new OpenXML();
			DialogResult result = openXMLDialog.ShowDialog(this);
			if(result == DialogResult.OK)
			{
				String openXMLFileName = openXMLDialog.openFileName1;
				String openXSLFileName = openXMLDialog.openFileName2;
				// Each file gets its own child window, one for the XML file and one for the
				// stylesheet.
				Document doc = new Document();
				doc.MdiParent = this;
				doc.AddFile(openXMLFileName,1);
				doc.Show();
				Document doc2 = new Document();
				doc2.MdiParent = this;
				doc2.AddFile(openXSLFileName,2);
				doc2.Show();
			}
		}

		private void FileExit_Clicked(object sender , System.EventArgs e)
		{
			// Disposing the main form destroys its window, which ends the message loop started in
			// Main.
			this.Dispose(true);
		}

		private void MDIChildActivated(object sender, EventArgs e)
		{
			if (this.ActiveMdiChild != null)
				statusBar1.Text = this.ActiveMdiChild.Text;
			else
				statusBar1.Text = "WinAPF version 1.0";
		}

		private void Guide_Clicked(object sender, EventArgs e)
		{
			Document doc = new Document();
			doc.MdiParent = this;
			// Opens a fixed web address as a child window with the -1 kind.
			doc.AddFile("http://www.aspose.com/Products/Aspose.Pdf.Fo/Documentation.html",-1);
			doc.Show();
		}

		private void About_Clicked(object sender, EventArgs e)
		{
			About aboutDialog = new About();
			aboutDialog.ShowDialog(this);
		}
	
		private void WindowCascade_Clicked(object sender, EventArgs e)
		{

			this.LayoutMdi(MdiLayout.Cascade);

		}

		private void WindowTileH_Clicked(object sender, EventArgs e)
		{

			this.LayoutMdi(MdiLayout.TileHorizontal);

		}


		private void WindowTileV_Clicked(object sender, EventArgs e)
		{

			this.LayoutMdi(MdiLayout.TileVertical);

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
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.SuspendLayout();
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 550);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(840, 21);
			this.statusBar1.TabIndex = 1;
			//
			// MainForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(840, 571);
			this.Controls.Add(this.statusBar1);
			this.Menu = this.mainMenu;
			this.Name = "MainForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "WinAPF";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			// Run blocks until the main form closes. STAThread is required for Windows Forms and
			// its common file dialogs.
			Application.Run(new MainForm());
		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{
             // Walks to HKCU\Software with write access and creates each missing level, so reg is
             // never null below and values can be written on every path.
             RegistryKey reg = Registry.CurrentUser.OpenSubKey("Software",true).CreateSubKey("Aspose").CreateSubKey("Aspose.Pdf.Fo").CreateSubKey("License");

			// A missing value counts as evaluation. SetValue with an int writes a DWORD, which
			// reads back as an int, so the cast fits the values this method writes.
			if(reg.GetValue("IsEvaluation") == null || (int)reg.GetValue("IsEvaluation") == 1)
			{
				// Any result other than Yes or No leaves the registry and title unchanged.
				Lic l = new Lic();
				DialogResult result = l.ShowDialog();
				if(result == DialogResult.Yes)
				{
					try
					{
						// SetLicense throws on an unusable file. IsEvaluation and LicenseFile are
						// written only after it returns, so a failure never records the path.
						Aspose.Pdf.License lic = new Aspose.Pdf.License();
						lic.SetLicense(l.licfile);
						reg.SetValue("IsEvaluation",0);
						reg.SetValue("LicenseFile",l.licfile);
						MessageBox.Show("Thank you for considering Aspose.Pdf.Fo.");
						this.statusBar1.Text = "WinAPF version 1.0";
					}
					catch(Exception)
					{
						// DeleteValue with false does not throw when LicenseFile is already
						// absent.
						reg.SetValue("IsEvaluation",1);
						reg.DeleteValue("LicenseFile",false);
						MessageBox.Show("Sorry, what you selected is not a valid license file!");
						this.Text = "WinAPF (Evaluation)";
						this.statusBar1.Text = "WinAPF version 1.0 (Evaluation)";
					}
				}
				if(result == DialogResult.No)
				{
					reg.SetValue("IsEvaluation",1);
					reg.DeleteValue("LicenseFile",false);
					this.Text = "WinAPF (Evaluation)";
					this.statusBar1.Text = "WinAPF version 1.0 (Evaluation)";
				}
			}
			else
			{
				// Reaching here means IsEvaluation is present and not 1, so a licensed state with
				// a stored path is expected.
				String licFile = reg.GetValue("LicenseFile").ToString();
				if(!File.Exists(licFile))
				{
					// The stored state is reset before prompting, so it stays in evaluation even
					// if the prompt is declined.
					reg.SetValue("IsEvaluation",1);
					reg.DeleteValue("LicenseFile",false);
					MessageBox.Show("Sorry, your license file does not exist. Please re-select your license file.");
					Lic l = new Lic();
					DialogResult result = l.ShowDialog();
					if(result == DialogResult.Yes)
					{
						try
						{
							Aspose.Pdf.License lic = new Aspose.Pdf.License();
							lic.SetLicense(l.licfile);
							reg.SetValue("IsEvaluation",0);
							reg.SetValue("LicenseFile",l.licfile);
							MessageBox.Show("Thank you for considering Aspose.Pdf.Fo.");
							this.statusBar1.Text = "WinAPF version 1.0";
						}
						catch(Exception)
						{
							reg.SetValue("IsEvaluation",1);
							reg.DeleteValue("LicenseFile",false);
							MessageBox.Show("Sorry, what you selected is not a valid license file!");
							this.Text = "WinAPF (Evaluation)";
							this.statusBar1.Text = "WinAPF version 1.0 (Evaluation)";
						}
					}
					if(result == DialogResult.No)
					{
						reg.SetValue("IsEvaluation",1);
						reg.DeleteValue("LicenseFile",false);
						this.Text = "WinAPF (Evaluation)";
						this.statusBar1.Text = "WinAPF version 1.0 (Evaluation)";
					}
				}
				else
				{
					try
					{
						Aspose.Pdf.License lic = new Aspose.Pdf.License();
						// The remembered path is only re-applied, so the registry is left as it
						// was on success.
						lic.SetLicense(licFile);
						this.statusBar1.Text = "WinAPF version 1.0";
					}
					catch(Exception)
					{
						// A stored file that exists but fails to load is handled like a missing
						// one: reset, warn and prompt again.
						reg.SetValue("IsEvaluation",1);
						reg.DeleteValue("LicenseFile",false);
						MessageBox.Show("Sorry, your license file seems corrupted! Please re-select your license file.");
						Lic l = new Lic();
						DialogResult result = l.ShowDialog();
						if(result == DialogResult.Yes)
						{
							try
							{
								Aspose.Pdf.License lic = new Aspose.Pdf.License();
								lic.SetLicense(l.licfile);
								reg.SetValue("IsEvaluation",0);
								reg.SetValue("LicenseFile",l.licfile);
								MessageBox.Show("Thank you for considering Aspose.Pdf.Fo.");
								this.statusBar1.Text = "WinAPF version 1.0";
							}
							catch(Exception)
							{
								reg.SetValue("IsEvaluation",1);
								reg.DeleteValue("LicenseFile",false);
								MessageBox.Show("Sorry, what you selected is not a valid license file!");
								this.Text = "WinAPF (Evaluation)";
								this.statusBar1.Text = "WinAPF version 1.0 (Evaluation)";
							}
						}
						if(result == DialogResult.No)
						{
							reg.SetValue("IsEvaluation",1);
							reg.DeleteValue("LicenseFile",false);
							this.Text = "WinAPF (Evaluation)";
							this.statusBar1.Text = "WinAPF version 1.0 (Evaluation)";

						}
					}
				}
			}
		}
	}
}
