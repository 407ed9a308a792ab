namespace EtiVo.Web
{
	using System.Web.Services;
	using System.Web.Services.Protocols;
	using Eti = EtiVo.Service.Api;

	/// <summary>
	/// Base class for the web services, connecting to the EtiVo server.
	/// </summary>
	public class WebServiceBase : WebService
	{
		public WebServiceBase()
		{
		}

		/// <summary>
		/// Any failure to create the server, or a null result, surfaces to SOAP clients as a single
		/// ServiceDown fault.
		/// </summary>
		public Eti.EtiVoServer CreateEtiVoServer()
		{
			Eti.EtiVoServer server = null;
			try
			{
				server = Utils.CreateEtiVoServer();
			}
			catch
			{
				server = null;
			}
			if (server == null)
			{
				// The original exception is dropped; the client only sees the ServiceDown code.
				throw new SoapException("Service seems to be down.", EtiVo.Lib.SoapErrors.ServiceDown);
			}
			return server;
		}
	}
}
