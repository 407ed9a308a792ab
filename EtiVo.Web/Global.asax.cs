namespace EtiVo.Web
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;

	/// <summary>
	///		Summary description for Global.
	/// </summary>
	public class Global : System.Web.HttpApplication
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The designer container is created per instance. ASP.NET may create several
		/// HttpApplication instances, so fields here are not application-wide state.
		/// </summary>
		public Global()
		{
			InitializeComponent();
		}	
		
		/// <summary>
		/// All application and session events below are wired by name and currently do nothing.
		/// </summary>
		protected void Application_Start(Object sender, EventArgs e)
		{
		
		}
		 
		protected void Session_Start(Object sender, EventArgs e)
		{
		
		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_EndRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
		{
    
		}

		protected void Application_Error(Object sender, EventArgs e)
		{

		}

		protected void Session_End(Object sender, EventArgs e)
		{
 
		}

		protected void Application_End(Object sender, EventArgs e)
		{

		}
			
		/// <summary>
		/// Required designer method - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.components = new System.ComponentModel.Container();
		}
	}
}
