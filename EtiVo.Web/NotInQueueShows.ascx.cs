namespace EtiVo.Web
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Globalization;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// Create a list of shows not yet in the queue.
	/// </summary>
	public class NotInQueueShows : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Repeater showRepeater;

		private void Page_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Bind the show list to the Repeater.
		/// </summary>
		/// <param name="list"></param>
		public void BindList(ArrayList list)
		{
			// An empty list hides the whole control rather than rendering an empty repeater; a
			// null list throws here.
			if (list.Count == 0)
				this.Visible = false;
			else
			{
				showRepeater.DataSource = list;
				showRepeater.DataBind();
			}
		}

		/// <summary>
		/// Generate a link to record a new show.
		/// </summary>
		/// <param name="showName"></param>
		/// <returns></returns>
		public string GetAddLink(object showName)
		{
			// Any non-string value keeps "#", which UrlEncode turns into "%23", giving record=%23.
			// A null showName throws at GetType.
			string show = "#";
			// It is only valid to actually get the showName inside the list data.
			if (showName.GetType() == typeof(string))
				show = (string) showName;

			return string.Format(CultureInfo.InvariantCulture,"RecordRequest.aspx?{0}={1}",QueryStrings.Record,HttpUtility.UrlEncode(show));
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
