/*
 * Base page for pages that open their own server connections and read per-user settings from the
 * request cookie named by Constants.Settings. CreateEtiVoServer checks readiness and redirects in
 * the same way as BaseForm's. GetSetting looks the cookie up once per page and caches it.
 */
namespace EtiVo.Web{
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI;
	using Err=EtiVo.Lib.EtiVoError;
	using Eti = EtiVo.Service.Api;

	/// <summary>
	/// Summary description for SessionUserBase.
	/// </summary>
	public class SessionUserBase : System.Web.UI.Page
	{
		private bool m_skipReadyCheck = false;
		private HttpCookie m_cookie = null;
		private bool m_lookedForPersonalizedData = false;

		public SessionUserBase()
		{
		}

		public Eti.EtiVoServer CreateEtiVoServer()
		{
			Eti.EtiVoServer server = null;
			try
			{
				server = Utils.CreateEtiVoServer();
				if (!SkipReadyCheck)
				{
					Eti.StatusResult result = (Eti.StatusResult)server.GetStatus();
					if (!result.IsReady)
					{
						server.Dispose();
						Response.Redirect("EtiVoNotReady.aspx", true);
					}
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				// The redirect above ends the request; it is not a failure of the server.
				throw;
			}
			catch
			{
				if (server != null)
				{
					server.Dispose();
				}
				if (!Config.RedirectToService)
				{
					throw;
				}
				server = null;
			}
			if (server == null)
			{
				Response.Redirect("ServiceDown.aspx", true);
			}
			return server;
		}
		/// <summary>
		/// Must be set before CreateEtiVoServer is called for it to skip the status query.
		/// </summary>
		protected bool SkipReadyCheck
		{
			get
			{
				return m_skipReadyCheck;
			}
			set
			{
				m_skipReadyCheck = value;
			}
		}
		protected string GetSetting(string setting)
		{
			return GetSetting(setting, null);
		}
		/// <summary>
		/// Returns defaultVal when the cookie or the value is missing. m_lookedForPersonalizedData
		/// records that the lookup already happened, so a missing cookie is not searched for again
		/// on later calls.
		/// </summary>
		protected string GetSetting(string setting, string defaultVal)
		{
			if (m_lookedForPersonalizedData && m_cookie == null)
			{
				return defaultVal;
			}
			if (m_cookie == null)
			{
				m_lookedForPersonalizedData = true;
				m_cookie = Request.Cookies[Constants.Settings];
				if (m_cookie == null)
				{
					return defaultVal;
				}
			}
			string val = m_cookie.Values[setting];
			if (val == null)
			{
				return defaultVal;
			}
			return val;
		}
	}
}
