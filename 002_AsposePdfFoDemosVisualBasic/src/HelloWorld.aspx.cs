/*
 * Serves the HelloWorld.fo file from the page's folder, either unchanged as XML or converted to
 * PDF through Convertor. Page_Load picks the action from the first request parameter: "fo_view"
 * streams the file as is, and "normal_convert" converts it without metadata. Any other value lets
 * the page render, and a click on AdvConvert then runs AdvConvert_Click, which converts the same
 * file with metadata taken from six text boxes. Each output path replaces the buffered response
 * with the file or the PDF bytes and ends the response.
 */
namespace Aspose.Pdf.Fo.Demos.VisualBasic
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Aspose.Pdf.Fo;
    
    
    public class HelloWorld : System.Web.UI.Page
    {
        /// <summary>
        /// Each AccessedThroughProperty attribute ties its backing field to the property of the
        /// given name, and the code reads and assigns the control through that property.
        /// </summary>
        [AccessedThroughProperty("creator")]
        private System.Web.UI.WebControls.TextBox _creator;
        [AccessedThroughProperty("AdvConvert")]
        private LinkButton _AdvConvert;
        [AccessedThroughProperty("keywords")]
        private TextBox _keywords;
        [AccessedThroughProperty("title")]
        private TextBox _title;
        [AccessedThroughProperty("author")]
        private TextBox _author;
        [AccessedThroughProperty("producer")]
        private TextBox _producer;
        [AccessedThroughProperty("subject")]
        private TextBox _subject;
        protected System.DBNull @null;
        /// <summary>
        /// The converter, source path and PDF buffer are instance fields that each handler
        /// reassigns, and a new page instance serves each request.
        /// </summary>
        protected Convertor app;
        protected string _fofile;
        protected System.IO.MemoryStream output;
        private object designerPlaceholderDeclaration;
        
        public HelloWorld()
        {
            this.Init += new System.EventHandler(this.Page_Init);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }
        
        protected virtual System.Web.UI.WebControls.TextBox title
        {
            get
            {
                return this._title;
            }
            // The null checks have empty bodies, so this setter only stores the value, as do the
            // other text-box setters. Synchronized locks the instance while it does so.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if ((this._title != null))
                {
                }
                this._title = value;
                if ((this._title != null))
                {
                }
            }
        }
        
        protected virtual System.Web.UI.WebControls.TextBox author
        {
            get
            {
                return this._author;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if ((this._author != null))
                {
                }
                this._author = value;
                if ((this._author != null))
                {
                }
            }
        }
        
        protected virtual System.Web.UI.WebControls.TextBox subject
        {
            get
            {
                return this._subject;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if ((this._subject != null))
                {
                }
                this._subject = value;
                if ((this._subject != null))
                {
                }
            }
        }
        
        protected virtual System.Web.UI.WebControls.TextBox keywords
        {
            get
            {
                return this._keywords;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if ((this._keywords != null))
                {
                }
                this._keywords = value;
                if ((this._keywords != null))
                {
                }
            }
        }
        
        protected virtual System.Web.UI.WebControls.TextBox creator
        {
            get
            {
                return this._creator;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if ((this._creator != null))
                {
                }
                this._creator = value;
                if ((this._creator != null))
                {
                }
            }
        }
        
        protected virtual System.Web.UI.WebControls.TextBox producer
        {
            get
            {
                return this._producer;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if ((this._producer != null))
                {
                }
                this._producer = value;
                if ((this._producer != null))
                {
                }
            }
        }
        
        protected virtual System.Web.UI.WebControls.LinkButton AdvConvert
        {
            get
            {
                return this._AdvConvert;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // Assigning a button moves the Click subscription from the old button to the new
                // one. AdvConvert_Click therefore stays attached to whichever button the property
                // holds, and a replaced button stops triggering it.
                if ((this._AdvConvert != null))
                {
                    this._AdvConvert.Click -= new System.EventHandler(this.AdvConvert_Click);
                }
                this._AdvConvert = value;
                if ((this._AdvConvert != null))
                {
                    this._AdvConvert.Click += new System.EventHandler(this.AdvConvert_Click);
                }
            }
        }
        
        private void Page_Init(object sender, System.EventArgs e)
        {
            this.InitializeComponent();
        }
        
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Request.Params merges query string, form, cookie and server values in that order, so
            // with "?a=normal_convert" index 0 is "normal_convert".
            string action = Request.Params[0];
            // There is no default branch, so any other value lets the page finish its lifecycle,
            // which is when postback events such as the AdvConvert click are raised.
            switch (action)
            {
                case "fo_view":
                    this._fofile = (this.MapPath(".") + "\\\\HelloWorld.fo");
                    // Expires 0 stops the browser from caching the response. Buffering plus
                    // ClearContent drops any markup already written, so the body holds only the
                    // file. End stops the page before it renders its own HTML.
                    Response.Expires = 0;
                    Response.Buffer = true;
                    Response.ClearContent();
                    Response.ContentType = "text/xml";
                    Response.WriteFile(this._fofile);
                    Response.End();
                    break;
                case "normal_convert":
                    this._fofile = (this.MapPath(".") + "\\\\HelloWorld.fo");
                    // Path is assigned through the Convertor type rather than an instance, and it
                    // is set to the page's folder before the converter is constructed.
                    Convertor.Path = this.MapPath(".");
                    output = new MemoryStream();
                    app = new Convertor(this._fofile);
                    // A null second argument saves without a metadata dictionary, and the PDF goes
                    // into the memory stream rather than to disk.
                    app.Save(output, null);
                    Response.Expires = 0;
                    Response.Buffer = true;
                    Response.ClearContent();
                    Response.ContentType = "application/pdf";
                    // ToArray copies the stream's whole contents regardless of its position, so
                    // the stream does not need to be rewound after Save.
                    Response.BinaryWrite(output.ToArray());
                    Response.End();
                    output.Close();
                    break;
            }
        }
        
        /// <summary>
        /// Runs on a postback from the AdvConvert button. It repeats the normal_convert steps
        /// except for setting Convertor.Path, and it passes metadata to Save.
        /// </summary>
        private void AdvConvert_Click(object sender, System.EventArgs e)
        {
            _fofile = (this.MapPath(".") + "\\\\HelloWorld.fo");
            output = new MemoryStream();
            app = new Convertor(this._fofile);
            // The keys match the standard PDF document-information entries. The values are the
            // boxes' current text, which may be empty. Hashtable.Add throws on a duplicate key,
            // and these six keys are distinct.
            IDictionary metaSet = new Hashtable();
            metaSet.Add("Title", title.Text);
            metaSet.Add("Author", author.Text);
            metaSet.Add("Producer", producer.Text);
            metaSet.Add("Keywords", keywords.Text);
            metaSet.Add("Subject", subject.Text);
            metaSet.Add("Creator", creator.Text);
            app.Save(output, metaSet);
            Response.Expires = 0;
            Response.Buffer = true;
            Response.ClearContent();
            Response.ContentType = "application/pdf";
            Response.BinaryWrite(output.ToArray());
            Response.End();
            output.Close();
        }
    }
}
