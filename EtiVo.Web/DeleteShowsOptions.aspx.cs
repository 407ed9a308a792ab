namespace EtiVo.Web{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI;

	/// <summary>
	/// Summary description for DeleteShowsOptions.
	/// </summary>
	public class DeleteShowsOptions : System.Web.UI.Page
	{
		/// <summary>
		/// Kept empty so the designer-generated Load wiring has a handler.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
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
