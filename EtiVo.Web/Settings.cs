namespace EtiVo.Web
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Reflection;
	using EtiVo.Service.Api;

	/// <summary>
	/// Summary description for Settings.
	/// </summary>
	public class Settings : SessionUserBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl etivoWebVersion;
		protected System.Web.UI.HtmlControls.HtmlGenericControl etivoServerVersion;

		private void Page_Load(object sender, System.EventArgs e)
		{
			using (EtiVoServer server = CreateEtiVoServer())
			{
				// The server version comes from the service status, and the web version from this
				// assembly.
				StatusResult sr = (StatusResult)server.GetStatus();
				etivoServerVersion.InnerText = sr.ServerVersion.ToString();
			}

			// GetExecutingAssembly returns the assembly containing this page's code.
			Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
			Version ver = asm.GetName().Version;
			etivoWebVersion.InnerText = ver.ToString();
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
