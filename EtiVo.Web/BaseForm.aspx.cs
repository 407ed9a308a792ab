/*
 * Base page that reads the skin XML file from the page's directory on each load and serves it
 * through the ISkinInfo members: stylesheet links, the root element and image lookups by id.
 * OnLoad loads the skin and fills the main menu before raising the Load event, so a derived page's
 * Page_Load can already call Info. EtiVoServer creates one server connection per page on first
 * use, and OnUnload disposes it. CreateEtiVoServer turns a server that is not ready or can't be
 * reached into a redirect.
 */
#region Using
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using EtiVo.Lib;
using EtiVo.Web.Controls;
using Err=EtiVo.Lib.EtiVoError;
using Eti=EtiVo.Service.Api;
#endregion
namespace EtiVo.Web{
	/// <summary>
	/// Summary description for BaseForm.
	/// </summary>
	public class BaseForm : System.Web.UI.Page, ISkinInfo, ISkinInfoProvider, IEtiVoServerProvider
	{
		/// <summary>
		/// Cached server connection, null until EtiVoServer is first read.
		/// </summary>
		private Eti.EtiVoServer m_server;
		private XmlElement m_skin;
		private string SkinName
		{
			get
			{
				return "Default.Skin";
			}
		}
		private bool m_skipReadyCheck = false;

		public BaseForm()
		{
		}
		/// <summary>
		/// base.OnLoad is called last because it raises Load; loading the skin after it would leave
		/// m_skin null for handlers that read it.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			XmlDocument doc = new XmlDocument();
			string path = Path.Combine(HttpContext.Current.Server.MapPath("."),SkinName);
			doc.Load(path);
			m_skin = doc.DocumentElement;
			MainMenuControl mainMenu = FindControl("mainMenu") as MainMenuControl;
			if (mainMenu != null)
			{
				mainMenu.MenuOptions.Add("Catalog","Catalog.aspx","Catalog");
				mainMenu.MenuOptions.Add("Manual Queuing","xxx","ManualQueuing");
				mainMenu.MenuOptions.Add("Personalize","xxx","Personalize");
				mainMenu.MenuOptions.Add("Status","xxx","Status");
				mainMenu.MenuOptions.Add("Settings","xxx","Settings");
				mainMenu.MenuOptions.Add("About","xxx","About");
			}
			base.OnLoad(e);
		}

		protected string GetHeaderSubHtml()
		{
			StringBuilder b = new StringBuilder();
			string [] names = Info.CssNames;
			foreach(string name in names)
			{
				b.Append("<Link ");
				b.Append("href=\"");
				b.Append(HttpUtility.HtmlEncode(name));
				b.Append("\" type=\"text/css\" rel=\"stylesheet\"/>");
			}
			return b.ToString();
		}

		#region Web Form Designer generated code
		protected override void CreateChildControls()
		{
			base.CreateChildControls ();
		}
		public ISkinInfo Info
		{
			get
			{
				return this;
			}
		}
		public string [] CssNames
		{
			get
			{
				// Returns the href of every Css element under the CssList element, in document
				// order; if there are none, the array is empty.
				XmlNodeList nodes = m_skin.SelectNodes(SkinSchema.Elements.CssList + "/" + SkinSchema.Elements.Css);
				string [] names = new string[nodes.Count];
				int index=0;
				foreach(XmlElement e in nodes)
				{
					names[index ++] = e.GetAttribute(SkinSchema.Attributes.HRef);
				}
				return names;
			}
		}
		public XmlElement TopElement
		{
			get
			{
				return m_skin;
			}
		}
		/// <summary>
		/// When no image element has the id, returns null and leaves width and height null.
		/// Otherwise returns its src; GetAttribute gives empty strings for attributes the element
		/// lacks.
		/// </summary>
		public string GetImageById(string id, out string width, out string height)
		{
			width=height=null;
			string selector = SkinSchema.Elements.ImageList + "/" + SkinSchema.Elements.Image
				+ "[@" + SkinSchema.Attributes.Id + "=\"" + id + "\"]";
			XmlElement image = (XmlElement)TopElement.SelectSingleNode(selector);
			if (image == null)
			{
				return null;
			}
			width = image.GetAttribute(EtiVoSkin.Attributes.Width);
			height = image.GetAttribute(EtiVoSkin.Attributes.Height);
			return image.GetAttribute(SkinSchema.Attributes.Src);
		}
		public string GetImageById(string id)
		{
			string width, height;
			return GetImageById(id, out width, out height);
		}
		#endregion

		#region IEtiVoServerProvider Members

		public Eti.EtiVoServer EtiVoServer
		{
			get
			{
				// Created on first use and kept for the life of the page; disposed in OnUnload.
				if (m_server == null)
				{
					m_server = CreateEtiVoServer();
				}
				return m_server;
			}
		}

		#endregion

		protected override void OnUnload(EventArgs e)
		{
			if (m_server != null)
			{
				m_server.Dispose();
			}
			base.OnUnload(e);
		}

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

		/// <summary>
		/// Returns a connected server or ends the request. A server that is not ready is disposed
		/// and the page redirects to EtiVoNotReady.aspx. Response.Redirect with true throws
		/// ThreadAbortException, which is rethrown so the general catch doesn't treat it as a
		/// failure. Any other error disposes the server and then either rethrows, when
		/// RedirectToService is false, or redirects to ServiceDown.aspx.
		/// </summary>
		protected Eti.EtiVoServer CreateEtiVoServer()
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
	}
}
