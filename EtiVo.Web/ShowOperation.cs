using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using EtiVo.Service.Api;

namespace EtiVo.Web
{
    /// <summary>
    /// Aborts, deletes, bans or encodes the shows named by the links and check boxes of the other
    /// pages, then returns to the status page.
    /// </summary>
    public class ShowOperation : SessionUserBase
    {
        private void Page_Load(object sender, System.EventArgs e)
        {
            System.Collections.Specialized.NameValueCollection qs;
            if (Request.QueryString.Count > 0)
                qs = Request.QueryString;
            else 
                qs = Request.Form;

            using (EtiVoServer server = CreateEtiVoServer())
            {
                foreach (string key in qs.AllKeys)
                {
                    // A link sends the show as a key with the value "true"; a checked box posts
                    // "on" under its name, which ends in the show after its containers' prefixes.
                    string value = qs[key];
                    if (key == null || (value != "true" && value != "on"))
                        continue;
                    string show = key.Substring(key.LastIndexOf('$') + 1);

                    if (qs.Get(QueryStrings.Abort) != null)
                        server.Abort(show);
                    else if (qs.Get(QueryStrings.DeleteShows) != null)
                        server.DeleteShow(show, DeleteMethod.ReencodeShow);
                    else if (qs.Get(QueryStrings.DeleteShowsSpec) != null)
                        server.DeleteShow(show, DeleteMethod.PreventCurrentRecording);
                    else if (qs.Get(QueryStrings.DeleteShowsPerm) != null)
                        server.DeleteShow(show, DeleteMethod.PreventShowPermanent);
                    else if (qs.Get(QueryStrings.EncodeShows) != null)
                        server.Enqueue(show, qs.Get(QueryStrings.WmeFile));
                }
            }
            Response.Redirect("EtiVoStatus.aspx", true);
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
	        InitializeComponent();
	        base.OnInit(e);
        }

        private void InitializeComponent()
        {
	        this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
