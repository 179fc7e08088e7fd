/*
 * Application class for the site. Its constructor runs InitializeComponent, which creates a
 * component container and stores it in the components field. Every application and session event
 * handler has an empty body.
 */
namespace Aspose.Pdf.Fo.Demos.VisualBasic
{
    using System;
    using System.ComponentModel;
    using System.Web;
    using System.Web.SessionState;
    
    public class Global : System.Web.HttpApplication
    {
        private System.ComponentModel.IContainer components;
        
        public Global()
        {
            InitializeComponent();
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        
        /// <summary>
        /// ASP.NET binds methods named Application_* and Session_* on this class by name, so these
        /// run on the matching events even though nothing here subscribes them.
        /// </summary>
        public void Application_Start(object sender, System.EventArgs e)
        {
            
        }
        
        public void Session_Start(object sender, System.EventArgs e)
        {
            
        }
        
        public void Application_BeginRequest(object sender, System.EventArgs e)
        {
        }
        
        public void Application_AuthenticateRequest(object sender, System.EventArgs e)
        {
        }
        
        public void Application_Error(object sender, System.EventArgs e)
        {
        }
        
        public void Session_End(object sender, System.EventArgs e)
        {
        }
        
        public void Application_End(object sender, System.EventArgs e)
        {
        }
    }
}
