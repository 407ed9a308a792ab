/*
 * Lets a user view and change display preferences that are saved in a settings cookie. On the
 * first request, PreRender loads each control from GetSetting, falling back to defaults. On a
 * postback, submit_Click writes every control's value into one cookie, and PreRender leaves the
 * controls as the user posted them.
 */
namespace EtiVo.Web
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// Allow changes in personalization.
	/// </summary>
	public class PersonalizationControl : SessionUserBase
	{
		protected System.Web.UI.WebControls.Button submit;
		protected System.Web.UI.WebControls.DropDownList showRecentlyEncoded;
		protected System.Web.UI.WebControls.DropDownList showPopularTV;
		protected System.Web.UI.WebControls.DropDownList showMovies;
		protected System.Web.UI.WebControls.TextBox countRecentShows;
		protected System.Web.UI.WebControls.DropDownList showListPreviewImages;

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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.submit.Click += new System.EventHandler(this.submit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
			this.PreRender += new System.EventHandler(this.PersonalizationControl_PreRender);
		}
		#endregion

		private void submit_Click(object sender, System.EventArgs e)
		{
			HttpCookie cook = new HttpCookie(Constants.Settings);
			cook.Values[Constants.ListPreviewImage] = showListPreviewImages.SelectedValue;
			// Each yes/no list is stored as "True" only when its selected value equals
			// bool.TrueString exactly; "False", "true" or any other text is stored as "False".
			cook.Values[Constants.DisplayRecentlyEncoded] = (showRecentlyEncoded.SelectedValue == bool.TrueString).ToString();
			cook.Values[Constants.DisplayPopularTVShows] = (showPopularTV.SelectedValue == bool.TrueString).ToString();
			cook.Values[Constants.DisplayMovies] = (showMovies.SelectedValue == bool.TrueString).ToString();
			// The count is stored exactly as typed, without being parsed as a number.
			cook.Values[Constants.RecentShowCount] = countRecentShows.Text;
			// A far-future expiry makes the cookie persistent rather than limited to the browser
			// session.
			cook.Expires = DateTime.MaxValue;
			Response.Cookies.Add(cook);
		}

		private void PersonalizationControl_PreRender(object sender, System.EventArgs e)
		{
			// Stored settings load only on the first request, so that on a postback the posted
			// selections are kept; the yes/no settings default to "True" and the recent count
			// defaults to "10".
			if (!IsPostBack)
			{
				showListPreviewImages.SelectedValue = this.GetSetting(Constants.ListPreviewImage);
				showRecentlyEncoded.SelectedValue = (this.GetSetting(Constants.DisplayRecentlyEncoded,true.ToString()) == bool.TrueString).ToString();
				showPopularTV.SelectedValue = (this.GetSetting(Constants.DisplayPopularTVShows, true.ToString()) == bool.TrueString).ToString();
				showMovies.SelectedValue = (this.GetSetting(Constants.DisplayMovies, true.ToString()) == bool.TrueString).ToString();
				countRecentShows.Text = this.GetSetting(Constants.RecentShowCount,"10");
			}
		}
	}
}
