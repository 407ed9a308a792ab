namespace EtiVo.Web{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using EtiVo.Lib;
	using Err=EtiVo.Lib.EtiVoError;

	/// <summary>
	/// Has no behavior of its own; only the designer wiring of Load.
	/// </summary>
	public class ButtonOperations : System.Web.UI.UserControl
	{
		/// <summary>
		/// Kept empty so that the designer-generated Load wiring has a handler.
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
