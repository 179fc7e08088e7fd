namespace Aspose.Pdf.Fo.Demos
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.IO;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	///<summary>
	/// Summary description for HelloWorld.
	///</summary>
	public class HelloWorld : System.Web.UI.Page
	{
		/// <summary>
		/// The six text boxes hold the PDF metadata values that AdvConvert_Click passes as options.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox title;
		protected System.Web.UI.WebControls.TextBox author;
		protected System.Web.UI.WebControls.TextBox subject;
		protected System.Web.UI.WebControls.TextBox keywords;
		protected System.Web.UI.WebControls.TextBox creator;
		protected System.Web.UI.WebControls.TextBox producer;
		protected System.Web.UI.WebControls.LinkButton AdvConvert;

		protected Convertor app;
		protected string _fofile;
		protected MemoryStream output;

		///<summary>
		/// Page Load event handlere
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Dispatches on the first request parameter only. A request with no parameters at all
			// makes the indexer throw.
			string action = Request.Params[0];
			switch (action)
			{
				// Display the FO view
				case "fo_view" :
					_fofile = MapPath(".") + "\\HelloWorld.fo";
					Response.Expires=0; 
					Response.Buffer = true;
					Response.ClearContent(); 
					Response.ContentType = "text/xml";
					Response.WriteFile(_fofile);
					// End stops the request at this point, so the page itself is never rendered
					// after the XML has been written.
					Response.End(); 
					break;
				    //Convert FO to PDF
				case "normal_convert":
					_fofile = MapPath(".") + "\\HelloWorld.fo";
					// The converter takes its base path from this static property, and the
					// property is shared by all requests.
					Convertor.Path = MapPath(".");
					output = new System.IO.MemoryStream();
					app = new Convertor(_fofile);
					// A null options argument saves the PDF without any user-supplied metadata.
					// The advanced handler passes a dictionary instead.
					app.Save(output, null);
					Response.Expires=0; 
					Response.Buffer = true;
					Response.ClearContent(); 
					Response.ContentType = "application/pdf";
					Response.BinaryWrite(output.ToArray()); 
					// End aborts the request here, so the Close below does not run on this path.
					Response.End(); 
					output.Close();
					break;
		}
	   }
    
	    /// <summary>
	    /// Convert FO files to PDF file with advanced Option
	    /// </summary>
	    /// <param name="sender"></param>
	    /// <param name="e"></param>
	    private void AdvConvert_Click(object sender, System.EventArgs e)
		{			
			_fofile = MapPath(".") + "\\HelloWorld.fo";
			output = new MemoryStream();
			app = new Convertor(_fofile);
			// Each key holds the matching form value, even when that value is empty. Hashtable.Add
			// throws on a duplicate key, so every key must appear only once.
			IDictionary options = new Hashtable();
			options.Add("Title", title.Text);
			options.Add("Author", author.Text);
			options.Add("Producer", producer.Text);
			options.Add("Keywords", keywords.Text);
			options.Add("Subject", subject.Text);
			options.Add("Creator", creator.Text);
			app.Save(output, options);
			Response.Expires=0; 
			Response.Buffer = true;
			Response.ClearContent(); 
			Response.ContentType = "application/pdf";
			Response.BinaryWrite(output.ToArray());
			Response.End(); 
			output.Close();
		}

		#region Web Form Designer generated code
		///<summary>
		///Lifecycle Event
		///</summary>
		///<param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		///<summary>
		///Required method for Designer support - do not modify
		///the contents of this method with the code editor.
		///</summary>
		private void InitializeComponent()
		{
			this.AdvConvert.Click += new EventHandler(this.AdvConvert_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
