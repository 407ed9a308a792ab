namespace EtiVo.Web
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// Renders a Percent Display from EtiVoStatus.aspx to output.
	/// </summary>
	public class PercentBarControl : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl textForCell;
		protected System.Web.UI.HtmlControls.HtmlGenericControl percentBar;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The tooltip is set only when an estimate is given.
			string estimatedTime = Attributes["estimatedTime"];
			if (estimatedTime != null && estimatedTime.Length > 0)
			{
				textForCell.Attributes["title"] = estimatedTime;
			}
			percentBar.Style["Width"] = PercentageString;
			percentBar.Attributes["Class"] = PercentBarVisibleClassName;
		}

		/// <summary>
		/// Private property translates the attributes into useful data.
		/// </summary>
		protected int Percentage
		{
			get
			{
				string str = Attributes["percent"];
				// Parsed on every read; a missing or non-integer "percent" attribute makes
				// int.Parse throw.
				return int.Parse(str,NumberFormatInfo.InvariantInfo);
			}
		}
		
		/// <summary>
		/// Format the assigned bar style for use by the Client.
		/// </summary>
		protected bool PercentBarVisible
		{
			get
			{
				// The bar is visible only for browsers whose name contains "IE" and a percentage
				// from 0 to 100; others get the invisible class.
				return Request.Browser.Browser.IndexOf("IE") > -1 && (this.Percentage >= 0 && this.Percentage <= 100);
			}
		}

		/// <summary>
		/// Tell the client whether they should be able to see the percentage or not.
		/// </summary>
		protected bool ShouldShowInfo
		{
			get
			{
				// Inclusive range: 0 and 100 show, while -1 or 101 fall back to "N/A".
				return (this.Percentage >= 0 && this.Percentage <= 100);
			}
		}

		/// <summary>
		/// Format the Class attribute for use by the client.
		/// </summary>
		protected string PercentBarVisibleClassName
		{
			get 
			{
				if (this.PercentBarVisible)
					return "percentBarVisible";
				else
					return "percentBarInvisible";
			}
		}

		/// <summary>
		/// Format Percentage Property for use by the client.
		/// </summary>
		protected string PercentageString
		{
			get
			{
				if (this.ShouldShowInfo)
					return this.Percentage.ToString(System.Globalization.CultureInfo.CurrentCulture) + "%";
				return "N/A";
			}
		}

		/// <summary>
		/// Format the width of the percent bar for use by the client.
		/// </summary>
		protected string PercentageStringStyle
		{
			// Example: 42 gives "WIDTH:42%".
			get
			{
				return string.Format(CultureInfo.InvariantCulture,"WIDTH:{0}",PercentageString);
			}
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
