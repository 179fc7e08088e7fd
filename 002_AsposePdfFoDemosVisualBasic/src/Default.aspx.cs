/*
 * Page code-behind with no behaviour of its own: the constructor subscribes Page_Init and
 * Page_Load to the page's Init and Load events. Page_Init calls an empty InitializeComponent, and
 * Page_Load does nothing.
 */
namespace Aspose.Pdf.Fo.Demos.VisualBasic
{
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    public class _Default : System.Web.UI.Page
    {
        private object designerPlaceholderDeclaration;
        
        public _Default()
        {
            this.Init += new System.EventHandler(this.Page_Init);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }
        
        private void Page_Init(object sender, System.EventArgs e)
        {
            this.InitializeComponent();
        }
        
        private void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}
